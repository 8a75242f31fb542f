// The host's scenes: each is built in code as its scene file would be, every field that a script reads
// set, and registered by name for SceneManager.LoadScene. A button's click calls the handler it is wired
// to, only while the button is shown and interactable.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Keeps the click table of one scene at a time. Each builder fills both the objects and the
/// handler entries for its buttons.
/// </summary>
public static class Scenes
{
	/// <summary>The level that the level select screen picks: the level scene is built for it.</summary>
	public static int level = 1;

	/// <summary>
	/// The order matters: an index here is the shop's textureNo, the setTexture pref and the
	/// position in pops.PlayerModels. The tests also read ownership prefs under these names, such
	/// as "Black" for index 1.
	/// </summary>
	public static readonly string[] Characters = { "Brown", "Black", "Silver", "Golden", "Snow" };

	/// <summary>
	/// Maps a button name to its guarded handler. Only the last built scene's buttons are present,
	/// and a second button with the same name replaces the first.
	/// </summary>
	private static readonly Dictionary<string, Action> clicks = new Dictionary<string, Action>();

	/// <summary>
	/// The builders are lambdas run at load time, so Register may come before Scenes.level is set.
	/// Calling it again only overwrites the same three entries.
	/// </summary>
	public static void Register()
	{
		SceneManager.scenes["MainMenu"] = () => Build(Menu);
		SceneManager.scenes["InApp"] = () => Build(Shop);
		// The level select screen is not part of the game's scripts: it stores the level and loads it.
		SceneManager.scenes["LevelSelect"] = () => { PlayerPrefs.SetInt("CurrentLevel", level); Build(Level); };
	}

	/// <summary>A player's tap on the button wired to that handler.</summary>
	public static void Click(string handler) => clicks[handler]();

	/// <summary>
	/// Clearing first keeps the previous scene's buttons from being tapped after a load. Click on
	/// such a name then throws KeyNotFoundException from the dictionary.
	/// </summary>
	private static void Build(Action scene)
	{
		clicks.Clear();
		scene();
	}

