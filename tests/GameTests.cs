// The game's jobs, played through the scenes of example/ as the host plays them: load a scene, play
// frames, tap the wired handlers, send triggers.
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in is static: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	private static T Load<T>(string scene, int level = 1) where T : Object
	{
		PlayerPrefs.DeleteAll();
		Scenes.Register();
		Scenes.level = level;
		SceneManager.LoadScene(scene);
		PlayerLoop.Run(0.1f);
		return Object.FindObjectOfType<T>();
	}

	private static void Tap(string handler, float seconds = 0.1f)
	{
		Scenes.Click(handler);
		PlayerLoop.Run(seconds);
	}

	[Fact]
	public void SoundToggleMutesAndUnmutesAndSwapsTheIcons()
	{
		MainMenu menu = Load<MainMenu>("MainMenu");
		Tap("SoundToggle");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(menu.soundOff.activeSelf);
		Assert.False(menu.soundOn.activeSelf);
		Tap("SoundToggle");
		Assert.Equal(1, AudioListener.volume);
		Assert.False(menu.soundOff.activeSelf);
		Assert.True(menu.soundOn.activeSelf);
	}
}
