using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test plays the start's scenes on the engine stand-in, from a fresh menu. The engine keeps
/// its state in statics, so the tests run one after another, as they do in one class.
/// </summary>
public class GameTests {

	/// <summary>
	/// Everything the program writes to the console lands here, so Lines can search printed ad,
	/// achievement and leaderboard output; each test gets its own writer.
	/// </summary>
	StringWriter output = new StringWriter ();

	/// <summary>
	/// All resets come before Program.Open, so the opened menu already sees cleared prefs, firstRun
	/// set, a sign-in that succeeds and a new platform instance.
	/// </summary>
	public GameTests () {
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		GlobalSettings.firstRun = true;
		PlayGamesPlatform.signInFails = false;
		PlayGamesPlatform.Instance = new PlayGamesPlatform ();
		Program.Open ();
	}

	static void Run (params string[] commands) {
		foreach (string command in commands) {
			Program.Command (command);
		}
	}

	/// <summary>
	/// The named object must exist; the component is taken from the first object GameObject.Find
	/// returns.
	/// </summary>
	static T Find<T> (string name) where T : Component {
		return GameObject.Find (name).GetComponent<T> ();
	}

	/// <summary>
	/// Counts objects still held by the engine with this name; the tests compare it with the game's
	/// own satellite counters.
	/// </summary>
	static int Live (string name) {
		return Engine.objects.Count (obj => obj.name == name);
	}

	/// <summary>
	/// Splits all output so far and keeps lines with this prefix, for example Lines ("  ") picks
	/// the indented entries printed under an "Achievements:" or "Leaderboards:" header.
	/// </summary>
	string[] Lines (string start) {
		return output.ToString ().Split (Environment.NewLine).Where (line => line.StartsWith (start)).ToArray ();
	}

	/// <summary>
	/// Plays until a satellite hits Marsik, with the run's time and score held at these values.
	/// </summary>
	static void DieWith (int seconds, int score) {
		// The values are set again before every step, so whatever the game does to them in a
		// frame, the death sees exactly these; after 600 steps the loop stops and the assert
		// fails.
		int frame = 0;
		do {
			GameController.GAME_TIME = seconds;
			GameCounterController.score = score;
			Engine.Step ();
		} while (!GameController.isPlayerDead && ++frame < 600);
		Assert.True (GameController.isPlayerDead);
	}

	[Fact]
	public void MenuCoverFadesOutThenTheButtonsFadeInOneAfterAnother () {
		// After 75 frames the cover is fully faded and Play is halfway in but not yet tappable,
		// while Leaderboard has not started.
		Run ("frames 75");
		Assert.Equal (0.625f, Camera.main.aspect);
		Assert.Equal (0, Find<SpriteRenderer> ("Cover").color.a);
		Assert.InRange (Find<SpriteRenderer> ("Play").color.a, 0.1f, 0.9f);
		Assert.False (Find<ButtonController> ("Play").isActive);
		Assert.Equal (0, Find<SpriteRenderer> ("Leaderboard").color.a);
		// At 100 frames Play is active; Leaderboard only at 130, so the buttons activate about 30
		// frames apart.
		Run ("frames 25");
		Assert.True (Find<ButtonController> ("Play").isActive);
		Assert.False (Find<ButtonController> ("Leaderboard").isActive);
		Run ("frames 30");
		Assert.True (Find<ButtonController> ("Leaderboard").isActive);
	}

	[Fact]
	public void PlayLoadsTheGameAndTheMenuAfterItSkipsTheCover () {
		Run ("frames 100", "tap Play");
		Assert.Equal (GlobalSettings.GAME_SCREEN, Application.loadedLevelName);
		// Coming back skips the cover even though firstRun is still true, and 31 frames suffice
		// for Play instead of 100.
		Run ("tap MainMenu", "frames 1");
		Assert.Equal (GlobalSettings.MAIN_MENU_SCREEN, Application.loadedLevelName);
		Assert.Null (GameObject.Find ("Cover"));
		Assert.True (GlobalSettings.firstRun);
		Run ("frames 31");
		Assert.True (Find<ButtonController> ("Play").isActive);
	}

