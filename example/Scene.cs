// The console host's scene: it builds in code what Unity would load from the game's scene file, with
// blank placeholders for all art, wires the scripts' fields as the inspector would, plays a command
// the way a tap or touch would reach the game, and tells what the screen shows.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Panels are addressed by index in this order: Build and Screen use 0 for the HUD, 1 level
	/// complete, 3 transition, 5 level select and 6 character shop. The tests also use 2 main menu,
	/// 4 info, 7 game over and 8 pause.
	/// </summary>
	static readonly string[] PanelNames = { "game HUD", "level complete", "main menu", "transition", "info", "level select", "character shop", "game over", "pause" };
	/// <summary>
	/// AudioSources keeps this order, and the printed sound lines use these names. The tests read
	/// index 0 as the menu music and 6 as the level music.
	/// </summary>
	static readonly string[] SoundNames = { "menu music", "kick", "bomb", "star", "arrow", "hole", "level music" };

	/// <summary>
	/// Builds the scene and starts it: the scripts woke as they were added, and the first step starts them.
	/// </summary>
	public static void Load()
	{
		// Dropping the old objects and coroutines first lets Load run again, as every test does;
		// otherwise triggers, Camera.main and the per-step scripts would still see the last scene.
		Engine.Clear();
		Build();
		// Each script's Awake already ran inside AddComponent, before Build wired its fields. This
		// first step runs each Start in the order the objects were made, so Start sees the wiring
		// and Awake does not.
		Engine.Step();
	}

	/// <summary>
	/// The offset is added to the parent's world position without being turned by the parent's
	/// rotation, and setting the parent first keeps that world position; Target aim, for example,
	/// lands at Ball follow + (0, 0, 100).
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject item = new GameObject(name);
		item.transform.parent = parent?.transform;
		item.transform.position = (parent == null ? Vector3.zero : parent.transform.position) + new Vector3(x, y, z);
		return item;
	}

	static T Add<T>(string name, GameObject parent, float x = 0, float y = 0, float z = 0) where T : Component, new()
	{
		return Make(name, parent, x, y, z).AddComponent<T>();
	}

	// A course object with its trigger collider, at (x, 0, z) on the course.
	static T Place<T>(string name, GameObject course, float x, float z, float radius) where T : Component, new()
	{
		T item = Add<T>(name, course, x, 0, z);
		Collider trigger = item.gameObject.AddComponent<Collider>();
		trigger.isTrigger = true;
		trigger.radius = radius;
		return item;
	}

	static UISprite[] Sprites(string name, GameObject panel)
	{
		return Enumerable.Range(0, 20).Select(level => Add<UISprite>(name + " " + level, panel)).ToArray();
	}

	static TweenScale Star(string name, GameObject panel)
	{
		TweenScale tween = Add<TweenScale>(name, panel);
		// A star starts unlit at scale zero; Screen and the tests count it lit once scale x is
		// above zero, which PlayForward reaches at (1, 1, 1).
		tween.transform.localScale = Vector3.zero;
		return tween;
	}

	static PlayerCustomization Player(GameObject owner, Material[][] looks)
	{
		PlayerCustomization player = owner.AddComponent<PlayerCustomization>();
		// Three characters, ids 0 to 2, all active when made; Shown reports the first active one,
		// so Character 0 shows until the scripts hide some.
		player.PersonagemObject = Enumerable.Range(0, 3).Select(id => Make("Character " + id, owner)).ToArray();
		player.CorpoMaterial = looks[0];
		player.UniformeMaterial = looks[1];
		player.ChuteiraMaterial = looks[2];
		player.CorpoObject = Add<Renderer>("Body", owner).gameObject;
		player.UniformeObject = Add<Renderer>("Uniform", owner).gameObject;
		player.ChuteiraObject = Add<Renderer>("Boots", owner).gameObject;
		return player;
	}

	static void Build()
	{
		SceneManager scene = Add<SceneManager>("SceneManager", null);
		GameManager game = Add<GameManager>("GameManager", null);
		GUIManager gui = Add<GUIManager>("GUIManager", null);
		AudioManager audio = Add<AudioManager>("AudioManager", null);
		Add<AdManager>("AdManager", null);
		Add<Camera>("Main Camera", null, 0, 3, -6);
		audio.AudioSources = SoundNames.Select(name => Add<AudioSource>(name, audio.gameObject)).ToArray();

		// 20 courses of one layout, 30 apart: straight ahead three stars, the hole and a stop pad
		// behind it; a bomb 45 degrees to the right, an arrow 45 degrees to the left that sends the
		// ball on to the hole.
		game.shootForce = 1000;
		// Shots per level cycle 3, 4, 5: level 0 gets 3 + 0 = 3, level 1 gets 4, level 2 gets 5
		// and level 3 gets 3 again.
		game.LevelShootChances = new int[20];
		scene.LevelObjects = new GameObject[20];
		scene.BallInitialPositionObjects = new GameObject[20];
		// A blank, inactive template; Instantiate copies only its position and rotation into a
		// new, active object.
		GameObject particle = Make("Particle", null);
		particle.SetActive(false);
		for (int level = 0; level < 20; level++)
		{
			// Course n sits at x = 30n (course 3 at x = 90), and its ball start is at that origin,
			// so the offsets below are the same on every course.
			GameObject course = Make("Course " + level, null, 30 * level);
			scene.LevelObjects[level] = course;
			scene.BallInitialPositionObjects[level] = Make("Ball start", course);
			game.LevelShootChances[level] = 3 + level % 3;
			for (int star = 1; star <= 3; star++)
			{
				// Stars at z = 4, 8 and 12 on the straight line to the hole at z = 16; the ball,
				// of radius 0.25, meets one when its path passes within 0.75 of its centre.
				Place<CollectObject>("Star " + star, course, 0, 4 * star, 0.5f).ParticlePrefab = particle;
			}
			// At (5, 0, 5), about 7.07 from the ball start at a yaw of 45 degrees; radius 1 plus
			// the ball's 0.25 gives a reach of 1.25.
			Place<BombObject>("Bomb", course, 5, 5, 1).ParticlePrefab = particle;
			ArrowObject arrow = Place<ArrowObject>("Arrow", course, -5, 5, 0.5f);
			arrow.ParticlePrefab = particle;
			arrow.arrowForce = 800;
			arrow.TargetTransform = Make("Arrow target", course, 0, 0, 16).transform;
			Place<EndLevelObject>("Hole", course, 0, 16, 0.5f);
			Place<StopBallObject>("Stop pad", course, 0, 17.5f, 0.5f);
		}

		scene.BallObject = Make("Ball", null);
		// Drag 1 keeps 1 - 1 x 0.02 = 0.98 of the velocity each step, and the body stops once its
		// speed falls below 0.1.
		scene.BallObject.AddComponent<Rigidbody>().drag = 1;
		scene.BallObject.AddComponent<Collider>().radius = 0.25f;
		scene.BallFollowObject = Make("Ball follow", null);
		// These are children of Ball follow, so turning it swings the aim point 100 ahead, the
		// sight 2 ahead, the kicker 1 behind and the camera mount 3 up and 6 back.
		scene.TargetAimObject = Make("Target aim", scene.BallFollowObject, 0, 0, 100);
		scene.MiraObject = Make("Aim sight", scene.BallFollowObject, 0, 0, 2);
		scene.PersonagemPositionObject = Make("Kicker slot", scene.BallFollowObject, 0, 0, -1);
		scene.BallCameraParentTransform = Make("Ball camera", scene.BallFollowObject, 0, 3, -6).transform;
		// Midway between the ball start and the hole, at z = 8; its camera mount sits 20 up and 12
		// back.
		scene.CourseCenterObject = Make("Course centre", null, 0, 0, 8);
		scene.CourseCameraParentTransform = Make("Course camera", scene.CourseCenterObject, 0, 20, -12).transform;
		scene.EndLevelYObject = Make("End level height", null, 0, -5);
		scene.PersonagemObject = Make("Kicker", scene.PersonagemPositionObject);
		scene.PersonagemObject.AddComponent<Animator>();
		Material[][] looks = new[] { "Body", "Uniform", "Boots" }.Select(part => Enumerable.Range(0, 3).Select(id => new Material(part + " " + id)).ToArray()).ToArray();
		scene.playerGame = Player(scene.PersonagemObject, looks);
		scene.playerSelection = Player(Make("Shop model", null, 0, -50), looks);

		gui.panels = PanelNames.Select(name => Make(name, null)).ToArray();
		foreach (GameObject panel in gui.panels)
		{
			panel.SetActive(false);
		}
		// Only the transition panel gets a UIPlayTween: forward shows it and scales it up, and
		// reverse scales it back and hides it.
		gui.panels[3].AddComponent<UIPlayTween>();
		gui.panels[3].AddComponent<TweenScale>();
		GameObject hud = gui.panels[0];
		gui.ShootNumberLabel = Add<UILabel>("shots", hud);
		gui.ShootPowerSlider = Add<UISlider>("power", hud);
		gui.ShootButtonTween = Add<TweenScale>("shoot button", hud);
		gui.Star1Tween = Star("star 1", hud);
		gui.Star2Tween = Star("star 2", hud);
		gui.Star3Tween = Star("star 3", hud);
		GameObject complete = gui.panels[1];
		gui.EndLevelBonusLabel = Add<UILabel>("bonus", complete);
		gui.EndLevelTotalBonusLabel = Add<UILabel>("total", complete);
		gui.EndLevelStar1 = Make("star 1", complete);
		gui.EndLevelStar2 = Make("star 2", complete);
		gui.EndLevelStar3 = Make("star 3", complete);
		foreach (GameObject star in new[] { gui.EndLevelStar1, gui.EndLevelStar2, gui.EndLevelStar3 })
		{
			star.SetActive(false);
		}
		GameObject select = gui.panels[5];
		gui.Star1Sprites = Sprites("star 1", select);
		gui.Star2Sprites = Sprites("star 2", select);
		gui.Star3Sprites = Sprites("star 3", select);
		gui.LockerSprites = Sprites("lock", select);
		gui.GoldenBallsLabel = Add<UILabel>("coins", gui.panels[6]);
		gui.CharacterButtonLabel = Add<UILabel>("button", gui.panels[6]);
	}

	/// <summary>
	/// A GameManager button's method name (a tap), "wait SECONDS", "drag DX DY" (a one-finger touch) or
	/// "ball X Y Z" (the physics puts the ball there). A tap, a drag and a ball move run one step more.
	/// </summary>
	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A single word is looked up as a public, parameterless instance method declared on
		// GameManager itself, so inherited ones such as ToString are not taps. Any other word
		// count gives null.
		MethodInfo tap = words.Length == 1 ? typeof(GameManager).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes) : null;
		if (tap != null)
		{
			tap.Invoke(GameManager.instance, null);
		}
		else if (words.Length == 2 && words[0] == "wait")
		{
			// Rounds the time to whole steps and runs all but one of them here, leaving the last
			// to the shared step below: wait 1 is 50 steps (49 here plus 1), and wait 0 still runs
			// one. A value that is not a number throws FormatException, which Program reports.
			for (int step = (int)Math.Round(float.Parse(words[1]) / Time.deltaTime); step > 1; step--)
			{
				Engine.Step();
			}
		}
		else if (words.Length == 3 && words[0] == "drag")
		{
			// A drag takes two steps: the first sees a Began touch, and the shared step below sees
			// the Moved touch that carries the distance.
			Input.touches = new[] { new Touch { phase = TouchPhase.Began } };
			Engine.Step();
			Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(float.Parse(words[1]), float.Parse(words[2])) } };
		}
		else if (words.Length == 4 && words[0] == "ball")
		{
			// The ball jumps without a path, so the next step's trigger sweep starts from this
			// spot and meets nothing between the old spot and this one.
			SceneManager.instance.BallObject.transform.position = new Vector3(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3]));
		}
		else
		{
			Console.WriteLine("unknown command: " + line);
			// Returning here skips the extra step, so an unknown command leaves the game as it
			// was.
			return;
		}
		Engine.Step();
		// Cleared after the step so that a touch lasts exactly one step and later waits see no
		// finger.
		Input.touches = new Touch[0];
	}

	static string Lit(bool lit)
	{
		return lit ? "*" : "-";
	}

	static string Shown(PlayerCustomization player)
	{
		return player.PersonagemObject.First(character => character.activeSelf).name;
	}

	/// <summary>
	/// The open panels with what they show, the characters, and the ball.
	/// </summary>
	public static string Screen()
	{
		GUIManager gui = GUIManager.instance;
		SceneManager scene = SceneManager.instance;
		StringBuilder screen = new StringBuilder();
		foreach (GameObject panel in gui.panels.Where(panel => panel.activeSelf))
		{
			screen.Append("[" + panel.name + "]");
			// Labels under hidden children are skipped, and line breaks print as " / " so that
			// each panel stays on one line.
			foreach (UILabel label in panel.GetComponentsInChildren<UILabel>())
			{
				screen.Append(" " + label.gameObject.name + ": " + label.text.Replace("\n", " / "));
			}
			if (panel == gui.panels[0])
			{
				screen.Append(" power: " + gui.ShootPowerSlider.value.ToString("0.00") + " stars: " + Lit(gui.Star1Tween.transform.localScale.x > 0) + Lit(gui.Star2Tween.transform.localScale.x > 0) + Lit(gui.Star3Tween.transform.localScale.x > 0));
			}
			if (panel == gui.panels[1])
			{
				screen.Append(" stars: " + Lit(gui.EndLevelStar1.activeSelf) + Lit(gui.EndLevelStar2.activeSelf) + Lit(gui.EndLevelStar3.activeSelf));
			}
			if (panel == gui.panels[5])
			{
				for (int level = 0; level < 20; level++)
				{
					// A level shows "locked" while its lock sprite is enabled, and its three stars
					// otherwise, e.g. "0:*** 1:---".
					screen.Append(" " + level + ":" + (gui.LockerSprites[level].enabled ? "locked" : Lit(gui.Star1Sprites[level].enabled) + Lit(gui.Star2Sprites[level].enabled) + Lit(gui.Star3Sprites[level].enabled)));
				}
			}
			if (panel == gui.panels[6])
			{
				screen.Append(" preview: " + Shown(scene.playerSelection));
			}
			screen.AppendLine();
		}
		Transform ball = scene.BallObject.transform;
		screen.Append("kicker: " + Shown(scene.playerGame) + "  ball: " + ball.position + " speed " + ball.GetComponent<Rigidbody>().velocity.magnitude.ToString("0.00"));
		return screen.ToString();
	}
}
