// The engine's part that a Unity project gets from its scene files: the Menu, level_0 … level_29
// and Simulation, each made in code from the game's scripts with the fields they read wired.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Names that are not known give false, and Engine.Load then prints "no scene". "level_7"
	/// builds a level, while "level_30" or "level_x" does not. Every level number builds the same
	/// objects, because Level is not given n.
	/// </summary>
	public static bool Build(string name)
	{
		if (name == "Menu") Menu();
		else if (name == "Simulation") Simulation();
		else if (name.StartsWith("level_") && int.TryParse(name.Substring(6), out int n) && n >= 0 && n < 30) Level();
		else return false;
		return true;
	}

	/// <summary>
	/// The GameObject constructor already registers the object with Engine. An object made inactive
	/// here gets no Awake from Load's Wake; it gets one only when SetActive(true) wakes it.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		// A null parent makes a root object. A child counts as active only while its parent is
		// active, so children of an inactive panel cannot be found by name.
		g.transform.parent = parent?.transform;
		if (!active) g.SetActive(false);
		return g;
	}

	static Button MakeButton(string name, Action click, GameObject parent = null)
	{
		var b = Make(name, parent).AddComponent<Button>();
		// A click command invokes this delegate during the next frame.
		b.onClick = click;
		return b;
	}

	static Slider MakeSlider(string name, float value = 0, GameObject parent = null)
	{
		var s = Make(name, parent).AddComponent<Slider>();
		s.value = value;
		return s;
	}

	/// <summary>
	/// These sprites carry only a name, which show prints as "image NAME".
	/// </summary>
	static Sprite[] Sprites(params string[] names) => Array.ConvertAll(names, n => new Sprite { name = n });

	static void Menu()
	{
		var menu = Make("Menu");
		menu.AddComponent<AudioSource>();
		// The menu buttons below are bound to this instance's methods.
		var control = menu.AddComponent<menuControl>();
		menu.AddComponent<playSound>().soundPlay = menu;
		var sound = menu.AddComponent<gameSound>();
		MakeButton("Rate", control.rateButton);
		MakeButton("More Games", control.moreGameButton);
		MakeButton("Simulation", control.simulationGame);
		MakeButton("Quit", control.quitGame);
		// The Image sits on the Sound button's own object, so show reports the button and its
		// sprite on one line.
		sound.soundButtonImage = MakeButton("Sound", sound.SoundChange).gameObject.AddComponent<Image>();
		// Index 0 is named "sound on" and index 1 "sound off".
		sound.img = Sprites("sound on", "sound off");

		var levels = Make("Level Select").AddComponent<LevelStarControl>();
		levels.levelButton = new Button[30];
		levels.Stars = new Image[30];
		for (int i = 0; i < 30; i++)
		{
			// The copy gives each lambda its own level number. Capturing i directly would make
			// every button see the loop variable's final value, 30.
			int level = i;
			levels.levelButton[i] = MakeButton("Level " + i, () => levels.levelButtonClick(level));
			levels.Stars[i] = levels.levelButton[i].gameObject.AddComponent<Image>();
		}
		// Each sprite's index matches the star count in its name, 0 to 3.
		levels.starsSprite = Sprites("0 stars", "1 star", "2 stars", "3 stars");
		Make("Admob").AddComponent<AdmobControl>();
	}

	// The helicopter, its controls (all under helicopterMove), the camera and the exit prompt.
	static (PlayerControls player, GameObject controls, GameObject camera, SmoothFollow follow) Flight()
	{
		// The helicopter starts 20 units above the ground at y = 0. With drag 6, each physics step
		// multiplies its velocity by 1 - 6 × 0.02 = 0.88, and forces are divided by the mass of
		// 50.
		var heli = Make("helicopter");
		heli.transform.position = new Vector3(0, 20, 0);
		var body = heli.AddComponent<Rigidbody>();
		body.mass = 50;
		body.drag = 6;
		heli.AddComponent<AudioSource>();
		// helicopterMove is a root object of its own. The joystick, sliders, Exit button and (in
		// levels) Pause button are its children, so deactivating it hides them all.
		var move = Make("helicopterMove");
		var mobile = move.AddComponent<helicopterMobileControl>();
		mobile.MovementJoystick = Make("Joystick", move).AddComponent<CNAbstractController>();
		mobile._sliderSpeed = MakeSlider("Speed", 0, move);
		mobile._sliderV2 = MakeSlider("Altitude", 0.5f, move);
		// The slide and release commands look for this component on a slider, so only Altitude
		// gets change(true) or change(false).
		mobile._sliderV2.gameObject.AddComponent<scroolBarControl>().motorSlider = mobile._sliderV2;
		var player = heli.AddComponent<PlayerControls>();
		player.kontrolObj = move;
		var rotors = heli.AddComponent<rotorControl>();
		rotors.onPervane = Make("main rotor", heli);
		rotors.arkaPervane = Make("tail rotor", heli);

		var camera = Make("camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		var follow = camera.AddComponent<SmoothFollow>();
		follow.target = heli.transform;

		// The button is made first because the exitGame component has to be added to the button's
		// own object. Its click is set only afterwards.
		var exitButton = MakeButton("Exit", null, move);
		var exit = exitButton.gameObject.AddComponent<exitGame>();
		exitButton.onClick = () => exit.exitButton(true);
		exit.exitGameObj = new[] { move };
		// The prompt starts inactive, so its Stay button can only be clicked after the prompt is
		// activated.
		exit.exitObj = Make("Exit Prompt", null, false);
		exit._controls = player;
		MakeButton("Stay", () => exit.exitButton(false), exit.exitObj);
		return (player, move, camera, follow);
	}

	static void Simulation()
	{
		Flight();
		Make("StartApp").AddComponent<simulationStartApp>();
	}

	static void Level()
	{
		var flight = Flight();
		var suspect = Make("suspect");
		// The "AI" tag lets FindWithTag find the suspect. It starts on the ground, 200 units ahead
		// along z.
		suspect.tag = "AI";
		suspect.transform.position = new Vector3(0, 0, 200);
		// The police car and siren start inactive, so they get no Awake until something activates
		// them.
		var policeCar = Make("police car", null, false);
		policeCar.AddComponent<Animator>();
		var siren = Make("siren", null, false);
		siren.AddComponent<Animation>();
		siren.AddComponent<Siren>()._light = new[] { Make("light 1", siren), Make("light 2", siren), Make("light 3", siren) };
		var arrow = Make("arrow");
		arrow.AddComponent<ArrowNavigator>();
		var radio = Make("police radio");
		radio.AddComponent<AudioSource>();
		radio.AddComponent<policeRadio>();

		// All four level controllers share the "game" object, which is where
		// Get<FinishPageActive>("game") finds one of them.
		var control = Make("game");
		var game = control.AddComponent<game>();
		game.timeTxt = Make("Time").AddComponent<Text>();
		game.gameComplateSlider = MakeSlider("Hold");
		var murder = control.AddComponent<HelicopterMurder>();
		murder.murderSlider = MakeSlider("Suspect Gauge");
		murder.helicopterSlider = MakeSlider("Helicopter Gauge");
		murder._height = MakeSlider("Height");
		murder.helicopterTransform = flight.player.transform;
		murder.murderTransform = suspect.transform;
		murder.policeCar = policeCar;
		murder.smt = flight.follow;
		murder.sirenObj = siren;
		// Only the name matters here: DrawTexture records "texture lock-on" for show.
		murder._locktexture = new Texture2D { name = "lock-on" };
		murder._camera = flight.camera;
		murder.sire1 = new AudioClip { name = "siren" };
		murder.targetArrow = arrow;
		murder.MyFont = new Font();

		var finish = control.AddComponent<FinishPageActive>();
		var pause = control.AddComponent<PauseGame>();
		// Both fields receive the same one-element array, which holds helicopterMove; the player
		// is shared in the same way.
		finish.controlPanel = pause.kontrolObj = new[] { flight.controls };
		finish._controls = pause.conrols = flight.player;
		finish.finishPanel = Make("Finish Panel", null, false);
		// The stars start inactive inside a panel that is itself inactive.
		finish._star = new[] { Make("Star 1", finish.finishPanel, false), Make("Star 2", finish.finishPanel, false), Make("Star 3", finish.finishPanel, false) };
		finish.finishPanel.AddComponent<showStars>().Stars = finish._star;
		MakeButton("Next", finish.nextLevel, finish.finishPanel);
		finish.finishObject = Make("Finish", null, false);
		finish.gameOverPanel = Make("Game Over Panel", null, false);
		// These buttons have names distinct from the pause panel's Restart and Main Menu, so a
		// click command reaches the intended one even when both panels are active.
		MakeButton("Retry", pause.isRestart, finish.gameOverPanel);
		MakeButton("Menu", pause.isMain, finish.gameOverPanel);

		// As a child of helicopterMove, the Pause button disappears whenever the controls are
		// deactivated.
		MakeButton("Pause", pause.PauseGameButton, flight.controls);
		pause.pauseObj = Make("Pause Panel", null, false);
		MakeButton("Resume", pause.isResume, pause.pauseObj);
		MakeButton("Restart", pause.isRestart, pause.pauseObj);
		MakeButton("Main Menu", pause.isMain, pause.pauseObj);
	}
}