	[Fact]
	public void ButtonsShowThePressedSpriteWhileTouchedAndClickOnLift () {
		Run ("frames 100");
		ButtonController play = Find<ButtonController> ("Play");
		SpriteRenderer sprite = play.GetComponent<SpriteRenderer> ();
		// The pressed sprite follows the finger: moving onto another object restores the normal
		// one, moving back presses again, and lifting over Play loads the game.
		Program.Touch ("Play", TouchPhase.Began);
		Assert.Same (play.btnPressed, sprite.sprite);
		Program.Touch ("Leaderboard", TouchPhase.Stationary);
		Assert.Same (play.btnNormal, sprite.sprite);
		Program.Touch ("Play", TouchPhase.Stationary);
		Assert.Same (play.btnPressed, sprite.sprite);
		Program.Touch ("Play", TouchPhase.Ended);
		Assert.Equal (GlobalSettings.GAME_SCREEN, Application.loadedLevelName);
	}

	[Fact]
	public void ButtonsIgnoreCanceledTouchesTwoFingersAndInactiveButtons () {
		// A lift before the buttons are active does nothing.
		Program.Touch ("Play", TouchPhase.Ended);
		Run ("frames 100");
		Program.Touch ("Play", TouchPhase.Began);
		Program.Touch ("Play", TouchPhase.Canceled);
		Assert.Same (Find<ButtonController> ("Play").btnNormal, Find<SpriteRenderer> ("Play").sprite);
		// Two fingers lifting in the same frame must not click; touches are emptied after the step
		// so later frames see no finger.
		Touch lift = new Touch { position = new Vector2 (0, 25), phase = TouchPhase.Ended };
		Input.touches = new Touch[] { lift, lift };
		Engine.Step ();
		Input.touches = new Touch[0];
		Assert.Equal (GlobalSettings.MAIN_MENU_SCREEN, Application.loadedLevelName);
	}

	[Fact]
	public void MarsikFallsToTheFloorAndFliesWhileSpaceOrAStillFingerIsHeld () {
		// After 90 frames Marsik rests on the floor at y 21 with the exhaust off; flying sets an
		// upward speed of 10 and turns the exhaust on.
		Run ("frames 100", "tap Play", "frames 90");
		MarsikController marsik = Find<MarsikController> ("Marsik");
		Assert.Equal (21, marsik.transform.position.y);
		Assert.False (marsik.particleSystem.enableEmission);
		Run ("fly 12");
		Assert.Equal (10, marsik.speed.y);
		Assert.True (marsik.particleSystem.enableEmission);
		Run ("frames 180");
		Assert.Equal (21, marsik.transform.position.y);
		// A finger held still on the background lifts Marsik like the space key.
		Run ("hold Background 10");
		Assert.True (marsik.transform.position.y > 21.5f);
	}

	[Fact]
	public void GameSpeedGrowsEachFrameUpToItsCapAndTheBackgroundScrollsWithIt () {
		Run ("frames 100", "tap Play", "frames 60");
		// Sixty frames give 1 + 60 * 0.00023 = 1.0138, to four places, and the texture offset
		// tracks 0.1 times speed times game time.
		Assert.Equal (1 + 60 * 0.00023, GameController.globalSpeed, 4);
		Assert.Equal (0.1 * GameController.globalSpeed * GameController.GAME_TIME, Find<Renderer> ("Background").material.mainTextureOffset.x, 4);
		// One more step would give 3.00013; the speed is capped at 3.
		GameController.globalSpeed = 2.9999f;
		Run ("frames 1");
		Assert.Equal (3, GameController.globalSpeed);
	}

