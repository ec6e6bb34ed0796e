// The host's part, not the game: what Unity's player and the scene files would do. It registers the
// scenes in build order, builds each scene's objects in code (placeholder art only), runs the frame
// loop at 30 frames a second and takes the player's commands from standard input (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Program
{
	public static readonly string[] Scenes = { "MainMenu", "LevelSelection", "CameraView", "Level1", "Level2", "Level3", "Level4", "Level5", "Settings", "Helicopter" };

	/// <summary>
	/// Each level's targets from left to right of the track: g a gangster, t a truck, h a
	/// helicopter, T a tank; as many as attack counts for the level.
	/// </summary>
	static readonly string[] Targets = { "gggg", "ggT", "gggtt", "gghh", "gggggghhTT" };

	public static void Main(string[] args)
	{
		Boot(args.FirstOrDefault(a => !a.StartsWith("--")) ?? "MainMenu", "PlayerPrefs.txt", args.Contains("--android"));
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			try
			{
				Command(line);
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("Can't read \"" + line + "\": " + e.Message);
			}
		}
	}

	/// <summary>
	/// Starts the game afresh on that scene, with PlayerPrefs kept in prefsFile (none: in memory).
	/// </summary>
	public static void Boot(string scene, string prefsFile, bool android = false)
	{
		Engine.Reset(Scenes, Build, prefsFile);
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		Application.LoadLevel(scene);
		Run(2);
	}

	public static void Run(int frames)
	{
		for (int i = 0; i < frames && !Engine.quit; i++)
			Engine.Frame(1 / 30f);
	}

	public static void Command(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string arg = string.Join(" ", word.Skip(1));
		switch (word.FirstOrDefault())
		{
			case null:
				break;
			case "click":
				Click(arg);
				break;
			case "key":
				KeyCode key = Enum.Parse<KeyCode>(arg);
				Input.keysDown.Add(key);
				Input.keysUp.Add(key);
				Run(1);
				Input.Release();
				Run(1);
				break;
			case "fire":
			case "cease":
				GameObject game = GameObject.Find("Game");
				if (!game || word[0] == "fire" && !GameObject.Find("GunAttack") && !GameObject.Find("TankAttack"))
					Console.WriteLine("The attack button is not on the screen.");
				else
					game.SendMessage(word[0] == "fire" ? "DrawAttack" : "DrawPointer");
				Run(1);
				break;
			case "aim":
				GameObject target = GameObject.Find(arg), gun = GameObject.Find("PoliceGun");
				if (!target || !gun)
					Console.WriteLine(arg + " is not on the screen.");
				else
					gun.transform.LookAt(target.transform);
				Run(1);
				break;
			case "axis":
				Input.axes[word[1]] = float.Parse(word[2], CultureInfo.InvariantCulture);
				Run(1);
				break;
			case "button":
				if (word[2] == "on")
					Input.buttons.Add(word[1]);
				else
					Input.buttons.Remove(word[1]);
				Run(1);
				break;
			case "wait":
				Run((int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) * 30));
				break;
			case "look":
				Look(arg);
				break;
			default:
				Console.WriteLine("Commands: click NAME, key Escape, fire, cease, aim NAME, axis NAME VALUE, button NAME on|off, wait SECONDS, look [NAME], quit");
				break;
		}
	}

	/// <summary>
	/// A UI button's onClick, else the mouse pressed for one frame over the object's collider, as the
	/// scene's HUD camera sees it.
	/// </summary>
	static void Click(string name)
	{
		GameObject g = GameObject.Find(name), hud = GameObject.Find("HUDCamera") ?? GameObject.FindWithTag("MainCamera");
		Button button = g ? g.GetComponent<Button>() : null;
		BoxCollider box = g ? g.GetComponent<BoxCollider>() : null;
		if (button && button.enabled)
		{
			button.onClick.Invoke();
			Run(1);
		}
		else if (box && hud)
		{
			Input.mousePosition = hud.GetComponent<Camera>().WorldToScreenPoint(g.transform.position + box.center);
			Input.mouseHeld = Input.mouseDown = true;
			Run(1);
			Input.Release();
		}
		else
		{
			Console.WriteLine(name + " is not on the screen.");
			return;
		}
		Run(1);
	}

	static void Look(string name)
	{
		if (name != "")
		{
			GameObject g = Engine.objects.FirstOrDefault(o => o.name == name);
			if (!g)
				Console.WriteLine("There is no " + name + ".");
			else
			{
				AudioSource sound = g.GetComponent<AudioSource>();
				Console.WriteLine(name + ": position " + g.transform.position + ", rotation " + g.transform.eulerAngles + (g.activeInHierarchy ? ", active" : ", inactive")
					+ (sound ? ", sound pitch " + sound.pitch.ToString("F3", CultureInfo.InvariantCulture) : "") + Texts(g));
			}
			return;
		}
		GameObject[] shown = Engine.objects.Where(g => g.activeInHierarchy).ToArray();
		Console.WriteLine("Scene " + Application.loadedLevelName + (Time.timeScale == 0 ? ", time stopped" : ""));
		foreach (GameObject g in shown.Where(g => Texts(g) != ""))
			Console.WriteLine("  " + g.name + Texts(g));
		foreach (string d in Engine.drawn)
			Console.WriteLine("  drawn: " + d);
		Console.WriteLine("  objects: " + string.Join(", ", shown.GroupBy(g => g.name).Select(s => s.Key + (s.Count() > 1 ? " x" + s.Count() : " " + s.First().transform.position))));
	}

	static string Texts(GameObject g)
	{
		TextMesh mesh = g.GetComponent<TextMesh>();
		Text text = g.GetComponent<Text>();
		return mesh ? ": \"" + mesh.text + "\"" : text ? ": \"" + text.text + "\"" : "";
	}

	static void Build(int index)
	{
		switch (Scenes[index])
		{
			case "MainMenu": MainMenu(); break;
			case "LevelSelection": LevelSelect(); break;
			case "CameraView": Briefing(); break;
			case "Settings": break;
			case "Helicopter": Helicopter(); break;
			default: Level(index - 2); break;
		}
	}

	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent)
			g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	static GameObject Box(string name, float x, float y, float z, float width, float height, float depth, GameObject parent = null, string tag = "Untagged")
	{
		GameObject g = Make(name, x, y, z, parent);
		g.tag = tag;
		g.AddComponent<BoxCollider>().size = new Vector3(width, height, depth);
		return g;
	}

	static GameObject Ui(string name, UnityAction click, GameObject parent = null)
	{
		GameObject g = Make(name, 0, 0, 0, parent);
		g.AddComponent<Button>().onClick.AddListener(click);
		return g;
	}

	static TextMesh Label(string name, string text, float x, float y, GameObject parent)
	{
		TextMesh t = Make(name, x, y, 0, parent).AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	/// <summary>
	/// A blank placeholder for a sprite, sound or texture.
	/// </summary>
	static T Art<T>(string name) where T : UnityEngine.Object, new()
	{
		return new T { name = name };
	}

	/// <summary>
	/// An object kept out of the scene, to be cloned by Instantiate.
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject g = new GameObject(name);
		Engine.objects.Remove(g);
		return g;
	}

	static void MainMenu()
	{
		GameObject menu = Make("Menu");
		menu.AddComponent<AudioSource>();
		mainmenu m = menu.AddComponent<mainmenu>();
		m.btnPressed = Art<AudioClip>("click");
		Ui("Play", m.OnBtnPlay);
		Ui("MoreApps", m.OnBtnMoreApps);
		Ui("Feedback", m.OnBtnFeedBack);
		m.exitPanel = Make("ExitPanel", active: false);
		Ui("Yes", m.OnBtnYes, m.exitPanel);
		Ui("No", m.OnBtnNo, m.exitPanel);
	}

	static void LevelSelect()
	{
		GameObject screen = Make("Levels");
		screen.AddComponent<AudioSource>();
		LevelSelection s = screen.AddComponent<LevelSelection>();
		s.bsound = Art<AudioClip>("click");
		s.bg = Make("Background");
		s.loading = Make("Loading", active: false);
		s.loading.AddComponent<Text>().text = "Loading...";
		s.backBtn = Ui("Back", s.OnBtnBack);
		UnityAction[] levels = { s.OnBtnLevel1, s.OnBtnLevel2, s.OnBtnLevel3, s.OnBtnLevel4, s.OnBtnLevel5 };
		s.levelsContent = levels.Select((click, i) => Ui("Level" + (i + 1) + "Button", click, s.bg)).ToArray();
	}

	static void Briefing()
	{
		GameObject briefing = Make("Briefing");
		briefing.AddComponent<AudioSource>();
		switchCamera s = briefing.AddComponent<switchCamera>();
		s.clip = Art<AudioClip>("type");
		s.mission = Make("Mission").AddComponent<Text>();
		Ui("Play", s.OnBtnPlay);
		Make("Charter").AddComponent<CharterScript>();
	}

	/// <summary>
	/// The train drives up the z axis toward its targets, 100 units ahead, and the end beyond them.
	/// The HUD stands far off at x 1000, so that its camera's rays meet only its own buttons.
	/// </summary>
	static void Level(int n)
	{
		GameObject hud = Make("HUD", 1000);
		Camera hudCamera = Make("HUDCamera", 0, 0, -10, hud).AddComponent<Camera>();
		GameObject controls = Make("Controls", 0, 0, 0, hud), attackButtons = Make("Attack", 0, 0, 0, controls, false);
		GameObject Dialog(string name, params string[] buttons)
		{
			GameObject d = Make(name, 0, 0, 0, hud, false);
			for (int i = 0; i < buttons.Length; i++)
				Box(buttons[i], 3 * i - 3, -2, 0, 2, 1, 0.1f, d);
			return d;
		}

		GameObject train = Box("Plane1", 0, 1, 0, 2, 2, 6, null, "Plane");
		train.AddComponent<AudioSource>();
		train.AddComponent<Rigidbody>().useGravity = false;
		GameDialogs dialogs = train.AddComponent<GameDialogs>();
		dialogs.success = Dialog("Success", "main", "restart", "next");
		dialogs.failed = Dialog("Failed", "main", "restart");
		dialogs.timesup = Dialog("TimesUp", "main", "restart");
		dialogs.gameover = Dialog("GameOver", "main", "restart");
		dialogs.paused = Dialog("Paused", "main", "restart", "resume");
		dialogs.levelReward = Label("Reward", "", 0, 1, dialogs.success);
		dialogs.controls = controls;
		dialogs.hdCamera = hudCamera;

		PlaneControl drive = train.AddComponent<PlaneControl>();
		drive.hCamera = hudCamera;
		drive.btnStart = Box("Start", -6, -3.5f, 0, 2, 1, 0.1f, controls);
		drive.btnPause = Box("Pause", 7, 4, 0, 1, 1, 0.1f, controls);
		drive.btnGun = Box("Gun", -6, -1.5f, 0, 2, 1, 0.1f, controls);
		drive.btnGun.SetActive(false);
		drive.btnStart.AddComponent<SpriteRenderer>().sprite = drive.forward = Art<Sprite>("forward");
		drive.btnGun.AddComponent<SpriteRenderer>().sprite = drive.gun2 = Art<Sprite>("gun");
		drive.reverse = Art<Sprite>("brake");
		drive.gun1 = Art<Sprite>("tank");
		drive.attackBtn = attackButtons;
		drive.gunJoystick = Make("GunJoystick", -6, 0, 0, controls, false);
		drive.tankJoystick = Make("TankJoystick", -6, 0, 0, controls, false);
		drive.gunAttack = Make("GunAttack", 6, -3, 0, attackButtons, false);
		drive.tankAttack = Make("TankAttack", 6, -3, 0, attackButtons, false);
		drive.mainCamera = Make("MainCamera", 0, 4, -10, train).AddComponent<Camera>();
		drive.mainCamera.tag = "MainCamera";
		drive.gunCamera = Make("GunCamera", 0, 2.5f, 0, train, false).AddComponent<Camera>();
		drive.tankCamera = Make("TankCamera", 0, 3, 1, train, false).AddComponent<Camera>();
		drive.innerCamera = Make("InnerCamera", 0, 1.5f, 2, train).AddComponent<Camera>();
		drive.army = Make("Army", 4, 1, 0);
		drive.MaxSpeed = 10;

		GameObject gun = Make("PoliceGun", 0, 2, 0, train);
		gun.AddComponent<raycast>().bullet_Impact_Prefab = Prefab("Impact");
		GameObject game = Make("Game");
		game.AddComponent<GlobalScript>().CoinsTM = Label("Coins", "", -7, 4, hud);
		attack shooting = game.AddComponent<attack>();
		shooting.gun = gun;
		shooting.gunSpark = Make("GunSpark", 0, 0, 1, gun, false);
		shooting.tankSpark = Make("TankSpark", 0, 0, 1, gun, false);
		shooting.pointerTexture = Art<Texture2D>("crosshair");
		shooting.enemyCount = Label("Targets", "", 0, 4, hud);
		TimeController timer = game.AddComponent<TimeController>();
		timer.vihecle = train;
		timer.timeTM = Label("Time", "", 4, 4, hud);
		timer.buttonPaused = drive.btnPause;
		timer.cam = hudCamera;

		GameObject[] lives = Enumerable.Range(1, 5).Select(i => Make("Life" + i, i - 8, 3, 0, hud)).ToArray();
		GameObject enemyHit = Prefab("EnemyHit");
		string kinds = Targets[n - 1];
		for (int i = 0; i < kinds.Length; i++)
		{
			char k = kinds[i];
			string kind = k == 'g' ? "Gangster" : k == 't' ? "Truck" : k == 'h' ? "Helicopter" : "Tank";
			float x = (i - kinds.Length / 2) * 6 + 3;
			GameObject t = k == 'g' ? Box(kind, x, 1, 100, 1, 2, 1, null, "enemy") : Box(kind, x, k == 'h' ? 8 : 1, 100, 3, 2, 5, null, kind.ToLower());
			t.name += kinds.Take(i + 1).Count(c => c == k);
			enem e = t.AddComponent<enem>();
			e.Target = train.transform;
			e.jalnotraLife = lives;
			e.lifeCount = lives.Length;
			e.weapon_Fire_Delay = 0.5f;
			e.bullet_Impact_Prefab = enemyHit;
			e.gun_Emitter_Object = Make("Muzzle", 0, 1, 0, t);
			e.gun_Emitter_Object.AddComponent<AudioSource>();
			e.gun_Emitter_Object.AddComponent<ParticleEmitter>();
			if (k == 'g')
			{
				t.AddComponent<Animation>();
				t.AddComponent<enemyDie>().enabled = false;
			}
			else if (k == 'T')
			{
				TankFlame flame = t.AddComponent<TankFlame>();
				flame.enabled = false;
				flame.flame = Make("Flame", 0, 1, 0, t, false);
				flame.truck = t.transform;
			}
			else
			{
				truckFlame flame = t.AddComponent<truckFlame>();
				flame.enabled = false;
				flame.flame = Make("Flame", 0, 1, 0, t, false);
				if (k == 'h')
					t.AddComponent<Rigidbody>().useGravity = false;
			}
		}
		Box("End", 0, 1, 200, 40, 4, 1, null, "end");

		GamePlay look = Make("GamePlay").AddComponent<GamePlay>();
		look.plane1 = Make("TrainModel1", 0, 0, 0, train);
		look.plane2 = Make("TrainModel2", 0, 0, 0, train);
		look.directionalLight = Make("Sun", 0, 50).AddComponent<Light>();
		TextMesh title = Label("LevelTitle", "Level " + n, 0, 3, hud);
		title.gameObject.AddComponent<textColor>().text = title;
		Make("Fan", 0, 1, -3, train).AddComponent<fanRotation>();
		GameObject banner = Make("Banner", 0, 0, 1, hud);
		banner.AddComponent<SpriteRenderer>();
		banner.AddComponent<LevelDisplay>().spr = Art<Sprite>("Level " + n + " banner");
		Make("Frame", 0, 0, 2, hud).AddComponent<MultiResGameObject>();
		GameObject path = Make("Path");
		path.AddComponent<PathShow>();
		for (int i = 0; i < 4; i++)
			Make("Waypoint" + (i + 1), 20 + 5 * (i % 2), 0, 60 * i, path);
		drive.gunCamera.gameObject.AddComponent<cam1233>().pointerTexture = Art<Texture2D>("pointer");
	}

	/// <summary>
	/// The second part: a helicopter of mass 100 on the ground, damped against spinning as its
	/// Rigidbody would be set up in the editor, its gun pointing down ahead of it.
	/// </summary>
	static void Helicopter()
	{
		Box("Ground", 0, -0.5f, 0, 4000, 1, 4000);
		GameObject heli = Box("Helicopter", 0, 1.5f, 0, 4, 3, 10);
		Rigidbody body = heli.AddComponent<Rigidbody>();
		body.mass = 100;
		body.angularDrag = 2;
		heli.AddComponent<AudioSource>();
		Helicopter_Script flight = heli.AddComponent<Helicopter_Script>();
		flight.main_Rotor_GameObject = Make("MainRotor", 0, 2, 0, heli);
		flight.tail_Rotor_GameObject = Make("TailRotor", 0.5f, 1, -5, heli);
		Helicopter_Weapon_Script weapon = heli.AddComponent<Helicopter_Weapon_Script>();
		weapon.gun_Emitter_Object = Make("GunEmitter", 0, -1, 5.5f, heli);
		weapon.gun_Emitter_Object.transform.rotation = Quaternion.Euler(45, 0, 0);
		weapon.gun_Emitter_Object.AddComponent<AudioSource>();
		weapon.gun_Emitter_Object.AddComponent<ParticleEmitter>();
		weapon.bullet_Impact_Prefab = Prefab("Impact");
		weapon.weapon_Fire_Delay = 0.25f;
		GameObject camera = Make("Camera", 0, 6, -25);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<J_EasyTouchTemplate>();
		GameObject stick = Make("Joystick"), fire = Make("FireButton");
		stick.AddComponent<bord>().type = 1;
		stick.AddComponent<J_EasyJoystickTemplate>();
		fire.AddComponent<bord>().type = 2;
		fire.AddComponent<J_EasyButtonTemplate>();
	}
}
