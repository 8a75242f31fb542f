// Stand-in for the Unity engine's runtime: time, saved settings, audio volume, the application, scene
// loading and the frame loop that calls Awake, Start, Update and coroutines. The host program registers
// a builder for each scene name and plays frames with PlayerLoop.Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime => timeScale / 60;
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class HideInInspector : Attribute { }

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine("Application: opens " + url);
		public static void Quit() => Console.WriteLine("Application: quits");
		public static void LoadLevel(string name) => SceneManager.LoadScene(name);
	}

	/// <summary>The host's part: plays frames of 1/60 s.</summary>
	public static class PlayerLoop
	{
		private static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
		internal static readonly List<(GameObject target, double at)> destroys = new List<(GameObject, double)>();

		public static void Run(float seconds)
		{
			for (int frames = (int)Math.Round(seconds * 60); frames > 0; frames--)
			{
				List<MonoBehaviour> live = GameObject.scene.Where(g => g.active).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
				foreach (MonoBehaviour b in live.Where(b => !b.awoken))
				{
					b.awoken = true;
					b.Call("Awake");
				}
				foreach (MonoBehaviour b in live.Where(b => !b.started && b.enabled && b.gameObject.active))
				{
					b.started = true;
					b.Call("Start");
				}
				foreach (MonoBehaviour b in live.Where(b => b.started && b.enabled && b.gameObject.active))
				{
					b.Call("Update");
				}
				Time.now += Time.deltaTime;
				foreach (var r in routines.Where(r => r.at <= Time.now).ToList())
				{
					routines.Remove(r);
					if (r.owner) Resume(r.owner, r.routine);
				}
				foreach (var d in destroys.Where(d => d.at <= Time.now).ToList())
				{
					destroys.Remove(d);
					d.target.Remove();
				}
			}
		}

		/// <summary>Runs the coroutine to its next yield and, unless it ended, queues it for when its wait is over.</summary>
		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				routines.Add((owner, routine, Time.now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The host registers a builder for each scene name.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		/// <summary>Destroys every object of the scene, then builds the named one.</summary>
		public static void LoadScene(string sceneName)
		{
			if (!scenes.TryGetValue(sceneName, out Action build))
			{
				Console.WriteLine("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (GameObject g in GameObject.scene.ToList()) g.Remove();
			build();
		}
	}
}
