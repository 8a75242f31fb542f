// The game's jobs, played through the scenes of example/ as the host plays them: load a scene, play
// frames, tap the wired handlers, send triggers.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in is static: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test builds its scene anew after clearing the prefs, so no coins, ownership or counts
/// carry over from another test.
/// </summary>
public class GameTests
{
	private static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

	/// <summary>
	/// DeleteAll comes before the load, and Scenes.level is set before it too, because the
	/// LevelSelect builder stores the level when the scene loads. The 0.1 s of frames lets the
	/// scene's scripts run before the lookup.
	/// </summary>
	private static T Load<T>(string scene, int level = 1) where T : Object
	{
		PlayerPrefs.DeleteAll();
		Scenes.Register();
		Scenes.level = level;
		SceneManager.LoadScene(scene);
		PlayerLoop.Run(0.1f);
		return Find<T>();
	}

	private static GamePlay StartLevel(int level = 1)
	{
		GamePlay play = Load<GamePlay>("LevelSelect", level);
		Tap("LevelStart");
		return play;
	}

	/// <summary>
	/// A wait of 0 taps without playing any frames, which lets a test check the state right after
	/// the handler ran.
	/// </summary>
	private static void Tap(string handler, float seconds = 0.1f)
	{
		Scenes.Click(handler);
		PlayerLoop.Run(seconds);
	}

	/// <summary>
	/// Sends the named message with the collider of the object with that tag, as the engine's
	/// trigger would, then plays 0.1 s.
	/// </summary>
	private static void Trigger(GameObject target, string message, string tag)
	{
		target.SendMessage(message, GameObject.FindGameObjectWithTag(tag).GetComponent<Collider>());
		PlayerLoop.Run(0.1f);
	}

	/// <summary>
	/// Unlike Program's version this one is not rounded, so the checks compare it to one decimal
	/// place.
	/// </summary>
	private static float Yaw(Transform t)
	{
		Vector3 f = t.rotation * Vector3.forward;
		return (float)((Math.Atan2(f.x, f.z) * 180 / Math.PI + 360) % 360);
	}

	[Fact]
	public void PrePlayShowsTheBonusPanelAndPlayOpensTheShop()
	{
		MainMenu menu = Load<MainMenu>("MainMenu");
		Tap("prePlay");
		Assert.True(menu.BonusPanel.activeSelf);
		Tap("Play");
		Assert.NotNull(Find<inappurchase>());
	}

