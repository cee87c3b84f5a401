/*
 * Fills the engine's build list with scene builders that stand in for Unity's scene files: index 0
 * is MainMenu, 1 WolfSelection, 2 to 11 are L1 to L10, 12 LevelSelection and 13 an empty Splash.
 * Each entry, when loaded, first clears the tap table, then makes a MusicObject, then runs its
 * builder. Builders make objects with Make, start panels inactive with Hidden, and wire each
 * script's fields to the objects they need. Button adds a UIButton and records its handler in
 * taps, keyed by the button's object, which is how Program's tap finds what to run.
 */
using System;
using System.Collections.Generic;
using Host;
using UnityEngine;

/// <summary>
/// The host's part: builds each scene of the build list in code, as Unity would load it from its scene
/// file, with the scripts' Inspector fields wired and each NGUI button's handler kept for `tap`.
/// Clips, textures and the blood prefab are blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>What a tap on each button of the loaded scene runs (NGUI's On Click).</summary>
	public static readonly Dictionary<GameObject, Action> taps = new Dictionary<GameObject, Action>();

	public static void Register()
	{
		// A second call adds nothing, so the build indices stay as above.
		if (Engine.scenes.Count > 0)
			return;
		Add("MainMenu", MainMenu);
		Add("WolfSelection", WolfSelection);
		// All ten levels share one builder, so L1 to L10 are identical scenes.
		for (int i = 1; i <= 10; i++)
			Add("L" + i, Level);
		Add("LevelSelection", LevelSelection);
		Add("Splash", () => { });
	}

	static void Add(string name, Action build)
	{
		// Clearing taps first drops handlers whose buttons belonged to the previous scene.
		Engine.scenes.Add(new KeyValuePair<string, Action>(name, () => { taps.Clear(); MusicObject(); build(); }));
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		// The parent setter keeps the world position of the new object, which is the origin, and
		// localPosition is then set relative to the parent. For example, TargetBlood ends at the
		// lion's position plus the lion's rotation applied to (0, 1, 2).
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Hidden(string name, GameObject parent = null)
	{
		GameObject go = Make(name, parent);
		// The object stays in Engine.objects, but no behaviour on it or its children runs while it
		// is inactive.
		go.SetActive(false);
		return go;
	}

	static UIButton Button(string name, GameObject parent, Action onTap)
	{
		UIButton button = Make(name, parent).AddComponent<UIButton>();
		// The sprite is named after the button, and show prints it.
		button.normalSprite = name;
		// Objects with the same name, such as the two Home buttons of a level, still get separate
		// entries because the key is the object.
		taps[button.gameObject] = onTap;
		return button;
	}

	static AudioClip Sound(string name, float length = 1f)
	{
		return new AudioClip { name = name, length = length };
	}

	static AnimationClip Clip(string name, float length = 1f, WrapMode wrapMode = WrapMode.Once)
	{
		return new AnimationClip { name = name, length = length, wrapMode = wrapMode };
	}

	static Animation Animate(GameObject go, params AnimationClip[] clips)
	{
		Animation animation = go.AddComponent<Animation>();
		foreach (AnimationClip clip in clips)
			animation.AddClip(clip, clip.name);
		return animation;
	}

	/// <summary>An AudioSource that plays on awake (music, or a prey's scared cry).</summary>
	static void PlayOnAwake(GameObject go)
	{
		// Play is called at build time, before any Start, in the place of play-on-awake.
		go.AddComponent<AudioSource>().Play();
	}

	static void MusicObject()
	{
		GameObject go = Make("MusicObject");
		PlayOnAwake(go);
		MusicSoundState state = go.AddComponent<MusicSoundState>();
		state.buttonSound = Sound("click");
		state.howlSound = Sound("howl", 3);
		state.biting = Sound("biting");
		state.cameraStarting = Sound("cameraStarting");
		state.attackSound = Sound("attack", 2);
	}

	static void MainMenu()
	{
		GameObject camera = Make("Main Camera", null, 0, 1, -10);
		// The tag lets Camera.main find this camera.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		GameObject menu = Make("Menu");
		PlayOnAwake(menu);
		levelManage manage = menu.AddComponent<levelManage>();
		manage.mainCamera = camera;
		manage.buttonTap = Sound("buttonTap");
		// Music and Sound are built inside this layer, so they start inactive with it.
		manage.settingLayer = Hidden("SettingLayer");
		manage.MusicButtton = Button("Music", manage.settingLayer, manage.MusicButtonClick);
		manage.SoundButton = Button("Sound", manage.settingLayer, manage.SoundButtonClick);
		Button("Start", null, manage.Level_Start);
		Button("Settings", null, manage.SettingButtonClick);
		Button("More", null, manage.moreGame);
		Button("Rate", null, manage.RateUS);
	}

	static void WolfSelection()
	{
		GameObject wolf = Make("Wolf");
		Animate(wolf, Clip("howl", 3));
		// The Body object is made first as the parent, so the text sits at Wolf/Body/WolfText.
		GameObject text = Make("WolfText", Make("Body", wolf));
		text.AddComponent<Renderer>();
		WolfSelectionBehaviour selection = Make("WolfSelection").AddComponent<WolfSelectionBehaviour>();
		selection.wolfText = text;
		selection.loadingScreen = Hidden("Loading");
		selection.nextButton = Make("Next");
		selection.prevButton = Make("Prev");
		selection.playButton = Make("Play");
		// These buttons get no taps entry, so tap reaches them through the DialogButton's OnPress.
		foreach (GameObject button in new[] { selection.nextButton, selection.prevButton, selection.playButton })
			button.AddComponent<DialogButton>();
	}

	static void LevelSelection()
	{
		GameObject go = Make("LevelSelection");
		PlayOnAwake(go);
		LevelSelectionBehaviour selection = go.AddComponent<LevelSelectionBehaviour>();
		selection.totalLevel = 2;
		// Page2 sits 3 units along x from Page1.
		selection.levels = new[] { Make("Page1"), Make("Page2", null, 3) };
		selection.UnlockButton = new UIButton[10];
		for (int i = 0; i < 10; i++)
		{
			UIButton button = null;
			// button is declared before the lambda so the lambda reads the created button when a
			// tap runs. i / 5 puts buttons "1" to "5" on Page1 and "6" to "10" on Page2.
			button = Button((i + 1).ToString(), selection.levels[i / 5], () => selection.LoadLevel(button));
			selection.UnlockButton[i] = button;
		}
		selection.nextbutton = Button("Next", null, selection.nextBtnFunction).gameObject;
		selection.backbutton = Button("Prev", null, selection.prevBtnFunction).gameObject;
		// Prev starts inactive.
		selection.backbutton.SetActive(false);
		Button("Back", null, selection.backBtnClick);
	}

	/// <summary>Every level L1..L10: the predator, its cameras and HUD, and five prey around it.</summary>
	static void Level()
	{
		GameObject terrain = Make("Terrain");
		terrain.tag = "Terrain";
		// Layer 8 is bit 256 in a Physics.Raycast layer mask.
		terrain.layer = 8;
		Collider ground = terrain.AddComponent<Collider>();
		ground.center = new Vector3(0, -1, 0);
		// With center y -1 and height 2, the ground's top face is y 0, and it spans -200 to 200 in
		// x and z.
		ground.size = new Vector3(400, 2, 400);

		GameObject lion = Make("LION");
		lion.tag = "Player";
		Animate(lion, Clip("idle", 1, WrapMode.Loop), Clip("run", 1, WrapMode.Loop), Clip("roar", 2), Clip("jumpAttack"));
		lion.AddComponent<AudioSource>();
		// The body box runs from y 0 to 2. It only touches the ground's top face, and
		// Bounds.Intersects is strict, so standing on the ground at y 0 sends no OnCollisionEnter.
		Body(lion.AddComponent<CapsuleCollider>());
		lion.AddComponent<GravityScript>();

		// As the lion's child, the camera follows it 6 up and 14 behind, pitched down 15 degrees.
		GameObject mainCamera = Make("Main Camera", lion, 0, 6, -14);
		mainCamera.tag = "MainCamera";
		mainCamera.transform.localRotation = Quaternion.Euler(15, 0, 0);
		Camera main = mainCamera.AddComponent<Camera>();
		PlayOnAwake(mainCamera);
		GameObject videoCam = Make("VideoCam");
		videoCam.tag = "MainCamera";
		Camera video = videoCam.AddComponent<Camera>();
		// Both cameras carry the MainCamera tag, and Camera.main takes the first enabled one, so
		// this one stays out until it is enabled.
		video.enabled = false;

		GameObject controls = Make("controls");
		JoyStickBehaviour joyStick = Make("joyStick", controls).AddComponent<JoyStickBehaviour>();
		joyStick.player = lion;

		GameObject homePause = Make("HomePause"), panelTime = Make("PanelTime"), panelScore = Make("PanelScore"), panelHowl = Make("PanelHowl");
		GameObject homePanel = Hidden("HomePanel"), pausePanel = Hidden("PausePanel"), gameOver = Hidden("GameOver");
		GameObject levelComplete = Hidden("LevelComplete"), loading = Hidden("Loading");
		// This child has no UIButton and no taps entry.
		Make("Next_CButton", levelComplete);

		GameObject gamePlay = Make("GamePlay");
		PlayOnAwake(gamePlay);
		GamePlayTapBehaviour tap = gamePlay.AddComponent<GamePlayTapBehaviour>();
		tap.player = lion;
		tap.controls = controls;
		tap.joyStick = joyStick.gameObject;
		tap.MainCamera = mainCamera;
		tap.GameOverPanel = gameOver;
		tap.HomePanel = homePanel;
		tap.PausePanel = pausePanel;
		tap.MissionCompletePanel = levelComplete;
		tap.PanelTime = panelTime;
		tap.PanelScore = panelScore;
		tap.PanelHowl = panelHowl;
		tap.loadingScreen = loading;
		Button("Home", homePause, tap.homeButtonClickFunction);
		Button("Pause", homePause, tap.pauseButtonClickFunction);
		Button("Howl", panelHowl, tap.HowlButtonFunction);
		Button("Yes", homePanel, tap.yesButton);
		Button("No", homePanel, tap.NoButton);
		UIButton close = null;
		// The same capture as in LevelSelection: close holds the button by the time a tap runs.
		close = Button("Close", homePanel, () => tap.ResumeButtonFunction(close.gameObject));
		Button("Resume", pausePanel, tap.resumeButton);
		Button("Restart", pausePanel, tap.restartButton);
		Button("Menu", pausePanel, tap.HomeButton);
		Button("Music", pausePanel, () => gamePlay.SendMessage("musicToggleFunction"));
		Button("Retry", gameOver, tap.RetryButtonFunction);
		Button("Play", gameOver, () => gamePlay.SendMessage("playButtonFunction"));
		Button("Home", levelComplete, tap.HomeButton);
		GameObject next = Button("Next", levelComplete, tap.NextButton).gameObject;

		// LevelController lives on the main camera, so it moves with the lion.
		LevelController level = mainCamera.AddComponent<LevelController>();
		level.Controls = controls;
		level.HowlButton = panelHowl;
		level.HomePause = homePause;
		level.LevelComplete = levelComplete;
		level.nextbutton = next;
		level.scorePanel = panelScore;
		level.scoreTime = panelTime;

		TimerScores timer = panelScore.AddComponent<TimerScores>();
		timer.gameOverPanel = gameOver;
		timer.timerPanel = panelTime;
		timer.howlPanel = panelHowl;
		timer.controls = controls;
		timer.myLabel = Make("TimeLabel", panelTime).AddComponent<UILabel>();
		timer.scoreLabel = Make("ScoreLabel", panelScore).AddComponent<UILabel>();
		// Timer start value: 120.
		timer.myTimer = 120;

		// Ad objects outlive a level load in the game, so GamePlayTapBehaviour.DeleteAll removes them first.
		GameObject ads = Make("UnityAds");
		ads.tag = "doDestroy";
		ads.AddComponent<UnityAdsController>();

		GameObject blood = Make("redBlood");
		Engine.objects.Remove(blood); // a prefab: not in the scene until instantiated

		AnimalHit hit = lion.AddComponent<AnimalHit>();
		hit.attackSequence = Sound("attackSequence");
		hit.VideoCam = video;
		hit.MainCam = main;
		hit.redBlood = blood;
		hit.TargetBlood = Make("TargetBlood", lion, 0, 1, 2);
		hit.Player = lion;
		hit.scoreTime = panelScore;
		hit.controls = controls;

		Texture arrow = new Texture { name = "targetArrow" };
		// The local function shares lion, arrow, main and controls across all five prey.
		GameObject Prey(string name, string tag, float x, float z, string death)
		{
			GameObject prey = Make(name, null, x, 0, z);
			prey.tag = tag;
			Body(prey.AddComponent<CapsuleCollider>());
			AnimationClip idle = Clip("idle", 1, WrapMode.Loop), run = Clip("run", 1, WrapMode.Loop);
			// Each prey gets its own idle and run clips, and a death clip of length 2 under the
			// name given. Each starts idle.
			Animate(prey, idle, run, Clip(death, 2)).Play("idle");
			PlayOnAwake(prey);
			// The source is playing but disabled, so isPlaying reads false until it is enabled.
			prey.audio.enabled = false;
			VicinityCheck vicinity = prey.AddComponent<VicinityCheck>();
			vicinity.player = lion;
			vicinity.IdleAnimation = idle;
			vicinity.RunningAnimation = run;
			// Out 20 units, away from the predator's start, and back.
			vicinity.pathGameObj = Path(name + "Path", prey.transform.position, prey.transform.position + prey.transform.position.normalized * 20, prey.transform.position);
			AnimalPointer pointer = prey.AddComponent<AnimalPointer>();
			pointer.targetArrow = arrow;
			pointer.cam = main;
			pointer.camObject = controls;
			prey.AddComponent<GravityScript>();
			Hidden("khoon", prey);
			return prey;
		}
		// Zebra2 shares the Zebra tag, and only this first zebra is the arrowTest target.
		GameObject zebra = Prey("Zebra", "Zebra", 0, 40, "death");
		Prey("Hippo", "Hippo", 0, 110, "death");
		Prey("Stag", "Stag", 60, 0, "Dead Stag");
		Prey("Bear", "Bear", -60, 0, "Dead_Bear");
		Prey("Zebra2", "Zebra", 0, -60, "death");

		GameObject herd = Make("Herd");
		// The herd also carries the Stag tag.
		herd.tag = "Stag";
		Animate(herd, Clip("Running Stag", 1, WrapMode.Loop));
		AnimalRunning running = herd.AddComponent<AnimalRunning>();
		running.AnimalAnim = herd.transform;
		// A 300-unit square around the origin, closed by repeating its first corner.
		running.path = Path("HerdPath", new Vector3(-150, 0, 150), new Vector3(150, 0, 150), new Vector3(150, 0, -150), new Vector3(-150, 0, -150), new Vector3(-150, 0, 150)).GetComponent<iTweenPath>();

		arrowTest arrowTest = Make("arrowTest").AddComponent<arrowTest>();
		arrowTest.goTarget = zebra.transform;
		arrowTest.targetArrow = arrow;
	}

	static void Body(Collider collider)
	{
		collider.center = new Vector3(0, 1, 0);
		collider.size = new Vector3(2, 2, 3);
	}

	static GameObject Path(string name, params Vector3[] nodes)
	{
		GameObject go = Make(name);
		// The nodes are appended to the path's list in the order given.
		go.AddComponent<iTweenPath>().nodes.AddRange(nodes);
		return go;
	}
}
