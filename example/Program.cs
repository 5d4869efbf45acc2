// The start: it plays the host's part. It makes the objects of the two scenes as the engine would
// load them from their scene files, registers them with the engine stand-in, loads the main menu
// and plays typed commands, one a line, frame by frame.
using System;
using GooglePlayGames;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Reads one command per line until standard input ends. Open runs first, so both scenes are
	/// registered and the main menu's objects exist before any frame is stepped.
	/// </summary>
	public static void Main () {
		Open ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Command (line);
		}
	}

	public static void Open () {
		// Each builder is registered under the name that LoadLevel is given, so loading that name
		// later runs the builder again and makes a fresh scene.
		Engine.scenes[GlobalSettings.MAIN_MENU_SCREEN] = MainMenuScreen;
		Engine.scenes[GlobalSettings.GAME_SCREEN] = GameScreen;
		Engine.Load (GlobalSettings.MAIN_MENU_SCREEN);
	}

	public static void Command (string line) {
		// Runs of spaces are dropped, so "hold  Play   3" gives three words. A blank line gives
		// none and falls to the empty case.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		int count = 0;
		// count is set only when there are at least two words and the last one parses as an int.
		// For example, "frames 10" gives 10, while "frames ten" leaves counted false and is
		// reported as unknown.
		bool counted = words.Length > 1 && int.TryParse (words[words.Length - 1], out count);
		// Each case also checks the number of words, so a known command with the wrong arguments
		// reaches default and is echoed back.
		switch (words.Length > 0 ? words[0] : "") {
		case "":
			break;
		case "frames" when words.Length == 2 && counted:
			Frames (count);
			break;
		case "tap" when words.Length == 2:
			Finger (words[1], 0);
			break;
		case "hold" when words.Length == 3 && counted:
			Finger (words[1], count);
			break;
		case "fly" when words.Length == 2 && counted:
			// Space is held for count frames, then one frame runs with no key, in which
			// GetKeyUp(Space) is true.
			Frames (count, KeyCode.Space);
			Frames (1);
			break;
		case "escape" when words.Length == 1:
			// Escape is held for a single frame; Frames then clears the keys, so the next frame
			// stepped sees it released.
			Frames (1, KeyCode.Escape);
			break;
		case "background" when words.Length == 1:
			// OnApplicationPause(true) reaches every started script without a frame being stepped.
			Engine.ApplicationPause ();
			break;
		case "signin" when words.Length == 2 && (words[1] == "ok" || words[1] == "fail"):
			// This only changes later Authenticate calls; a user already signed in stays signed
			// in.
			PlayGamesPlatform.signInFails = words[1] == "fail";
			break;
		case "show" when words.Length == 1:
			Show ();
			break;
		default:
			Console.WriteLine ("Unknown command: " + line);
			break;
		}
	}

	/// <summary>
	/// The keys stay held across every frame of the loop and are cleared only after it. With count
	/// 0 no frame runs, so the keys are never seen.
	/// </summary>
	static void Frames (int count, params KeyCode[] keys) {
		Input.keys.UnionWith (keys);
		for (int i = 0; i < count; i++) {
			Engine.Step ();
		}
		Input.keys.Clear ();
	}

	/// <summary>
	/// The finger goes down on the object, stays still for the frames given, then lifts.
	/// </summary>
	static void Finger (string name, int stillFrames) {
		// Touch reads the found object's transform, so a missing name is caught here first.
		if (!GameObject.Find (name)) {
			Console.WriteLine ("No object is named " + name);
			return;
		}
		// Each Touch steps one frame. A tap is two frames (Began, Ended), and "hold Play 3" is
		// five: Began, three Stationary, Ended.
		Touch (name, TouchPhase.Began);
		for (int i = 0; i < stillFrames; i++) {
			Touch (name, TouchPhase.Stationary);
		}
		Touch (name, TouchPhase.Ended);
	}

	/// <summary>
	/// One frame with one finger where the object stands.
	/// </summary>
	public static void Touch (string name, TouchPhase phase) {
		Vector3 at = GameObject.Find (name).transform.position;
		Input.touches = new Touch[] { new Touch { position = new Vector2 (at.x, at.y), phase = phase } };
		Engine.Step ();
		// Cleared after the step so that later frames see no finger.
		Input.touches = new Touch[0];
	}

	static void Show () {
		Console.WriteLine (Application.loadedLevelName);
		// Only objects still in the scene are listed, and only if they have an enabled Renderer or
		// GUIText. Sprites add their alpha with up to two decimals, and texts add their string in
		// quotes.
		foreach (GameObject obj in Engine.objects) {
			Renderer renderer = obj.GetComponent<Renderer> ();
			GUIText text = obj.GetComponent<GUIText> ();
			if ((renderer && renderer.enabled) || (text && text.enabled)) {
				Console.WriteLine (obj.name + " " + obj.transform.position + (renderer is SpriteRenderer sprite ? " alpha " + sprite.color.a.ToString ("0.##") : "") + (text ? " \"" + text.text + "\"" : ""));
			}
		}
	}

	/// <summary>
	/// The position is set as local after parenting, so x, y and z are offsets from the parent when
	/// one is given and world coordinates otherwise.
	/// </summary>
	static GameObject Make (string name, float x, float y, float z = 0, GameObject parent = null) {
		GameObject obj = new GameObject (name);
		if (parent) {
			obj.transform.parent = parent.transform;
		}
		obj.transform.localPosition = new Vector3 (x, y, z);
		return obj;
	}

	static BoxCollider2D Box (GameObject obj, float width, float height) {
		BoxCollider2D box = obj.AddComponent<BoxCollider2D> ();
		box.size = new Vector2 (width, height);
		return box;
	}

	/// <summary>
	/// Builds what both scenes share: a camera tagged MainCamera so that Camera.main finds it, the
	/// object holding the GameController, and the background. The returned controller lets each
	/// scene add its own parts.
	/// </summary>
	static GameController Common (bool isInMainMenu) {
		GameObject camera = Make ("Main Camera", 0, 25, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		camera.AddComponent<CameraFixer> ();
		GameController game = Make ("Game", 0, 0).AddComponent<GameController> ();
		game.isInMainMenu = isInMainMenu;
		GameObject background = Make ("Background", 0, 25, 10);
		background.AddComponent<Renderer> ().material = new Material ();
		background.AddComponent<ParallaxScrollScript> ().speed = 0.1f;
		return game;
	}

	static ButtonController Button<T> (string name, float x, float y, bool isActive, GameObject parent = null) where T : ButtonHandler, new () {
		GameObject obj = Make (name, x, y, 0, parent);
		SpriteRenderer spriteRenderer = obj.AddComponent<SpriteRenderer> ();
		// An inactive button starts with alpha 0, and an active one is opaque.
		spriteRenderer.color = new Color (1, 1, 1, isActive ? 1 : 0);
		Box (obj, 2, 1);
		ButtonController button = obj.AddComponent<ButtonController> ();
		button.btnNormal = spriteRenderer.sprite = new Sprite ();
		button.btnPressed = new Sprite ();
		button.isActive = isActive;
		// The handler is created by AddComponent on the button's own object, which is why T needs
		// a parameterless constructor.
		button.btnHandler = obj.AddComponent<T> ();
		return button;
	}

	/// <summary>
	/// Menu buttons start inactive and transparent, with a half-second fade-in after startDelay.
	/// The fader's handler is given the button.
	/// </summary>
	static FadingTween MenuButton<T> (string name, float x, float y, float startDelay) where T : ButtonHandler, new () {
		ButtonController button = Button<T> (name, x, y, false);
		FadingTween fader = button.gameObject.AddComponent<FadingTween> ();
		fader.fadeType = FadingTween.Fade.IN;
		fader.duration = 0.5f;
		fader.startDelay = startDelay;
		ButtonFadingHandler handler = button.gameObject.AddComponent<ButtonFadingHandler> ();
		handler.bc = button;
		fader.fadingHandler = handler;
		return fader;
	}

	static void MainMenuScreen () {
		Common (true).gameObject.AddComponent<GooglePlayGamesController> ();
		GameObject cover = Make ("Cover", 0, 25);
		cover.AddComponent<SpriteRenderer> ().color = new Color (0, 0, 0, 1);
		// The black cover fades out over one second, and its handler is the title, which holds the
		// three button faders. Their delays of 0, 0.25 and 0.5 stagger them.
		FadingTween coverFader = cover.AddComponent<FadingTween> ();
		coverFader.fadeType = FadingTween.Fade.OUT;
		coverFader.duration = 1;
		coverFader.started = true;
		MarsikFadeHandler title = Make ("Title", 0, 25).AddComponent<MarsikFadeHandler> ();
		coverFader.fadingHandler = title;
		cover.AddComponent<CoverScript> ().fh = title;
		title.faders = new FadingTween[] {
			MenuButton<PlayButtonHandler> ("Play", 0, 25, 0),
			MenuButton<AchButtonHandler> ("Achievements", -3, 22, 0.25f),
			MenuButton<ScoreButtonHandler> ("Leaderboard", 3, 22, 0.5f)
		};
	}

	/// <summary>
	/// The template's root carries the particle system, with emission off, and a 3D BoxCollider,
	/// the only kind particles hit. Its child sprite, tagged 2dObstacle, has a 2D box and a
	/// kinematic body, so gravity never moves it. Prefab takes both out of the scene.
	/// </summary>
	static GameObject Satellite (string name) {
		GameObject satellite = new GameObject (name);
		ObstacleController obstacle = satellite.AddComponent<ObstacleController> ();
		obstacle.speed = 0.05f;
		obstacle.someCrazyVariable = 1;
		satellite.AddComponent<ParticleSystem> ().enableEmission = false;
		satellite.AddComponent<BoxCollider> ();
		GameObject sprite = Make (name + " sprite", 0, 0, 0, satellite);
		sprite.tag = "2dObstacle";
		sprite.AddComponent<SpriteRenderer> ();
		Box (sprite, 1, 1);
		sprite.AddComponent<Rigidbody2D> ().isKinematic = true;
		return Engine.Prefab (satellite);
	}

	static GUIText Text (string name, float x, float y, string text, GameObject parent = null) {
		GUIText guiText = Make (name, x, y, 0, parent).AddComponent<GUIText> ();
		guiText.text = text;
		return guiText;
	}

	static void GameScreen () {
		GameController game = Common (false);
		game.gameObject.AddComponent<GameCounterController> ();

		// Marsik falls from y 25 until it rests on the bodiless Floor. With both boxes 1 tall and
		// the floor at y 20, it stops at 20 + (1 + 1) / 2 = 21.
		GameObject marsik = Make ("Marsik", -3, 25);
		Box (marsik, 1, 1);
		marsik.AddComponent<Rigidbody2D> ();
		Animator animator = marsik.AddComponent<Animator> ();
		marsik.AddComponent<Renderer> ();
		// The jet's box is 1 wide and 2 tall, centred 1.5 below Marsik, so it spans from 2.5 to
		// 0.5 below him.
		ParticleSystem jet = marsik.AddComponent<ParticleSystem> ();
		jet.boxSize = new Vector2 (1, 2);
		jet.boxOffset = new Vector2 (0, -1.5f);
		MarsikController player = marsik.AddComponent<MarsikController> ();
		player.animator = animator;
		marsik.AddComponent<ParticleCollisionController> ();

		GameObject floor = Make ("Floor", 0, 20);
		floor.tag = "Floor";
		Box (floor, 30, 1);

		ObstacleCreationController spawner = Make ("Spawner", 9, 25).AddComponent<ObstacleCreationController> ();
		spawner.NAVSAT = Satellite ("NAVSAT");
		spawner.USSR = Satellite ("USSR");
		spawner.playerTransform = marsik.transform;
		spawner.max_NAVSAT = 2;
		spawner.max_USSR = 1;
		spawner.creationInterval_NAVSAT = 2;
		spawner.creationInterval_USSR = 3;

		// The destroyer is a bodiless 1 by 30 box, so it only reports contacts with boxes that
		// have a body, such as satellite sprites.
		GameObject destroyer = Make ("Destroyer", -11, 25);
		Box (destroyer, 1, 30);
		destroyer.AddComponent<ObstacleDestroyerController> ();

		Text ("Score", 0, 0, "").gameObject.AddComponent<ScoreController> ().text = "Score: ";
		Text ("Time", 0, 0, "").gameObject.AddComponent<Timer> ().text = "Time: ";
		ButtonController pause = Button<PauseButtonHandler> ("Pause", -8, 29.5f, true);

		// The panel starts at x -100, well away from the camera at x 0, and its tween moves it to
		// (0, 25, -10) over 1. Its children are placed relative to it, so they travel with it.
		GameObject panel = Make ("InfoPanel", -100, 25, -10);
		InfoPanelController info = panel.AddComponent<InfoPanelController> ();
		TransitionTween popUp = panel.AddComponent<TransitionTween> ();
		popUp.to = new Vector3 (0, 25, -10);
		popUp.duration = 1;
		popUp.transitionHandler = panel.AddComponent<InfoPanelTransitionHandler> ();
		info.popUp = popUp;
		info.pauseButton = pause.gameObject;
		info.player = player;
		info.newRecord = Text ("NewRecord", 0, 3, "New record!", panel);
		info.finalScore = Text ("FinalScore", 0, 2, "", panel);
		info.finalTime = Text ("FinalTime", 0, 1, "", panel);
		info.mainMenuButton = Button<MainMenuButtonHandler> ("MainMenu", 3, -2, true, panel).gameObject;
		info.reloadButton = Button<ReloadButtonHandler> ("Reload", 0, -2, true, panel).gameObject;
		// Resume shares Reload's local point (0, -2).
		ButtonController resume = Button<ResumeButtonHandler> ("Resume", 0, -2, true, panel);
		((ResumeButtonHandler) resume.btnHandler).popUp = popUp;
		info.playButton = resume.gameObject;

		game.infoPanel = info;
		game.player = player;
	}
}