	[Fact]
	public void ExitAsksForARatingUntilRatedThenConfirms()
	{
		// Store links and quitting can be seen only as console output, so Console.Out is swapped
		// for a StringWriter and put back before the checks on what was written.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		MainMenu menu = Load<MainMenu>("MainMenu");
		Tap("Exit");
		Assert.True(menu.RateUsPanel.activeSelf);
		Tap("RateLater");
		Assert.False(menu.RateUsPanel.activeSelf);
		Assert.True(menu.ExitPanel.activeSelf);
		Tap("ExitNo");
		Assert.False(menu.ExitPanel.activeSelf);
		Tap("Exit");
		Assert.True(menu.RateUsPanel.activeSelf);
		// RateNow stores rate = 1. After that, Exit skips the rating panel and opens the exit
		// panel directly.
		Tap("RateNow");
		Assert.False(menu.RateUsPanel.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("rate"));
		Tap("Exit");
		Assert.False(menu.RateUsPanel.activeSelf);
		Assert.True(menu.ExitPanel.activeSelf);
		Tap("more");
		Tap("ExitYes");
		Console.SetOut(console);
		Assert.False(menu.ExitPanel.activeSelf);
		Assert.Contains("store/apps/details?id=", output.ToString());
		Assert.Contains("store/apps/dev?id=", output.ToString());
		Assert.Contains("quits", output.ToString());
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

	[Fact]
	public void BrowsingShowsPriceOwnershipAndAngleOfEachCharacter()
	{
		inappurchase shop = Load<inappurchase>("InApp");
		// On Brown, the first character, the back arrow (otherThings[0]) is hidden.
		Assert.False(shop.otherThings[0].activeSelf);
		Tap("nexttextures");
		Assert.Equal("500", shop.Playerprice.text);
		Assert.True(shop.buyy.activeSelf);
		Assert.False(shop.playbtn.activeSelf);
		Assert.True(shop.otherThings[0].activeSelf);
		// Each character turns the camera by 90 degrees: one tap reads 90, three read 270 with the
		// next arrow hidden, and three taps back return to 0 with Brown's free price.
		Assert.Equal(90, Yaw(shop.cam), 1);
		Tap("nexttextures");
		Tap("nexttextures");
		Assert.False(shop.otherThings[1].activeSelf);
		Assert.Equal(270, Yaw(shop.cam), 1);
		Tap("bcktextures");
		Tap("bcktextures");
		Tap("bcktextures");
		Assert.Equal("0", shop.Playerprice.text);
		Assert.True(shop.playbtn.activeSelf);
		Assert.False(shop.buyy.activeSelf);
		Assert.Equal(0, Yaw(shop.cam), 1);
		// The coin text picks up a changed Totalscore within one frame.
		PlayerPrefs.SetInt("Totalscore", 700);
		PlayerLoop.Run(0.1f);
		Assert.Equal("700", shop.scoretxt.text);
	}

	[Fact]
	public void BuyingShortOfCoinsOffersTheVideoAndEnoughCoinsBuy()
	{
		inappurchase shop = Load<inappurchase>("InApp");
		// 400 coins fall short of Black's 500. Each of the three dismiss buttons returns to the
		// buy button with getCoins shown again, and nothing is bought.
		PlayerPrefs.SetInt("Totalscore", 400);
		Tap("nexttextures");
		foreach (string back in new[] { "close", "NowatchVideo", "ifVideoNotWatched" })
		{
			Tap("openbuyy");
			Assert.True(shop.watchVideoPanel.activeSelf);
			Assert.False(shop.otherThings[2].activeSelf);
			Tap(back);
			Assert.True(shop.buyy.activeSelf);
			Assert.True(shop.otherThings[2].activeSelf);
		}
		Assert.Equal(0, PlayerPrefs.GetInt("Black"));
		// 600 coins are enough: buying takes 500, which leaves "100", and stores Black as owned.
		PlayerPrefs.SetInt("Totalscore", 600);
		PlayerLoop.Run(0.1f);
		Tap("openbuyy");
		Assert.Equal(1, PlayerPrefs.GetInt("Black"));
		Assert.Equal("100", shop.scoretxt.text);
		Assert.True(shop.playbtn.activeSelf);
		Assert.False(shop.buyy.activeSelf);
	}

	[Fact]
	public void AWatchedVideoAddsOneThousandCoinsOnceAndLeavesTheCharacterUnowned()
	{
		Load<inappurchase>("InApp");
		SceneManager.LoadScene("InApp");
		PlayerLoop.Run(0.1f);
		inappurchase shop = Find<inappurchase>();
		Tap("nexttextures");
		// getCoins opens the video offer. The watched video adds 1000 coins, but Black stays
		// unowned and buy stays shown.
		Tap("getCoins");
		Tap("watchVideo");
		Assert.Equal("1000", shop.scoretxt.text);
		Assert.False(shop.watchVideoPanel.activeSelf);
		Assert.True(shop.buyy.activeSelf);
		Assert.False(shop.playbtn.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Black"));
	}

	[Fact]
	public void PlaySavesTheShownCharacterAndOpensTheLevel()
	{
		Load<inappurchase>("InApp");
		// Owning Silver (index 2) and moving to it twice makes play save 2 as setTexture.
		PlayerPrefs.SetInt("Silver", 1);
		Tap("nexttextures");
		Tap("nexttextures");
		Tap("play");
		Assert.Equal(2, PlayerPrefs.GetInt("setTexture"));
		Assert.NotNull(Find<GamePlay>());
	}

	[Fact]
	public void LevelStartSwitchesToTheGameAndShowsTheChosenCharacter()
	{
		// Level 3 puts the intro camera at CameraPosition[2], and the player's motor stays off
		// until LevelStart.
		GamePlay play = Load<GamePlay>("LevelSelect", 3);
		PopupWindow pops = Find<PopupWindow>();
		Assert.Equal(play.CameraPosition[2].transform.position, play.BeforeViewCamera.transform.position);
		Assert.False(pops.Player.GetComponent<CharacterMotorC>().enabled);
		PlayerPrefs.SetInt("setTexture", 2);
		Tap("LevelStart");
		Assert.False(pops.InstructionPanel.activeSelf);
		Assert.False(play.BeforeViewCamera.activeSelf);
		Assert.True(play.MainCamC.activeSelf);
		Assert.True(pops.MainPanel.activeSelf);
		Assert.True(pops.Player.GetComponent<CharacterMotorC>().enabled);
		Assert.True(Find<EnemyScriptsActivator>().GetComponent<PatrollingAiC>().enabled);
		Assert.Equal(new[] { false, false, true, false, false }, Array.ConvertAll(pops.PlayerModels, m => m.activeSelf));
	}

	[Fact]
	public void EatingAFruitScoresHidesItAndHealsOnlyAtAMilestone()
	{
		GamePlay play = StartLevel();
		GameController eat = Find<GameController>();
		StatusC status = Find<PopupWindow>().Player.GetComponent<StatusC>();
		// Eating from 50 brings the score to 60 and heals to maxHealth 100. The second fruit, from
		// 60 to 70, leaves health at 10.
		play.scoreDoneCount = 50;
		status.health = 10;
		GameObject kiwi = GameObject.FindGameObjectWithTag("Kiwi");
		Trigger(eat.gameObject, "OnTriggerStay", "Kiwi");
		Assert.True(eat.eating.gameObject.activeSelf);
		Tap("Eat");
		Assert.Equal(60, play.scoreDoneCount);
		Assert.False(kiwi.activeSelf);
		Assert.True(eat.kiwi.activeSelf);
		Assert.True(eat.EatingCamera.activeSelf);
		Assert.False(eat.joystick.activeSelf);
		Assert.Equal(100, status.health);
		// At 2.8 s the joystick is still hidden; by 3 s it is back, and the display and the eating
		// camera are hidden.
		PlayerLoop.Run(2.8f);
		Assert.False(eat.joystick.activeSelf);
		PlayerLoop.Run(0.2f);
		Assert.True(eat.joystick.activeSelf);
		Assert.False(eat.kiwi.activeSelf);
		Assert.False(eat.EatingCamera.activeSelf);
		status.health = 10;
		Trigger(eat.gameObject, "OnTriggerStay", "Apple");
		Tap("Eat");
		Assert.Equal(70, play.scoreDoneCount);
		Assert.Equal(10, status.health);
	}

	[Fact]
	public void EnteringACheckPointCountsIt()
	{
		GamePlay play = StartLevel();
		Trigger(Find<PopupWindow>().Player, "OnTriggerEnter", "CheckPoint");
		Assert.Equal(1, PlayerPrefs.GetInt("checkCount"));
		// GameController and PlayerCollisionCheck both count it.
		Assert.Equal(2, play.checkPointCount);
	}

	[Fact]
	public void AnAttackShowsItsEffectHidesMovementAndOpensAgainOnceDrained()
	{
		StartLevel();
		GameManager attacks = Find<GameManager>();
		// With 0 s the state is checked right after the tap: the button is closed, movement is
		// hidden and the effect parent is shown.
		Tap("AttackFirst", 0);
		Assert.False(attacks.Attack1Button.interactable);
		Assert.False(attacks.MoveButton.activeSelf);
		Assert.True(attacks.EffectParent.activeSelf);
		// Timeline of the first attack: the main effect shows by 0.5 s and movement returns by 1.5
		// s. The button is still closed with a partial fill at 9.8 s and open with an empty fill
		// by 10.1 s.
		PlayerLoop.Run(0.5f);
		Assert.True(attacks.MainEffect.activeSelf);
		PlayerLoop.Run(1f);
		Assert.True(attacks.MoveButton.activeSelf);
		Assert.False(attacks.EffectParent.activeSelf);
		PlayerLoop.Run(8.3f);
		Assert.False(attacks.Attack1Button.interactable);
		Assert.True(attacks.Attck1Image.fillAmount > 0);
		PlayerLoop.Run(0.3f);
		Assert.True(attacks.Attack1Button.interactable);
		Assert.Equal(0, attacks.Attck1Image.fillAmount);
		// Each attack's effect lasts its listed seconds. The tap waits 0.1 s less than that, so
		// the effect is still shown; the next 0.1 s hides it and brings movement back.
		foreach ((string attack, GameObject effect, float seconds) in new[] { ("AttackSecond", attacks.MainEffect2, 2.5f), ("AttackThird", attacks.MainEffect3, 3f), ("AttackFourth", attacks.MainEffect4, 2.5f) })
		{
			Tap(attack, seconds - 0.1f);
			Assert.False(attacks.MoveButton.activeSelf);
			Assert.True(effect.active);
			PlayerLoop.Run(0.1f);
			Assert.True(attacks.MoveButton.activeSelf);
			Assert.False(effect.active);
		}
	}

	[Fact]
	public void EachLevelOpensItsAttackButtons()
	{
		// Which of the four attack buttons each level leaves interactable; level 2 opens none.
		foreach ((int level, bool[] open) in new[] { (1, new[] { true, true, true, true }), (6, new[] { true, false, false, false }),
			(10, new[] { true, true, false, false }), (13, new[] { false, false, true, true }), (2, new[] { false, false, false, false }) })
		{
			Load<GamePlay>("LevelSelect", level);
			GameManager attacks = Find<GameManager>();
			Assert.Equal(open, new[] { attacks.Attack1Button, attacks.Attack2Button, attacks.Attack3Button, attacks.Attack4Button }.Select(b => b.interactable));
		}
	}

	[Fact]
	public void TheHudFollowsThePlayersStatusAndScore()
	{
		GamePlay play = StartLevel();
		HealthEnergy bars = Find<HealthEnergy>();
		play.scoreDoneCount = 30;
		PlayerLoop.Run(0.1f);
		Assert.Equal("30", play.score.text);
		// Just after the start the health bar lies between full and 0.6; after 5 s it has settled
		// at 60/100, with energy at 30/100.
		Assert.InRange(bars.healthSlider.fillAmount, 0.61f, 0.99f);
		PlayerLoop.Run(5);
		Assert.Equal(0.6f, bars.healthSlider.fillAmount, 0.01f);
		Assert.Equal(0.3f, bars.energySlider.fillAmount, 0.01f);
	}

	[Fact]
	public void LevelSuccessAddsTheScoreOnceAndShowsOkAfterFiveSeconds()
	{
		GamePlay play = StartLevel();
		PopupWindow pops = Find<PopupWindow>();
		GameObject ok = pops.SuccessPanel.GetComponent<OkButtonScript>().okButton;
		// The level's score of 20 is added to the 100 coins. It is still 120 after the 5 s wait,
		// so it is added only once.
		PlayerPrefs.SetInt("Totalscore", 100);
		play.scoreDoneCount = 20;
		play.checkPointCount = 1;
		PlayerLoop.Run(0.1f);
		Assert.True(pops.SuccessPanel.activeSelf);
		Assert.False(pops.MainPanel.activeSelf);
		PlayerLoop.Run(4.8f);
		Assert.False(ok.activeSelf);
		PlayerLoop.Run(0.2f);
		Assert.True(ok.activeSelf);
		Assert.Equal(120, PlayerPrefs.GetInt("Totalscore"));
	}

	[Fact]
	public void TheFightCameraFollowsWhileFightingAndResetsOnDeath()
	{
		StartLevel();
		CameraScript fight = Find<CameraScript>();
		Vector3 start = fight.cam.transform.position;
		// Setting Fighting shows the fight camera, which after 0.5 s is closer to LastPos than
		// where it started.
		Find<StatusC>().Fighting = true;
		PlayerLoop.Run(0.5f);
		Assert.True(fight.cam.activeSelf);
		Assert.True(Vector3.Distance(fight.cam.transform.position, fight.LastPos.transform.position) < Vector3.Distance(start, fight.LastPos.transform.position));
		Vector3 look = fight.cam.transform.rotation * Vector3.forward, toward = fight.transform.position - fight.cam.transform.position;
		// The camera's forward direction must equal the unit vector toward the enemy to three
		// decimals; the distance to the origin serves as the length.
		Assert.Equal(0, Vector3.Distance(look, toward / Vector3.Distance(toward, new Vector3(0, 0, 0))), 3);
		// Once dead, the camera hides and moves back to firstPos within a frame.
		fight.dead = true;
		PlayerLoop.Run(0.1f);
		Assert.False(fight.cam.activeSelf);
		Assert.Equal(fight.firstPos.transform.position, fight.cam.transform.position);
	}

	[Fact]
	public void AThingsParticleShowsOnlyWithinTwentyUnits()
	{
		StartLevel();
		CheckDistance thing = Find<CheckDistance>();
		GameObject player = Find<PopupWindow>().Player;
		// At exactly 20 units the particle shows; at 20.5 it hides.
		player.transform.position = thing.transform.position + new Vector3(20, 0, 0);
		PlayerLoop.Run(0.1f);
		Assert.True(thing.particle.activeSelf);
		player.transform.position = thing.transform.position + new Vector3(20.5f, 0, 0);
		PlayerLoop.Run(0.1f);
		Assert.False(thing.particle.activeSelf);
	}

	[Fact]
	public void TheWalkerLoopsItsWaypointsAndIsDestroyedAfterGroundDestroy()
	{
		Load<GamePlay>("LevelSelect");
		followWayPoint walker = Find<followWayPoint>();
		Transform[] points = walker.spawnPoints.GetComponentsInChildren<Transform>();
		PlayerLoop.Run(1.5f);
		Assert.True(Vector3.Distance(walker.transform.position, points[1].position) < 1.5f);
		PlayerLoop.Run(6f);
		Assert.True(Vector3.Distance(walker.transform.position, points[1].position) < 3f);
		// The walker still exists 0.4 s after the trigger and is gone by 0.5 s.
		// Assert.True(walker) uses the engine object's bool conversion, which is false after
		// destruction.
		Trigger(walker.gameObject, "OnTriggerEnter", "GroundDestroy");
		PlayerLoop.Run(0.3f);
		Assert.True(walker);
		PlayerLoop.Run(0.1f);
		Assert.False(walker);
	}
}