	[Fact]
	public void SatellitesAppearAtMarsiksHeightDriftLeftSpinningAndGoAtTheLeftEdge () {
		// The first satellite appears at Marsik's floor height 21, with no USSR satellite until
		// later.
		Run ("frames 100", "tap Play", "frames 125");
		Transform navsat = GameObject.Find ("NAVSAT(Clone)").transform;
		Assert.Equal (1, GameCounterController.c_NAVSAT);
		Assert.Equal (21, navsat.position.y);
		Assert.Equal (0, Live ("USSR(Clone)"));
		float x = navsat.position.x, angle = navsat.eulerAngles.z;
		Run ("fly 60");
		Assert.True (navsat.position.x < x);
		Assert.NotEqual (angle, navsat.eulerAngles.z);
		Assert.Equal (1, GameCounterController.c_USSR);
		Run ("fly 400");
		// After 400 more frames the satellite is gone and its counter matches the live count.
		Assert.False (navsat.gameObject);
		Assert.Equal (Live ("NAVSAT(Clone)"), GameCounterController.c_NAVSAT);
	}

	[Fact]
	public void SatellitesStayUnderTheirCapsAndTheCountsFollowTheLiveOnes () {
		Run ("frames 100", "tap Play", "frames 125");
		// Space stays held for 500 frames; the counters must never exceed 2 and 1 and must equal
		// the live clones after every step.
		Input.keys.Add (KeyCode.Space);
		for (int frame = 0; frame < 500; frame++) {
			Engine.Step ();
			Assert.InRange (GameCounterController.c_NAVSAT, 0, 2);
			Assert.InRange (GameCounterController.c_USSR, 0, 1);
			Assert.Equal (Live ("NAVSAT(Clone)"), GameCounterController.c_NAVSAT);
			Assert.Equal (Live ("USSR(Clone)"), GameCounterController.c_USSR);
		}
		Input.keys.Clear ();
	}

	[Fact]
	public void TheExhaustDownsASatelliteOnceAndTheHudShowsScoreAndTime () {
		// This timeline puts the exhaust on a satellite: it scores once, hides its sprite, retags
		// it Respawn and starts its particles without killing Marsik.
		Run ("frames 100", "tap Play", "frames 300", "fly 6", "frames 40");
		GameObject satellite = GameObject.Find ("NAVSAT(Clone)");
		GameObject sprite = satellite.transform.GetChild (0).gameObject;
		Assert.Equal (1, GameCounterController.score);
		Assert.False (sprite.GetComponent<SpriteRenderer> ().enabled);
		Assert.Equal ("Respawn", sprite.tag);
		Assert.True (satellite.particleSystem.enableEmission);
		Assert.False (GameController.isPlayerDead);
		Assert.Equal ("Score: 1", Find<GUIText> ("Score").text);
		Assert.Equal ("Time: 00:05", Find<GUIText> ("Time").text);
	}

	[Fact]
	public void ASatelliteThatHitsMarsikEndsTheRunAndThePanelSlidesIn () {
		// Left alone, Marsik is hit within 400 frames and removed, and the pause button hides at
		// once.
		Run ("frames 100", "tap Play", "frames 400");
		Assert.Null (GameObject.Find ("Marsik"));
		Assert.False (Find<SpriteRenderer> ("Pause").enabled);
		Run ("frames 70");
		Assert.Equal (new Vector3 (0, 25, -10), GameObject.Find ("InfoPanel").transform.position);
		// On a first run with empty prefs the time is a record, marked with a plus, but a score of
		// 0 is not.
		Assert.Equal ("Score: 0", Find<GUIText> ("FinalScore").text);
		Assert.Equal ("+Time: 00:05", Find<GUIText> ("FinalTime").text);
		Assert.True (Find<GUIText> ("NewRecord").enabled);
		// The stored best time is finer than the shown whole seconds.
		Assert.Equal (5533, GooglePlayGamesController.GetBestTime ());
		Assert.Equal ("Ad banner shown", Lines ("Ad").Last ());
	}