	/// <summary>
	/// Parents the object before setting its position and switches it on or off last. A null parent
	/// leaves it at the root.
	/// </summary>
	private static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged", Vector3 position = default)
	{
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.parent = parent?.transform;
		g.transform.position = position;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// The button object is named after its handler, so the click key and the object name agree.
	/// The guard is checked at tap time, so a script that hides the button or makes it
	/// non-interactable blocks later taps.
	/// </summary>
	private static GameObject Btn(string handler, GameObject parent, Action onClick, bool active = true)
	{
		GameObject g = Obj(handler, parent, active);
		Button button = g.AddComponent<Button>();
		clicks[handler] = () => { if (g.active && button.interactable) onClick(); };
		return g;
	}

	/// <summary>
	/// The three panels start hidden and only the sound-on icon shows. The buttons inside a panel
	/// are its children.
	/// </summary>
	private static void Menu()
	{
		MainMenu menu = Obj("Menu").AddComponent<MainMenu>();
		menu.RateUsPanel = Obj("RateUsPanel", active: false);
		menu.ExitPanel = Obj("ExitPanel", active: false);
		menu.BonusPanel = Obj("BonusPanel", active: false);
		menu.soundOn = Obj("SoundOn");
		menu.soundOff = Obj("SoundOff", active: false);
		Btn("prePlay", null, menu.prePlay);
		Btn("Play", menu.BonusPanel, menu.Play);
		Btn("Exit", null, menu.Exit);
		Btn("more", null, menu.more);
		Btn("SoundToggle", null, menu.SoundToggle);
		Btn("RateNow", menu.RateUsPanel, menu.RateNow);
		Btn("RateLater", menu.RateUsPanel, menu.RateLater);
		Btn("ExitYes", menu.ExitPanel, menu.ExitYes);
		Btn("ExitNo", menu.ExitPanel, menu.ExitNo);
	}

	private static void Shop()
	{
		// buyy and playbtn are the button objects themselves, which the shop shows and hides.
		inappurchase shop = Obj("Shop").AddComponent<inappurchase>();
		shop.buyy = Btn("openbuyy", null, shop.openbuyy);
		shop.playbtn = Btn("play", null, shop.play);
		// The arrows first, as inappurchase.Update expects; the other entries hide only with the video offer.
		shop.otherThings = new[] { Btn("bcktextures", null, shop.bcktextures), Btn("nexttextures", null, shop.nexttextures), Btn("getCoins", null, shop.getCoins) };
		// One hidden model per character, each with an Animator, indexed in the same order as
		// Characters.
		shop.Player = new GameObject[Characters.Length];
		for (int i = 0; i < Characters.Length; i++)
		{
			shop.Player[i] = Obj(Characters[i], active: false);
			shop.Player[i].AddComponent<Animator>();
		}
		// The prices line up with Characters: Brown is free, which is why the shop opens showing
		// play rather than buy, and Black costs 500.
		shop.Playerprices = new[] { 0, 500, 1000, 1500, 2000 };
		shop.scoretxt = Obj("Coins").AddComponent<Text>();
		shop.Playerprice = Obj("Price").AddComponent<Text>();
		// Starts at "0" to match Brown, the character shown first.
		shop.Playerprice.text = "0";
		shop.cam = Obj("ShopCamera").transform;
		shop.from = Obj("From").transform;
		shop.to = Obj("To").transform;
		// Created shown, like every Obj by default. Its four buttons are its children.
		shop.watchVideoPanel = Obj("WatchVideoPanel");
		Btn("watchVideo", shop.watchVideoPanel, shop.watchVideo);
		Btn("NowatchVideo", shop.watchVideoPanel, shop.NowatchVideo);
		Btn("ifVideoNotWatched", shop.watchVideoPanel, shop.ifVideoNotWatched);
		Btn("close", shop.watchVideoPanel, shop.close);
	}

	private static void Level()
	{
		GamePlay play = Obj("GamePlay").AddComponent<GamePlay>();
		PopupWindow pops = play.gameObject.AddComponent<PopupWindow>();
		// One camera position per level, each at x = 10 × index. Level 3 uses CameraPosition[2],
		// at (20, 8, -12), where the tests expect the intro camera to start.
		play.CameraPosition = new GameObject[15];
		for (int i = 0; i < 15; i++)
		{
			play.CameraPosition[i] = Obj("CameraPosition" + (i + 1), position: new Vector3(10 * i, 8, -12));
		}
		play.BeforeViewCamera = Obj("IntroCamera");
		// Kept in no field; only its MainCamera tag identifies it.
		Obj("MainCamera", tag: "MainCamera");

		GameObject player = Obj("Player", tag: "Player");
		player.AddComponent<Animator>();
		StatusC status = player.AddComponent<StatusC>();
		// With health 60 of 100 and mana 30 of 100, the HUD bars are expected to settle at 0.6 and
		// 0.3.
		status.health = 60;
		status.maxHealth = 100;
		status.mana = 30;
		status.maxMana = 100;
		player.AddComponent<CharacterMotorC>();
		player.AddComponent<PlayerMecanimAnimationC>();
		player.AddComponent<AttackTriggerC>();
		player.AddComponent<ShowEnemyHealthC>();
		player.AddComponent<PlayerInputControllerC>();
		player.AddComponent<PlayerCollisionCheck>();
		player.AddComponent<PlayerScriptActivator>();
		pops.Player = player;
		pops.PlayerModels = new GameObject[Characters.Length];
		for (int i = 0; i < Characters.Length; i++)
		{
			// Only the first model (Brown) starts shown. LevelStart then shows the one picked by
			// setTexture.
			pops.PlayerModels[i] = Obj(Characters[i], player, i == 0);
		}

		GameObject enemy = Obj("Enemy", position: new Vector3(0, 0, 30));
		enemy.AddComponent<AIsetC>();
		enemy.AddComponent<PatrollingAiC>();
		enemy.AddComponent<StatusC>();
		enemy.AddComponent<CharacterMotorC>();
		enemy.AddComponent<EnemyScriptsActivator>();
		CameraScript fight = enemy.AddComponent<CameraScript>();
		// The fight camera starts hidden at firstPos, which is the place the tests expect it to
		// return to when the enemy dies.
		fight.cam = Obj("FightCamera", active: false, position: new Vector3(0, 6, 10));
		fight.firstPos = Obj("FightCameraFirst", position: new Vector3(0, 6, 10));
		fight.LastPos = Obj("FightCameraLast", position: new Vector3(0, 3, 24));

		pops.InstructionPanel = Obj("InstructionPanel");
		Btn("LevelStart", pops.InstructionPanel, play.LevelStart);
		// The HUD object is MainPanel itself, so showing or hiding the panel carries the score,
		// the bars and the buttons with it.
		GameObject hud = pops.MainPanel = Obj("MainPanel");
		play.score = Obj("Score", hud).AddComponent<Text>();
		HealthEnergy bars = hud.AddComponent<HealthEnergy>();
		bars.player = player;
		bars.healthSlider = Obj("Health", hud).AddComponent<Image>();
		bars.energySlider = Obj("Energy", hud).AddComponent<Image>();
		// The one joystick object serves both as eat.joystick and as attacks.MoveButton, so eating
		// and attacking hide and show the same thing.
		GameObject joystick = Obj("Joystick", hud);

		GameController eat = player.AddComponent<GameController>();
		// eat.eating holds the Button component, not the object; callers reach the object through
		// .gameObject.
		eat.eating = Btn("Eat", hud, eat.Eat).GetComponent<Button>();
		eat.joystick = joystick;
		eat.EatingCamera = Obj("EatingCamera", active: false);
		eat.InitialPosition = Obj("EatingCameraStart", position: new Vector3(0, 2, -4));
		eat.lastPosition = Obj("EatingCameraEnd", position: new Vector3(0, 1.5f, -2));
		eat.strwaberry = Obj("StrawberryDisplay", active: false);
		eat.banana = Obj("BananaDisplay", active: false);
		eat.kiwi = Obj("KiwiDisplay", active: false);
		eat.apple = Obj("AppleDisplay", active: false);

		GameManager attacks = Obj("GameManager").AddComponent<GameManager>();
		attacks.MoveButton = joystick;
		attacks.Attack1Button = Btn("AttackFirst", hud, attacks.AttackFirst).GetComponent<Button>();
		attacks.Attack2Button = Btn("AttackSecond", hud, attacks.AttackSecond).GetComponent<Button>();
		attacks.Attack3Button = Btn("AttackThird", hud, attacks.AttackThird).GetComponent<Button>();
		attacks.Attack4Button = Btn("AttackFourth", hud, attacks.AttackFourth).GetComponent<Button>();
		attacks.Attck1Image = Fill("Attack1Fill", hud);
		attacks.Attck2Image = Fill("Attack2Fill", hud);
		attacks.Attck3Image = Fill("Attack3Fill", hud);
		attacks.Attck4Image = Fill("Attack4Fill", hud);
		// The effect parents sit under the player and start shown, while each main effect starts
		// hidden inside its parent.
		attacks.EffectParent = Obj("Effect1", player);
		attacks.MainEffect = Obj("MainEffect1", attacks.EffectParent, false);
		attacks.EffectParent2 = Obj("Effect2", player);
		attacks.MainEffect2 = Obj("MainEffect2", attacks.EffectParent2, false);
		attacks.EffectParent3 = Obj("Effect3", player);
		attacks.MainEffect3 = Obj("MainEffect3", attacks.EffectParent3, false);
		attacks.EffectParent4 = Obj("Effect4", player);
		attacks.MainEffect4 = Obj("MainEffect4", attacks.EffectParent4, false);

		string[] fruits = { "Strawberry", "Banana", "Kiwi", "Apple" };
		for (int i = 0; i < fruits.Length; i++)
		{
			// Each fruit is tagged with its own name, which is how Program and the tests find it.
			// The fruits sit at x = 6i - 9, from -9 for Strawberry to 9 for Apple, at z = 8.
			GameObject fruit = Obj(fruits[i], tag: fruits[i], position: new Vector3(6 * i - 9, 0, 8));
			fruit.AddComponent<Collider>();
			fruit.AddComponent<CheckDistance>().particle = Obj(fruits[i] + "Particle", fruit, false);
		}
		Obj("CheckPoint", tag: "CheckPoint", position: new Vector3(0, 0, 15)).AddComponent<Collider>();

		// The parent sits where the walker starts. Because GetComponentsInChildren also returns
		// the parent's own transform, the tests' points[1] is Waypoint1.
		GameObject waypoints = Obj("Waypoints", position: new Vector3(-20, 0, -20));
		Obj("Waypoint1", waypoints, position: new Vector3(-10, 0, -20));
		Obj("Waypoint2", waypoints, position: new Vector3(-10, 0, -10));
		Obj("Waypoint3", waypoints, position: new Vector3(-20, 0, -10));
		followWayPoint walker = Obj("Walker", position: new Vector3(-20, 0, -20)).AddComponent<followWayPoint>();
		walker.spawnPoints = waypoints.transform;
		// With hiz at 10, the tests expect the walker within 1.5 units of Waypoint1, which is 10
		// units away, after 1.5 s.
		walker.hiz = 10;
		// Placed 5 units below the walker's start; its tag is what the walker's trigger test
		// sends.
		Obj("GroundDestroy", tag: "GroundDestroy", position: new Vector3(-20, -5, -20)).AddComponent<Collider>();

		pops.SuccessPanel = Obj("SuccessPanel", active: false);
		GameObject ok = Obj("OkButton", pops.SuccessPanel);
		ok.AddComponent<Animator>();
		// OkButtonScript sits on the panel, and the OK button is a child of the panel that carries
		// an Animator.
		pops.SuccessPanel.AddComponent<OkButtonScript>().okButton = ok;
		// Nothing in the scripts counts dead enemies or destroyed things, so those targets are 0.
		pops.taskEnemyCountIndex = 0;
		// One checkpoint and a score of 20: the success test reaches them by setting
		// checkPointCount to 1 and scoreDoneCount to 20.
		pops.taskEnemyCheckPointIndex = 1;
		pops.taskScoreToBeDoneIndex = 20;
		pops.taskThingsToBeDestoyedIndex = 0;
	}

	private static Image Fill(string name, GameObject parent)
	{
		Image image = Obj(name, parent).AddComponent<Image>();
		// The attack fills start empty, and the tests expect 0 again once an attack's button
		// reopens.
		image.fillAmount = 0;
		return image;
	}
}
