// The start: loads the main menu and plays one session through the handlers that its buttons are wired
// to, as a player's taps and the engine's triggers would, printing what the screen shows after each step.
// Usage: dotnet run --project example [level]   (the level that the level select screen picks, 1 to 15)
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

// Scenes.level is read only when the LevelSelect scene is built, so it must be set before the
// shop's play tap. int.Parse throws on an argument that is not a number.
Scenes.level = args.Length > 0 ? int.Parse(args[0]) : 1;
Scenes.Register();
SceneManager.LoadScene("MainMenu");
// Plays 0.1 s of frames before the first lookup, just as every Step does after its action.
PlayerLoop.Run(0.1f);

MainMenu menu = Object.FindObjectOfType<MainMenu>();
Tap("SoundToggle", () => $"volume {AudioListener.volume}, {Shown(menu.soundOff)}, {Shown(menu.soundOn)}");
Tap("Exit", () => Shown(menu.RateUsPanel));
Tap("RateLater", () => $"{Shown(menu.RateUsPanel)}, {Shown(menu.ExitPanel)}");
Tap("ExitNo", () => Shown(menu.ExitPanel));
Tap("prePlay", () => Shown(menu.BonusPanel));
// The text is a fixed label. The shop is found only by the lookup after this step.
Tap("Play", () => "shop loaded");

inappurchase shop = Object.FindObjectOfType<inappurchase>();
// Reads the shop's fields anew on each call, so every Step prints the state left after its wait.
string Shop() => $"{shop.Player[shop.textureNo].name}, price {shop.Playerprice.text}, coins {shop.scoretxt.text}, camera yaw {Yaw(shop.cam)}, "
	+ $"{Shown(shop.buyy)}, {Shown(shop.playbtn)}, {Shown(shop.watchVideoPanel)}";
// An empty action with 0 seconds only prints the screen as it stands.
Step("shop opens", () => { }, 0, Shop);
Tap("nexttextures", Shop);
Tap("openbuyy", Shop);
// When the coins fall short of the price, openbuyy offers the video. After the 1000 coins that a
// watched video adds, the repeated openbuyy can buy.
Tap("watchVideo", Shop);
Tap("openbuyy", Shop);
// setTexture is an index into Scenes.Characters, so the printed name is the character that the
// shop saved.
Tap("play", () => $"level {PlayerPrefs.GetInt("CurrentLevel")} loaded, character saved: {Scenes.Characters[PlayerPrefs.GetInt("setTexture")]}");

GamePlay play = Object.FindObjectOfType<GamePlay>();
PopupWindow pops = Object.FindObjectOfType<PopupWindow>();
GameController eat = Object.FindObjectOfType<GameController>();
GameManager attacks = Object.FindObjectOfType<GameManager>();
GameObject player = pops.Player;
Step("level opens", () => { }, 0, () => $"intro camera at {play.BeforeViewCamera.transform.position}, {Shown(pops.InstructionPanel)}");
Tap("LevelStart", () => $"{Shown(pops.MainPanel)}, player motor enabled: {player.GetComponent<CharacterMotorC>().enabled}, "
	+ $"model {Array.Find(pops.PlayerModels, m => m.activeSelf).name}");
// One second in, the tests expect the attack's main effect shown and the joystick still hidden;
// both revert at 1.5 s.
Tap("AttackFirst", () => $"{Shown(attacks.MainEffect)}, {Shown(attacks.MoveButton)}, attack 1 interactable: {attacks.Attack1Button.interactable}", 1);
foreach (string fruit in new[] { "Strawberry", "Banana" })
{
	// Sends the message the engine would send while the player stands in the fruit's collider; the
	// fruit is found by its tag. The Eat button is expected to show afterwards.
	Step("stay in " + fruit, () => player.SendMessage("OnTriggerStay", GameObject.FindGameObjectWithTag(fruit).GetComponent<Collider>()), 0.1f,
		() => Shown(eat.eating.gameObject));
	Tap("Eat", () => $"score {play.score.text}, {Shown(eat.EatingCamera)}, {Shown(eat.joystick)}");
	// After 3 s the joystick is back and the eating camera is hidden, as the tests check.
	Step("wait 3 s", () => { }, 3, () => $"{Shown(eat.joystick)}, {Shown(eat.EatingCamera)}");
}
Step("enter CheckPoint", () => player.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("CheckPoint").GetComponent<Collider>()), 0.1f,
	() => $"checkCount {PlayerPrefs.GetInt("checkCount")}, {Shown(pops.SuccessPanel)}, coins {PlayerPrefs.GetInt("Totalscore")}");
// The OK button appears 5 s after the success panel shows, and the coins hold the level's score
// added once.
Step("wait 5 s", () => { }, 5, () => $"{Shown(pops.SuccessPanel.GetComponent<OkButtonScript>().okButton)}, coins {PlayerPrefs.GetInt("Totalscore")}");

static string Shown(GameObject g) => g.name + (g.active ? " shown" : " hidden");

// Rotates forward (0,0,1) by the transform and takes atan2(x, z) as a heading from +z toward +x.
// Adding 360 before % 360 maps negatives into 0..359; for example, forward (-1,0,0) gives -90,
// which becomes 270.
static int Yaw(Transform t)
{
	Vector3 f = t.rotation * Vector3.forward;
	return (int)Math.Round((Math.Atan2(f.x, f.z) * 180 / Math.PI + 360) % 360);
}

static void Tap(string handler, Func<string> screen, float seconds = 0.1f) => Step("tap " + handler, () => Scenes.Click(handler), seconds, screen);

// The action runs first and the frames follow, so the printed screen shows the state after the
// wait. The label is left-aligned in 20 columns.
static void Step(string what, Action act, float seconds, Func<string> screen)
{
	act();
	PlayerLoop.Run(seconds);
	Console.WriteLine($"{what,-20} | {screen()}");
}