	[Fact]
	public void OnlyAStrictlyGreaterScoreOrTimeIsANewRecord () {
		Run ("frames 100", "tap Play");
		// First run: only the time is a record. Second run: score 2 beats 0 while the equal time
		// does not. Third run: neither beats, so NewRecord hides.
		DieWith (7, 0);
		Assert.Equal ("Score: 0", Find<GUIText> ("FinalScore").text);
		Assert.Equal ("+Time: 00:07", Find<GUIText> ("FinalTime").text);
		Assert.Equal (7016, GooglePlayGamesController.GetBestTime ());
		Run ("frames 70", "tap Reload");
		DieWith (7, 2);
		Assert.Equal ("+Score: 2", Find<GUIText> ("FinalScore").text);
		Assert.Equal ("Time: 00:07", Find<GUIText> ("FinalTime").text);
		Run ("frames 70", "tap Reload");
		DieWith (7, 2);
		Assert.False (Find<GUIText> ("NewRecord").enabled);
	}

	[Fact]
	public void AchievementsUnlockAtTheirThresholdsStayUnlockedAndOnlyTheseArePushed () {
		Run ("frames 100", "tap Play");
		// 29 seconds and 9 satellites stay just under both thresholds; 30 and 10 unlock them, and
		// a later 0 and 0 run keeps them unlocked.
		DieWith (29, 9);
		Assert.Equal (0, PlayerPrefs.GetInt (GooglePlayGamesController.ACH_LAST_FOR_030));
		Assert.Equal (0, PlayerPrefs.GetInt (GooglePlayGamesController.ACH_DESTROY_10_SATELLITES));
		Run ("frames 70", "tap Reload");
		DieWith (30, 10);
		Run ("frames 70", "tap Reload");
		DieWith (0, 0);
		Run ("frames 70", "tap MainMenu", "frames 70", "tap Achievements");
		// Only the two unlocked achievements are printed, each once.
		Assert.Equal (new[] { "  " + GooglePlayGamesController.ACH_LAST_FOR_030, "  " + GooglePlayGamesController.ACH_DESTROY_10_SATELLITES }, Lines ("  "));
	}

	[Fact]
	public void PauseFreezesMarsikAndResumeSendsThePanelAway () {
		// Pausing shows the banner and slides the panel to (0, 25, -10) with Resume visible and
		// Reload hidden, unlike the death panel.
		Run ("frames 100", "tap Play", "frames 30", "tap Pause", "frames 70");
		Transform marsik = GameObject.Find ("Marsik").transform;
		float y = marsik.position.y;
		Assert.Equal ("Ad banner shown", Lines ("Ad").Last ());
		Assert.Equal (new Vector3 (0, 25, -10), GameObject.Find ("InfoPanel").transform.position);
		Assert.True (Find<SpriteRenderer> ("Resume").enabled);
		Assert.False (Find<SpriteRenderer> ("Reload").enabled);
		// Ten paused frames leave Marsik's height unchanged.
		Run ("frames 10");
		Assert.Equal (y, marsik.position.y);
		// After resuming, Marsik falls again, the panel moves to x -100 and the banner hides.
		Run ("tap Resume", "frames 130");
		Assert.True (marsik.position.y < y);
		Assert.Equal (new Vector3 (-100, 25, -10), GameObject.Find ("InfoPanel").transform.position);
		Assert.Equal ("Ad banner hidden", Lines ("Ad").Last ());
	}

	[Fact]
	public void EscapeAndTheBackgroundPauseOnlyARunningGame () {
		// On the menu, going to the background does not stop the game flag; in play, escape and
		// the background both pause.
		Run ("frames 100", "background");
		Assert.True (GameController.isGameRunning);
		Run ("tap Play", "escape", "frames 70");
		Assert.False (GameController.isGameRunning);
		Run ("tap Resume", "background", "frames 130");
		Assert.False (GameController.isGameRunning);
		// Escape after death leaves the death panel as it is, with no Resume.
		Run ("tap Resume", "frames 400", "escape");
		Assert.True (GameController.isPlayerDead);
		Assert.False (Find<SpriteRenderer> ("Resume").enabled);
	}

