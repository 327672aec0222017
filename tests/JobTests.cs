/*
 * Drives the game through scripted player lines and checks what the scene, the saved preferences
 * and the console output show afterward. The constructor resets the shared engine state, points
 * the preferences at one temporary file and captures the console before the game starts, so every
 * test begins at the same fresh menu. Do passes each line to Example.Do in order, and Restart
 * quits and starts again so the tests can check what carries over between starts. The small static
 * properties read live managers on each call, so they follow a fresh instance after a reload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;
using static GameManager.MainStates;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>The game's jobs, each on the village scene as the start loads it, driven
/// by a player's lines.</summary>
public class JobTests
{
	/// <summary>
	/// The file is shared across all tests; the constructor's DeleteAll empties the preferences
	/// again before each test, and tests read this file back as key=value lines.
	/// </summary>
	static readonly string prefsFile = Path.GetTempFileName ();
	readonly StringWriter output = new StringWriter ();

	public JobTests ()
	{
		// Set before DeleteAll and Start so that both use this file rather than any earlier
		// location.
		Environment.SetEnvironmentVariable ("PLAYERPREFS", prefsFile);
		PlayerPrefs.DeleteAll ();
		Input.Reset ();
		Time.timeScale = 1;
		Application.hasQuit = false;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Application.platform = RuntimePlatform.Android;
		// Redirected before Example.Start so that output written while the game starts is also
		// captured for Count and the pattern checks.
		Console.SetOut (output);
		Example.Start ();
	}

	static void Do (params string[] lines)
	{
		foreach (string line in lines)
			Example.Do (line);
	}

	/// <summary>Quits the program and starts it again.</summary>
	static void Restart ()
	{
		Application.Quit ();
		Example.Start ();
	}

	static GUIManager Gui { get { return GUIManager.Instance; } }
	static GameManager.MainStates State { get { return GameManager.Instance.mainstate; } }
	static float Health { set { ScoreManager.Instance.currentHealth = value; } }
	/// <summary>
	/// Returns null instead of throwing when no object has that name, which lets tests assert that
	/// an object is gone.
	/// </summary>
	static Transform Find (string name) { return Engine.Find (name)?.transform; }
	/// <summary>
	/// Assert.Single fails unless exactly one follow script on the camera is enabled, so this also
	/// checks that switching cameras disables the others.
	/// </summary>
	static SmoothFollowBase Following { get { return Assert.Single (Engine.Find ("Camera").GetComponents<SmoothFollowBase> (), f => f.enabled); } }
	static IEnumerable<int> GoatAnims { get { return Gui.Goatselection.Select (g => g.GetComponent<Animator> ().GetInteger ("goatAnim")); } }
	/// <summary>
	/// TrimEnd drops a trailing '\r' from Windows line endings, so an output line is counted only
	/// when it equals the whole given text.
	/// </summary>
	int Count (string line) { return output.ToString ().Split ('\n').Count (l => l.TrimEnd () == line); }

	[Fact]
	public void OpeningShowsTheMenuTheFirstBonusAndLockedGoats ()
	{
		Assert.True (Gui.mainMenuObj.activeSelf);
		Assert.True (Gui.bounaspopup.activeSelf);
		// Button 0 is skipped because the first goat has no lock button.
		Assert.All (Gui.GoatUnlockButtons.Skip (1), button => Assert.True (button.activeSelf));
		PlayerPrefs.SetInt ("GoatUnlock3", 1);
		Restart ();
		Assert.True (Gui.mainMenuObj.activeSelf);
		Assert.False (Gui.bounaspopup.activeSelf);
		// Only goat 3 was unlocked, and goat 2 stays locked, so each unlock is saved separately
		// and does not open the goats before it.
		Assert.False (Gui.GoatUnlockButtons [3].activeSelf);
		Assert.True (Gui.GoatUnlockButtons [2].activeSelf);
	}

	[Fact]
	public void CarouselShowsOneGoatAtATimeWithoutWrapping ()
	{
		PlayerPrefs.SetInt ("scorepref", 42);
		Do ("GUI Onselectpannel", "GUI Onleft");
		Assert.Equal (LEVELS, State);
		Assert.True (Gui.SelectionPannel.activeSelf);
		Assert.Equal ("42", ScoreManager.Instance.Bestscore1.text);
		AssertSelected (0);
		for (int goat = 1; goat <= 5; goat++) {
			Do ("GUI Onright");
			// Five presses starting from goat 0 give 1, 2, 3, 4, 4: the last press at goat 4 does
			// not wrap around to 0.
			AssertSelected (Math.Min (goat, 4));
		}
		for (int goat = 3; goat >= 0; goat--) {
			Do ("GUI Onleft");
			AssertSelected (goat);
		}
	}

	static void AssertSelected (int goat)
	{
		Assert.Equal (goat, (int) Gui.goatstate);
		// Exactly one of the five carousel goats may be active, and it must be the selected one.
		Assert.Equal (Enumerable.Range (0, 5).Select (i => i == goat), Gui.Goatselection.Select (g => g.activeSelf));
		Assert.Same (Gui.Goatselection [goat].transform, Following.target);
		GameObject[] plays = { Gui.Play1, Gui.Play2, Gui.Play3, Gui.Play4, Gui.Play5 };
		Assert.Equal (Enumerable.Range (0, 5).Select (i => i == goat), plays.Select (p => p.activeSelf));
		GameObject[] buys = { Gui.play3u, Gui.play4u, Gui.play5u };
		// Only goats 2 to 4 have buy buttons, so Range(2, 3) gives 2, 3, 4 and lines them up with
		// play3u, play4u and play5u.
		Assert.Equal (Enumerable.Range (2, 3).Select (i => i == goat), buys.Select (p => p.activeSelf));
	}

	[Fact]
	public void PlayingStartsARunFollowedByTheChosenGoatsCamera ()
	{
		foreach (var (lines, follow) in new [] {
			(new [] { "GUI GoatSelection", "GUI Goat4" }, typeof (SmoothFollowc)),
			(new [] { "GUI NO", "frames 1", "GUI Onselectpannel", "GUI Onright", "GUI OnPlay" }, typeof (SmoothFollowa)) }) {
			// The score and time scale are set to other values first, so the asserts below show
			// that starting a run resets them to 0 and 1.
			StaticClass.score = 7;
			Time.timeScale = 0.5f;
			// The first route leaves a run going, so the second route begins with "GUI NO" and a
			// frame to reload to the menu.
			Do (lines);
			Assert.Equal (GAME, State);
			Assert.Equal (0, StaticClass.score);
			Assert.Equal (1f, Time.timeScale);
			Assert.True (Gui.joystick.activeSelf);
			Assert.Equal (follow, Following.GetType ());
			Transform goat = Find ("Goat");
			Assert.Same (goat, Following.target);
			Do ("wait 3");
			// After three seconds the camera must be within 0.5 of a point 10 units behind the
			// goat and 5 units above it.
			Vector3 behind = goat.position - goat.forward * 10 + Vector3.up * 5;
			Assert.True ((Find ("Camera").position - behind).magnitude < 0.5f);
		}
	}

	[Theory]
	[InlineData ("Goat2u", 20, 1)]
	[InlineData ("Goat3u", 4000, 2)]
	[InlineData ("Goat4u", 6000, 3)]
	[InlineData ("Goat5u", 8000, 4)]
	public void BuyingNeedsPointsAboveThePriceAndIsSaved (string button, int price, int goat)
	{
		ScoreManager.Instance.score = price;
		Do ("GUI " + button);
		// A score equal to the price buys nothing, so buying needs strictly more points than the
		// price.
		Assert.Equal (price, ScoreManager.Instance.score);
		Assert.Equal (0, Gui.GoatNumUnlock [goat]);
		Assert.True (Gui.GoatUnlockButtons [goat].activeSelf);
		ScoreManager.Instance.score = price + 1;
		Do ("GUI " + button);
		// Price + 1 leaves exactly 1 point, which shows that the price is subtracted once.
		Assert.Equal (1, ScoreManager.Instance.score);
		Assert.False (Gui.GoatUnlockButtons [goat].activeSelf);
		Assert.Contains ("GoatUnlock" + goat + "=1", File.ReadAllLines (prefsFile));
		// Reloading the menu shows that the unlock is read back from the saved preferences.
		Do ("GUI NO", "frames 1");
		Assert.Equal (1, Gui.GoatNumUnlock [goat]);
		Assert.False (Gui.GoatUnlockButtons [goat].activeSelf);
	}

	[Fact]
	public void SteeringTurnsWalksJumpsOnlyOnTheGroundAndAnimates ()
	{
		Transform goat = Find ("Goat");
		// A tilt of 0.14 in either direction leaves the heading at 0, so small axis values are
		// ignored.
		Do ("GUI OnPlay", "axis Horizontal 0.14", "Goat Attack", "axis Horizontal -0.14");
		Assert.Equal (0f, Heading (goat.forward));
		Assert.All (GoatAnims, a => Assert.Equal (2, a));
		Do ("axis Horizontal 1");
		Assert.Equal (4f, Heading (goat.forward), 3);
		Assert.All (GoatAnims, a => Assert.Equal (1, a));
		Do ("axis Horizontal 0", "hold LeftArrow", "frames 59", "release LeftArrow");
		// Holding LeftArrow for the frames turns the heading from 4 to -16 degrees, 20 degrees to
		// the left.
		Assert.Equal (-16f, Heading (goat.forward), 3);
		Assert.All (GoatAnims, a => Assert.Equal (0, a));
		Vector3 start = goat.position;
		Do ("axis Vertical 1", "frames 59");
		Assert.Equal (6f, (goat.position - start).magnitude, 1);
		// The goat walks along its heading, about 6 units over the 59 frames.
		Assert.Equal (-16f, Heading (goat.position - start), 3);
		Do ("axis Vertical 0", "Goat AJump", "wait 0.5");
		Assert.True (goat.position.y > 1);
		// A second jump while the goat is in the air does nothing; the goat lands back at y = 0.
		Do ("Goat AJump", "wait 0.3");
		Assert.Equal (0f, goat.position.y);
	}

	static float Heading (Vector3 direction)
	{
		// Gives the compass angle in degrees from +z toward +x: forward (0,0,1) gives 0 and
		// (1,0,0) gives 90.
		return (float) (Math.Atan2 (direction.x, direction.z) * 180 / Math.PI);
	}

	[Fact]
	public void HeadbuttScoresOnceAndOtherCollisionsDestroyLater ()
	{
		Do ("GUI OnPlay", "hit Pump1", "frames 10");
		Assert.Equal (5, StaticClass.score);
		Assert.True (Gui.PopUp.activeSelf);
		Assert.Equal (1, SoundManager.Instance.s1 [1].plays);
		// The headbutt pushes the pump toward positive x.
		Assert.True (Find ("Pump1").position.x > 0);
		Do ("hit Pump1");
		Assert.Equal (5, StaticClass.score);
		// A pump hit by the wolf still exists after 19 seconds and is gone after 20, while the
		// headbutted Pump1 stays.
		Do ("hit Pump2 Wolf", "wait 19");
		Assert.NotNull (Find ("Pump2"));
		Do ("wait 1");
		Assert.Null (Find ("Pump2"));
		Assert.NotNull (Find ("Pump1"));
	}

	[Fact]
	public void EnergyDrainsIntoOneGameOverThatSavesTheFirstBest ()
	{
		Do ("GUI OnPlay", "hit Pump1", "wait 1");
		// One hit plus one second leaves health at about 99.
		Assert.Equal (99f, ScoreManager.Instance.currentHealth, 1);
		Health = 0;
		Do ("frames 1");
		Assert.Equal (GAMEOVER, State);
		Assert.True (Gui.gameOverObj.activeSelf);
		Assert.Equal (5, PlayerPrefs.GetInt ("scorepref"));
		Assert.Equal ("5", ScoreManager.Instance.Bestscore.text);
		// The interstitial ad line is not written at game over, only within the next five seconds,
		// and then only once.
		Assert.Equal (0, Count ("ad: interstitial"));
		Do ("wait 5");
		Assert.Equal (1, Count ("ad: interstitial"));
	}

	[Fact]
	public void BestScoreIsWrittenOnlyWhenBeaten ()
	{
		PlayerPrefs.SetInt ("scorepref", 10);
		foreach (var (points, best) in new [] { (5, 10), (15, 15) }) {
			// Each round reloads to the menu and starts a fresh run, so the second round checks a
			// new game over.
			Do ("GUI NO", "frames 1", "GUI OnPlay");
			StaticClass.score = points;
			Health = 0;
			Do ("frames 1");
			// A score of 5 under a best of 10 leaves 10 saved, and 15 replaces it.
			Assert.Equal (best, PlayerPrefs.GetInt ("scorepref"));
			Assert.Equal (best.ToString (), ScoreManager.Instance.Bestscore.text);
		}
	}

	[Fact]
	public void LowEnergyPopupShowsOnlyBetween5And30 ()
	{
		Do ("GUI OnPlay", "GUI OnPause");
		// Health of 30 and of 5 both hide the popup, while 29 shows it.
		foreach (var (health, shown) in new [] { (30f, false), (5f, false), (29f, true) }) {
			Health = health;
			Do ("frames 1");
			Assert.Equal (shown, Gui.energybabypop.activeSelf);
		}
	}

	[Fact]
	public void PauseHidesThePlayAndResumeBringsItBack ()
	{
		Do ("GUI OnPlay", "hit Pump1", "GUI OnPause");
		Assert.Equal (PAUSE, State);
		Assert.True (Gui.pauseObj.activeSelf);
		Assert.False (Player.Instance.enabled);
		// Everything that belongs to the run is hidden during the pause, and the resume step must
		// bring back the same objects.
		Assert.False (Gui.enemy.activeSelf || Gui.PopUp.activeSelf || Gui.energypopup.activeSelf || Gui.joystick.activeSelf);
		Assert.Equal (1, Count ("ad: Unity Ads"));
		Do ("GUI OnResume");
		Assert.Equal (GAME, State);
		Assert.True (Gui.gameHUDObj.activeSelf && Player.Instance.enabled && Gui.joystick.activeSelf);
		Assert.True (Gui.enemy.activeSelf && Gui.PopUp.activeSelf && Gui.energypopup.activeSelf);
	}

	[Fact]
	public void EscapeMovesOneStepAPress ()
	{
		// From the menu, Escape opens the quit dialog, and a second press goes back to the menu.
		Do ("key Escape");
		Assert.Equal (QUIT, State);
		Do ("key Escape");
		Assert.Equal (MENU, State);
		Do ("GUI OnPlay", "key Escape");
		Assert.Equal (PAUSE, State);
		Assert.False (Player.Instance.enabled);
		Do ("key Escape");
		Assert.Equal (GAME, State);
		Assert.True (Player.Instance.enabled);
		Do ("GUI Onselectpannel", "key Escape");
		Assert.Equal (MENU, State);
		Do ("GUI OnHowToPlay", "key Escape");
		Assert.Equal (MENU, State);
		Assert.True (Gui.mainMenuObj.activeSelf);
	}

	[Fact]
	public void RestartReloadsStraightIntoARun ()
	{
		GUIManager before = Gui;
		Do ("GUI OnPlay", "hit Pump1", "GUI OnRestart", "frames 1");
		Assert.NotSame (before, Gui);
		Assert.Equal (GAME, State);
		Assert.Equal (0, StaticClass.score);
		Assert.True (Gui.gameHUDObj.activeSelf);
		Do ("GUI NO", "frames 1");
		Assert.Equal (MENU, State);
	}

	[Fact]
	public void MenuButtonReloadsToTheMenuAfterTwoSeconds ()
	{
		GUIManager before = Gui;
		Do ("GUI OnPlay", "GUI Menue");
		// The loading screen shows at once; the reload happens between 1.9 and 2.1 seconds later.
		Assert.True (Gui.isload.activeSelf);
		Assert.Equal (1, Count ("ad: StartApp"));
		Do ("wait 1.9");
		Assert.Same (before, Gui);
		Do ("wait 0.2");
		Assert.NotSame (before, Gui);
		Assert.Equal (MENU, State);
		Assert.True (Gui.mainMenuObj.activeSelf);
	}

	[Fact]
	public void QuitDialogNoReloadsAndYesQuits ()
	{
		GUIManager before = Gui;
		Do ("key Escape");
		Assert.True (Gui.quitObj.activeSelf);
		Assert.Equal (1, Count ("ad: StartApp"));
		Do ("GUI NO", "frames 1");
		// "NO" reloads the scene, so a new GUIManager is in place afterward.
		Assert.NotSame (before, Gui);
		Assert.True (Gui.mainMenuObj.activeSelf);
		Assert.False (Application.hasQuit);
		Do ("GUI OnPlay", "GUI OnQuit");
		Assert.False (Gui.joystick.activeSelf);
		Do ("GUI yes");
		Assert.True (Application.hasQuit);
	}

	[Fact]
	public void HowToPlayOpensAndCloses ()
	{
		Do ("GUI OnHowToPlay");
		Assert.Equal (HOWTOPLAY, State);
		Assert.True (Gui.howToPlayObj.activeSelf);
		Assert.False (Gui.mainMenuObj.activeSelf);
		Do ("GUI Howtoplaybtn");
		Assert.Equal (MENU, State);
		Assert.False (Gui.howToPlayObj.activeSelf);
		Assert.True (Gui.mainMenuObj.activeSelf);
	}

	[Fact]
	public void ShareAndMoreAppsReachTheStore ()
	{
		Do ("GUI OnShare", "GUI OnMoreApps");
		// The shared text must contain a non-empty message followed by a store link with an app
		// id.
		Assert.Matches (@"share: \S.* https://play\.google\.com/store/apps/details\?id=\S+", output.ToString ());
		Assert.Contains ("open URL: https://play.google.com/store/apps/developer?id=", output.ToString ());
	}

	[Fact]
	public void RatePopupCountsStartsDown ()
	{
		Func<bool> shown = () => Engine.Find ("ratePopupOBJ").activeSelf;
		Assert.False (shown ());
		// After the first start the saved count is 2, and the popup first appears on the third
		// start.
		Assert.Contains ("showpopup=2", File.ReadAllLines (prefsFile));
		Restart ();
		Assert.False (shown ());
		Restart ();
		Assert.True (shown ());
		Do ("Rate Close");
		Assert.False (shown ());
		Application.Quit ();
		// Closing the popup leaves the saved count at 15.
		Assert.Equal (15, PlayerPrefs.GetInt ("showpopup"));
		Application.internetReachability = NetworkReachability.NotReachable;
		Restart ();
		Application.Quit ();
		// A start with no network leaves the count unchanged at 15.
		Assert.Equal (15, PlayerPrefs.GetInt ("showpopup"));
		PlayerPrefs.SetInt ("showpopup", 1);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// Started without quitting first, so the forced count of 1 is the value this start sees.
		Example.Start ();
		Assert.True (shown ());
		Do ("Rate RateNow");
		Assert.False (shown ());
		Assert.Equal (1, Count ("open URL: market://details?id=YOUR_ID"));
		// Choosing to rate saves -1; the six restarts below never show the popup again.
		Assert.Contains ("showpopup=-1", File.ReadAllLines (prefsFile));
		Application.platform = RuntimePlatform.IPhonePlayer;
		Do ("Rate RateNow");
		Assert.Equal (1, Count ("open URL: itms-apps://itunes.apple.com/app/idYOUR_ID"));
		for (int start = 0; start < 6; start++) {
			Restart ();
			Assert.False (shown ());
		}
	}

	[Fact]
	public void CarDrivesSpeedsUpSlowsToTwentyAndSteersItsWheels ()
	{
		PlayerMovement car = Engine.Find ("Car").GetComponent<PlayerMovement> ();
		float z = car.transform.position.z;
		Do ("wait 1");
		// The car starts at 20 units per second with no input.
		Assert.Equal (20f, car.transform.position.z - z, 0);
		Do ("axis Vertical 1", "wait 5");
		Assert.Equal (40f, car.speed);
		Do ("axis Vertical 0", "wait 1");
		// One second after the input is released, the speed drops from 40 to about 35.
		Assert.Equal (35f, car.speed, 0);
		Do ("wait 6");
		// At about 5 per second the speed would fall well below 20 in six seconds, so it stops at
		// 20.
		Assert.InRange (car.speed, 19.9f, 20f);
		foreach (var (tilt, wheelX) in new [] { (-0.5f, -0.5f), (0.05f, 0f), (0.5f, 0.5f) }) {
			Do ("tilt " + tilt);
			// A tilt of 0.05 leaves the wheels straight, while ±0.5 turns them to the same x.
			Assert.Equal (wheelX, Find ("FrontLeft").forward.x, 3);
			Assert.Equal (wheelX, Find ("FrontRight").forward.x, 3);
		}
		Do ("tilt 1", "wait 3");
		// After three seconds of full tilt, x is exactly 10, so the car's sideways travel stops
		// there.
		Assert.Equal (10f, car.transform.position.x);
	}

	[Fact]
	public void WolfPatrolsTheSquareInOrder ()
	{
		Movement12 wolf = Engine.Find ("Wolf").GetComponent<Movement12> ();
		string legs = "";
		for (int frame = 0; frame < 630; frame++) {
			Do ("frames 1");
			// Records only changes of leg, so 630 frames must visit a, b, c, d and return to a, in
			// that order.
			string leg = wolf.pA ? "a" : wolf.pB ? "b" : wolf.pC ? "c" : "d";
			if (!legs.EndsWith (leg))
				legs += leg;
		}
		Assert.Equal ("abcda", legs);
		Vector3 toA = (wolf.pointa.transform.position - wolf.transform.position).normalized;
		// The dot product of the horizontal parts must be above 0.9, so the wolf faces toward
		// point a.
		Assert.True (toA.x * wolf.transform.forward.x + toA.z * wolf.transform.forward.z > 0.9f);
	}

	[Fact]
	public void Character2DWalksCrouchesAndJumpsOncePerPress ()
	{
		Transform character = Find ("Character2D");
		Do ("axis Horizontal 1", "wait 1");
		Assert.Equal (10f, character.position.x, 0);
		Do ("hold LeftControl", "wait 1", "release LeftControl", "axis Horizontal 0");
		// Crouching for one second adds about 5 units, against 10 while walking.
		Assert.Equal (15f, character.position.x, 0);
		Do ("button Jump", "frames 1");
		Assert.True (character.position.y > 0);
		Do ("wait 1");
		// The jump button was pressed once, so after landing the character stays on the ground for
		// every frame.
		for (int frame = 0; frame < 60; frame++) {
			Do ("frames 1");
			Assert.Equal (0f, character.position.y);
		}
	}

	[Fact]
	public void RestarterReloadsOnlyForPlayer ()
	{
		GUIManager before = Gui;
		Do ("enter Restarter Goat");
		// A goat entering the restarter does not reload the scene; Character2D entering it does.
		Assert.Same (before, Gui);
		Do ("enter Restarter Character2D");
		Assert.NotSame (before, Gui);
	}
}
