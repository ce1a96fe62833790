/*
 * Register maps each scene name to a builder. Each builder creates the scene's objects through
 * small helpers, each making one named GameObject with one component, and wires component fields
 * and button or slider callbacks to the game's scripts. Preload and loading hold only loader
 * components, and menu adds the sound player and the menu screen. Game builds the hero, the HUD
 * and end panels, the tutorial zones and the inactive track pieces handed to the object pool by
 * slot. Object names matter, because the host's commands find buttons and sliders by name among
 * active objects.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the four scenes as their scene files would hold them, with placeholders for all art.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Set from the --desktop argument before Register and read only in Game, where the hero's
	/// test2 gets Mobile as its opposite.
	/// </summary>
	public static bool Desktop;

	/// <summary>
	/// Must run before SceneManager.Start, as Main does, so that "preload" and the later scene
	/// names are known when they are loaded.
	/// </summary>
	public static void Register()
	{
		SceneManager.AddScene("preload", Preload);
		SceneManager.AddScene("loading", Loading);
		SceneManager.AddScene("menu", Menu);
		SceneManager.AddScene("game", Game);
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent; with no
	/// parent they are world coordinates.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static T Add<T>(string name, Transform parent = null) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	static Text Label(string name, string text, Transform parent = null)
	{
		var label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// Filled images are the ones Engine.Print reports with a fill amount, so progress and energy
	/// bars pass filled = true.
	/// </summary>
	static Image Picture(string name, Transform parent = null, bool filled = false)
	{
		var image = Add<Image>(name, parent);
		image.type = filled ? Image.Type.Filled : Image.Type.Simple;
		return image;
	}

	/// <summary>
	/// Panels are images so that Print lists them while their Graphic is enabled; active false
	/// builds one hidden, as for the no-network panels.
	/// </summary>
	static GameObject Panel(string name, Transform parent = null, bool active = true)
	{
		var panel = Picture(name, parent).gameObject;
		panel.SetActive(active);
		return panel;
	}

	/// <summary>
	/// Returns the GameObject rather than the Button so results can fill GameObject fields such as
	/// forHide and noadsButton.
	/// </summary>
	static GameObject Button(string name, Action click, Transform parent = null)
	{
		var button = Add<Button>(name, parent);
		button.onClick = click;
		return button.gameObject;
	}

	/// <summary>
	/// Any of the three callbacks may be null; the menu sliders pass null for down, and the host's
	/// hold command then invokes nothing.
	/// </summary>
	static Slider Slider(string name, Action changed, Action down, Action up, Transform parent)
	{
		var slider = Add<Slider>(name, parent);
		slider.onValueChanged = changed;
		slider.onDown = down;
		slider.onUp = up;
		return slider;
	}

	/// <summary>
	/// Against a collider on an object with a Rigidbody, a trigger box makes StepPhysics send
	/// OnTriggerEnter to both objects, and a solid one OnCollisionEnter.
	/// </summary>
	static void Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
	{
		var box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
	}

	static AudioClip[] Clips(params string[] names)
	{
		return Array.ConvertAll(names, n => new AudioClip(n));
	}

	/// <summary>
	/// The MainCamera tag is what lets Camera.main, which Print uses for fov and renderer
	/// positions, find this camera.
	/// </summary>
	static Camera MainCamera(Transform parent = null, float y = 0, float z = 0)
	{
		var cam = Make("Camera", parent, 0, y, z);
		cam.tag = "MainCamera";
		return cam.AddComponent<Camera>();
	}

	static void Preload()
	{
		var loader = Add<LoadScenes>("LoadScenes");
		loader.sceneAssetBundle = AssetsSettings.AssetName;
		loader.sceneName = AssetsSettings.NameScene;
		// Fill starts at 0, so the bar shows empty until the loader reports progress.
		loader.ProgressSlider = Picture("ProgressBar", null, true);
		loader.ProgressSlider.fillAmount = 0;
		loader.ProgressText = Label("ProgressText", "");
		loader.mainText = Label("Title", "");
		loader.mainTextLabel = "ENDLESS RUNNER";
		loader.normalLoad = Make("NormalLoad");
	}

	static void Loading()
	{
		var loader = Add<CustomeLoader>("Loader");
		loader.Scene = "menu";
		loader.time = 1;
		Picture("White").gameObject.AddComponent<FadeWhite>();
	}

	static void Menu()
	{
		MainCamera();
		var sounds = Add<CustomeSoundPlayer>("SoundPlayer");
		sounds.MenuMusic = new AudioClip("MenuMusic");
		sounds.GameMusic = Clips("GameMusic1", "GameMusic2");
		sounds.Click = new AudioClip("Click");
		sounds.PlayClick = new AudioClip("PlayClick");
		sounds.Fail = Clips("Fail1", "Fail2");
		sounds.Success = Clips("Success1", "Success2");
		sounds.Dislike = Clips("Dislike");
		sounds.Like = Clips("Like1", "Like2");
		sounds.Keep = Clips("GetReady");
		sounds.Step = Clips("Step");
		sounds.Trick = Clips("Trick1", "Trick2", "Trick3", "Trick4", "Trick5", "Trick6");
		sounds.SlowOn = new AudioClip("SlowOn");
		sounds.SlowOff = new AudioClip("SlowOff");
		sounds.BlowBlock = new AudioClip("BlowBlock");
		sounds.ChangeColor = new AudioClip("ChangeColor");
		sounds.Win = new AudioClip("Win");
		sounds.WinRecord = new AudioClip("WinRecord");
		sounds.BuyInapp = new AudioClip("BuyInapp");

		// NoNetPanel is built hidden while SettingsPanel is built shown; the menu component
		// receives both through these fields.
		var m = Add<menu>("Menu");
		m.anima = Add<Animator>("MenuHero");
		m.scoreText = Label("Score", "");
		m.configVersion = Label("ConfigVersion", "");
		m.NoNetPanel = Panel("NoNetPanel", null, false);
		Button("NoNetClose", m.CloseNoNetPanel, m.NoNetPanel.transform);
		m.SettingsPanel = Panel("SettingsPanel");
		var settings = m.SettingsPanel.transform;
		m.SoundSlider = Slider("SoundSlider", m.GlobalSoundVolumeChanged, null, m.HoldUpHandleSound, settings);
		m.MusicSlider = Slider("MusicSlider", m.GlobalMusicVolumeChanged, null, m.HoldUpHandleMusic, settings);
		Button("SoundSwitch", m.SoundSwitchButton, settings);
		Button("MusicSwitch", m.MusicSwitchButton, settings);
		m.SoundOff = Panel("SoundOff", settings);
		m.MusicOff = Panel("MusicOff", settings);
		Button("CloseSettings", m.CloseSettingsPanel, settings);
		m.forHide = new[] { Button("Play", m.Play), Button("Settings", m.ShowSettingsPanel) };
		m.noadsButton = Button("NoAds", m.BuyNoAds);
		Panel("Banner").AddComponent<CheckBought>();
		var confetti = Picture("Confetti").gameObject;
		var fall = confetti.AddComponent<MoveBackground>();
		fall.konfeti = true;
		fall.speedY = 0.05f;
		fall.reposY = -10;
		confetti.AddComponent<CorrectScale>();
	}

	/// <summary>
	/// Builds an inactive prefab root with the given Length. With needAction -1 the piece is empty;
	/// with 0 or 1 it gets a tappable block and an obstacle, both at local z 6. The block's trigger
	/// has centre -0.75 and depth 2.5 around z 6, so it spans z 4 to 6.5 of the root. The
	/// obstacle's solid box spans 5.75 to 6.25, so the hero meets the block trigger 1.75 units
	/// before the obstacle.
	/// </summary>
	static GameObject Piece(string name, float length, int needAction = -1)
	{
		var root = Make(name);
		var preferences = root.AddComponent<BlockPreferences>();
		preferences.Length = length;
		if (needAction >= 0)
		{
			var block = Make("Block", root.transform, 0, 0, 6);
			block.tag = "ClickableBlock";
			var change = block.AddComponent<BlockChange>();
			change.NeedAction = needAction;
			change.Length = length;
			block.AddComponent<Renderer>();
			Box(block, new Vector3(0, 0.25f, -0.75f), new Vector3(2, 1.5f, 2.5f), true);
			var tween = block.AddComponent<TweenPosition>();
			tween.from = new Vector3(0, 0.3f, 6);
			tween.to = new Vector3(0, 0, 6);
			// The block is built at y 0, its to position. Each time the tween is enabled it snaps
			// the block to y 0.3 and moves it back down over the tween's duration.
			tween.enabled = false;
			preferences.blockChange = change;
			// needAction 1 gives a 0.5-high obstacle at y -0.25, spanning -0.5 to 0. Any other
			// value gives a 1.4-high one at y 0.8, spanning 0.1 to 1.5.
			var obstacle = Make("Obstacle", root.transform, 0, needAction == 1 ? -0.25f : 0.8f, 6);
			obstacle.tag = "Block";
			obstacle.AddComponent<Obstacle>().NeedAction = needAction;
			Box(obstacle, Vector3.zero, new Vector3(2, needAction == 1 ? 0.5f : 1.4f, 0.5f), false);
		}
		// While inactive, the piece is skipped by Engine.Components, so its colliders and scripts
		// stay idle; ObjectPool.Spawn activates each copy it hands out.
		root.SetActive(false);
		return root;
	}

	/// <summary>
	/// A unit trigger cube at height 0.5 and the given z. All zones share one help Text, so each
	/// writes into the same label.
	/// </summary>
	static TutorialScript Zone(string name, float z, Text help)
	{
		var zone = Make(name, null, 0, 0.5f, z);
		Box(zone, Vector3.zero, Vector3.one, true);
		var tutorial = zone.AddComponent<TutorialScript>();
		tutorial.TextArea = help;
		tutorial.helpTextColor = Color.white;
		return tutorial;
	}

	static void Game()
	{
		// The hero is the only object in these scenes given a Rigidbody, and StepPhysics starts
		// tests only from colliders on such objects, so every trigger or collision message
		// involves the hero.
		var hero = Make("Hero", null, 0, 0.5f, -40);
		hero.tag = "Player";
		hero.AddComponent<Rigidbody>();
		Box(hero, Vector3.zero, new Vector3(0.5f, 1, 0.5f), false);
		var animator = hero.AddComponent<Animator>();
		animator.AddClip("Jump", 1.2f, 1.2f, "SoundJump");
		animator.AddClip("Slide", 1.2f, -0.6f, "SoundSlide1");
		hero.AddComponent<HeroCollider>();
		hero.AddComponent<GenerateCity>();
		var t = hero.AddComponent<test2>();
		t.Mobile = !Desktop;
		t.colorJump = new Color(0.2f, 0.8f, 0.2f);
		t.colorSlide = new Color(0.2f, 0.4f, 1);
		t.bufferActionDistance = 1;
		t.DeathFOV = 80;
		// The camera is a child placed 2.5 up and 4 back in z, so it moves with the hero.
		t.cameramain = MainCamera(hero.transform, 2.5f, -4);
		t.mesh = Add<SkinnedMeshRenderer>("HeroMesh", hero.transform);
		t.marker = Make("Marker").transform;

		var bc = Add<ButtonController>("ButtonController");
		bc.MainUI = Panel("MainUI");
		var main = bc.MainUI.transform;
		// The host's tap command presses the object named TapButton, so this name has to stay.
		Button("TapButton", t.ToBlockButton, main);
		Button("Pause", bc.PauseButton, main);
		// The host's hold and release commands call onDown and onUp, which here switch test2's
		// time buttons on and off.
		var slow = Add<Button>("SlowButton", main);
		slow.onDown = t.ButtonTimeOn;
		slow.onUp = t.ButtonTimeOff;
		t.Distance_Label = Label("Distance", "", main);
		// One Text serves both test2 and ButtonController, so both write into the same label.
		t.HeartCount_Label = bc.HeartText = Label("Hearts", "", main);
		t.FillTimeEnergy = Picture("TimeEnergy", main, true);
		t.leftButton = Picture("LeftButton", main);
		// The flash is red at alpha 0.6; Print lists any image colour other than white.
		t.red = Picture("RedFlash");
		t.red.color = new Color(1, 0, 0, 0.6f);

		bc.PauseUI = Panel("PauseUI");
		var pause = bc.PauseUI.transform;
		bc.PauseDistanceText = Label("PauseDistance", "", pause);
		Button("Back", bc.BackButton, pause);
		Button("Restart", bc.RestartButton, pause);
		Button("Menu", bc.MenuButton, pause);
		Button("Restore", t.Restore, pause);
		bc.SoundSlider = Slider("SoundSlider", bc.GlobalSoundVolumeChanged, bc.HoldDownHandleSound, bc.HoldUpHandleSound, pause);
		bc.MusicSlider = Slider("MusicSlider", bc.GlobalMusicVolumeChanged, bc.HoldDownHandleMusic, bc.HoldUpHandleMusic, pause);
		Button("SoundSwitch", bc.SoundSwitchButton, pause);
		Button("MusicSwitch", bc.MusicSwitchButton, pause);
		bc.SoundOff = Panel("SoundOff", pause);
		bc.MusicOff = Panel("MusicOff", pause);

		bc.LoseUI = Panel("LoseUI");
		bc.LoseDistanceText = Label("LoseDistance", "", bc.LoseUI.transform);
		bc.WinUI = Panel("WinUI");
		bc.WinDistanceText = Label("WinDistance", "", bc.WinUI.transform);
		// Both end panels get Restart and Menu buttons with the same names as the pause panel's.
		// The host's press command searches active objects by name, so which copy it reaches
		// depends on which panels are active.
		foreach (var end in new[] { bc.LoseUI.transform, bc.WinUI.transform })
		{
			Button("Restart", bc.RestartButton, end);
			Button("Menu", bc.MenuButton, end);
		}
		bc.ContinueUI = Panel("ContinueUI");
		bc.ContinueDistanceText = Label("ContinueDistance", "", bc.ContinueUI.transform);
		Button("Video", t.ShowRewardVideo, bc.ContinueUI.transform);
		Button("NoThanks", bc.Lose, bc.ContinueUI.transform);

		t.NoNetPanel = Panel("NoNetPanel", null, false);
		Button("NoNetClose", t.CloseNoNetPanel, t.NoNetPanel.transform);
		t.BuyInappPanel = Panel("InappPanel");
		t.noadsButton = Button("InappBuy", t.BuyNoAds, t.BuyInappPanel.transform);
		Button("InappNo", t.CloseInappPanelNegative, t.BuyInappPanel.transform);
		t.SuccessInappPanel = Panel("InappSuccess", t.BuyInappPanel.transform, false);
		Button("InappYes", t.CloseInappPanelPositive, t.SuccessInappPanel.transform);
		Panel("Banner").AddComponent<CheckBought>();

		var help = Label("HelpText", "");
		var intro = Zone("TutorialIn", -36, help);
		intro.IN = true;
		intro.helpText = "Tap the block to switch between jump and slide";
		var hand = Picture("Hand").gameObject.AddComponent<HandControl>();
		hand.gameObject.SetActive(false);
		// Built with needAction 1 and activated in place at z -30, so it belongs to the scene
		// rather than the pool. Its block sits at z -24, and the block's trigger spans -26 to
		// -23.5.
		var tutorialBlock = Piece("TutorialBlock", 8, 1);
		tutorialBlock.SetActive(true);
		tutorialBlock.transform.position = new Vector3(0, 0.5f, -30);
		// The hand zone at -29 lies before that trigger and the out zone at -20 after it; Block is
		// the transform of the tutorial block's BlockChange child.
		var handZone = Zone("TutorialHand", -29, help);
		handZone.HandOn = true;
		handZone.Hand = hand;
		handZone.Next = hand.gameObject;
		handZone.Block = tutorialBlock.GetComponent<BlockPreferences>().blockChange.transform;
		Zone("TutorialOut", -20, help).OUT = true;
		var finish = Zone("TutorialFinish", -3, help);
		finish.FinishTutor = true;
		finish.OUT = true;
		// A 10 by 10 trigger at z 5000, far beyond the hero's start at -40.
		var exit = Make("Exit", null, 0, 0.5f, 5000);
		Box(exit, Vector3.zero, new Vector3(10, 10, 1), true);
		exit.AddComponent<exitcollider>();

		var generator = Add<GenerateBlocks>("GenerateBlocks");
		generator.PlayerGenZ = -60;
		var pool = Add<ObjectPool>("ObjectPool");
		// The array starts with null entries, so each slot gets its own StartupPool before a
		// prefab is set. Slots 0 to 2 hold empty pieces of length 6, 8 and 4, and slot 4 holds the
		// city. Slots 5 to 7 hold jump blocks and slots 10 to 12 slide blocks; for example, i = 1
		// fills slots 6 and 11.
		pool.startupPools = new ObjectPool.StartupPool[13];
		for (int i = 0; i < pool.startupPools.Length; i++)
			pool.startupPools[i] = new ObjectPool.StartupPool();
		pool.startupPools[0].prefab = Piece("Empty", 6);
		pool.startupPools[1].prefab = Piece("EmptyLong", 8);
		pool.startupPools[2].prefab = Piece("EmptyShort", 4);
		var city = Make("City");
		city.AddComponent<DestroyCity>();
		// Deactivated like the pieces, so only spawned copies run.
		city.SetActive(false);
		pool.startupPools[4].prefab = city;
		for (int i = 0; i < 3; i++)
		{
			pool.startupPools[5 + i].prefab = Piece("JumpBlock" + i, 8, 1);
			pool.startupPools[10 + i].prefab = Piece("SlideBlock" + i, 8, 0);
		}

		// Each colour array holds three entries, matching MaxColors 3; fogColor keeps three
		// all-zero colours.
		var levels = Add<LevelChanger>("LevelChanger");
		levels.MaxColors = 3;
		levels.koef = 1;
		levels.sky = Picture("Sky");
		levels.sky2 = Picture("Sky2");
		levels.city = Picture("CitySilhouette");
		levels.city2 = Picture("CitySilhouette2");
		levels.cityBlocks = new Material();
		levels.skyColor = new[] { new Color(0.5f, 0.7f, 1), new Color(1, 0.6f, 0.4f), new Color(0.2f, 0.2f, 0.4f) };
		levels.cityColor = new[] { new Color(0.6f, 0.6f, 0.7f), new Color(0.8f, 0.5f, 0.4f), new Color(0.3f, 0.3f, 0.5f) };
		levels.matColor = new[] { Color.white, new Color(0.9f, 0.7f, 0.6f), new Color(0.5f, 0.5f, 0.7f) };
		levels.fogColor = new Color[3];
		var fog = Add<LerpFog>("Fog");
		fog.from = 30;
		fog.to = 60;
		fog.koef = 0.5f;
		var scroll = levels.sky.gameObject.AddComponent<MoveBackground>();
		scroll.speed = 1;
		scroll.reposX = -20;
	}
}