	[Fact]
	public void ReloadRestartsTheGameAndMainMenuGoesBack () {
		// A reload after death spawns a new Marsik, zeroes the satellite counters and resets the
		// HUD within one frame.
		Run ("frames 100", "tap Play", "frames 400", "tap Reload", "frames 1");
		Assert.NotNull (GameObject.Find ("Marsik"));
		Assert.True (GameController.isGameRunning);
		Assert.Equal (0, GameCounterController.c_NAVSAT + GameCounterController.c_USSR);
		Assert.Equal ("Score: 0", Find<GUIText> ("Score").text);
		Assert.Equal ("Time: 00:00", Find<GUIText> ("Time").text);
		Run ("tap MainMenu");
		Assert.Equal (GlobalSettings.MAIN_MENU_SCREEN, Application.loadedLevelName);
	}

	[Fact]
	public void AchievementsButtonSignsInPushesTheUnlockedOnesAndShowsThem () {
		// An unlock saved before sign-in is pushed after it, under a single header.
		PlayerPrefs.SetInt (GooglePlayGamesController.ACH_DESTROY_10_SATELLITES, 1);
		Run ("frames 130", "tap Achievements");
		Assert.True (Social.localUser.authenticated);
		Assert.Single (Lines ("Achievements:"));
		Assert.Equal (new[] { "  " + GooglePlayGamesController.ACH_DESTROY_10_SATELLITES }, Lines ("  "));
	}

	[Fact]
	public void LeaderboardButtonSignsInReportsTheBestsAndShowsTheBoards () {
		// The saved bests are reported unchanged to their boards.
		PlayerPrefs.SetInt (GooglePlayGamesController.LEAD_SCORE_LEADERBOARD, 7);
		PlayerPrefs.SetInt (GooglePlayGamesController.LEAD_TIME_LEADERBOARD, 42000);
		Run ("frames 130", "tap Leaderboard");
		Assert.Single (Lines ("Leaderboards:"));
		Assert.Equal (new[] { "  " + GooglePlayGamesController.LEAD_SCORE_LEADERBOARD + ": 7", "  " + GooglePlayGamesController.LEAD_TIME_LEADERBOARD + ": 42000" }, Lines ("  "));
	}

	[Fact]
	public void AFailedSignInReportsAndShowsNothing () {
		PlayerPrefs.SetInt (GooglePlayGamesController.ACH_DESTROY_10_SATELLITES, 1);
		// With sign-in failing, neither button prints anything.
		Run ("signin fail", "frames 130", "tap Achievements", "tap Leaderboard");
		Assert.False (Social.localUser.authenticated);
		Assert.Empty (Lines ("Achievements:"));
		Assert.Empty (Lines ("Leaderboards:"));
	}

	[Fact]
	public void TheBannerIsMadeOnceHiddenInPlayAndShownOnPauseAndDeath () {
		Run ("frames 100", "tap Play");
		// Banner lines from the menu and the first load are skipped, so only those from pausing,
		// dying and reloading are compared.
		int before = Lines ("Ad").Length;
		Run ("escape", "frames 70", "tap Resume", "frames 400", "tap Reload", "frames 1");
		string hidden = "Ad banner hidden", shown = "Ad banner shown";
		Assert.Equal (new[] { hidden, hidden, shown, hidden, shown, hidden, hidden }, Lines ("Ad").Skip (before));
		// Across the whole test the ad is requested at most once.
		Assert.True (Lines ("Ad requested").Length <= 1);
	}

	[Fact]
	public void AchievementPrintsItsFields () {
		// Pins the exact text format; unset flags print False.
		Achievement achievement = new Achievement { Id = "a", Name = "n", Description = "d", IsIncremental = true, CurrentSteps = 3, TotalSteps = 10 };
		Assert.Equal ("[Achievement] id=a, name=n, desc=d, type=INCREMENTAL,  revealed=False, unlocked=False, steps=3/10", achievement.ToString ());
	}
}
