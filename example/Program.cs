// The start. It does the engine's part and no more: builds each scene's objects as the scene files
// would, runs the frames, and turns typed lines into touches and button presses.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Build sets this on every scene it builds and Frame clears it just before its frame, so
	/// afterwards it is true only if that frame ended in a scene load.
	/// </summary>
	private static bool loaded;

	public static void Main()
	{
		Engine.build = Build;
		Engine.Load("Preloader");
		for (string line; (line = Console.ReadLine()) != null;)
		{
			// Runs of spaces give no empty words. An empty line gives no word at all, matches no
			// case and just shows the screen again.
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			switch (word.FirstOrDefault())
			{
			case "wait":
				// The screen is shown after each second.
				for (float left = Number(word[1]); left > 0f; left -= 1f)
				{
					// For wait 2.5 this runs 1, 1 and then 0.5 seconds, which is 60, 60 and 30
					// frames, with a screen after each.
					Run(Math.Min(left, 1f));
					Show();
				}
				continue;
			case "touch":
				// The touch is in screen pixels and stays held for every later frame until
				// release. No frame runs here, so it first acts on a later frame.
				Input.touches = new[] { new Touch { position = new Vector2(Number(word[1]), Number(word[2])) } };
				break;
			case "release":
				Input.touches = new Touch[0];
				break;
			case "press":
				// DeclaredOnly stops inherited public methods such as StartCoroutine from counting
				// as buttons. The first script in scene order that declares the name wins.
				MonoBehaviour script = Engine.All<MonoBehaviour>().FirstOrDefault(s => s.GetType().GetMethod(word[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
				if (script == null)
				{
					Console.WriteLine("No button " + word[1]);
					continue;
				}
				// The method is invoked with no arguments. The frame after it carries out any
				// scene load it asked for.
				script.GetType().GetMethod(word[1]).Invoke(script, null);
				Frame();
				break;
			case "slide":
				// The slider clamps the value to its range, and the frame lets the scene's scripts
				// see it before the screen is shown.
				GameObject.Find(word[1]).GetComponent<Slider>().value = Number(word[2]);
				Frame();
				break;
			}
			Show();
		}
	}

	// What a person would see: the texts, the buttons, and where the things are that fall or steer.
	private static void Show()
	{
		// Each object gives at most one entry, in scene order. That entry is its text, else its
		// name in brackets for a Button, else, if it is tagged, its name and position to one
		// decimal, such as Coin(Clone) (0.7, 5.2). Untagged plain objects are left out.
		Console.WriteLine(string.Join(" | ", Engine.scene.Select(g => g.GetComponent<Text>()?.text ?? (g.GetComponent<Button>() != null ? "[" + g.name + "]" : g.tag == null ? null : FormattableString.Invariant($"{g.name} ({g.transform.position.x:F1}, {g.transform.position.y:F1})"))).Where(s => s != null)));
	}

	// One frame; when it loads a scene, that scene's first frame too, as a person would see it.
	private static void Frame()
	{
		loaded = false;
		Engine.Frame();
		// The second frame runs the new scene's Start and Update, which fill in its texts.
		if (loaded)
		{
			Engine.Frame();
		}
	}

	public static void Run(float seconds)
	{
		// Frames are seconds times 60, rounded, so 0.3 s runs 18 frames. Unlike Frame, a scene
		// load here gets no extra frame.
		for (int i = 0; i < Math.Round(seconds * 60f); i++)
		{
			Engine.Frame();
		}
	}

	private static float Number(string text)
	{
		// Invariant culture reads 2.5 the same under any system locale. A word that is not a
		// number throws, which ends the program.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	public static void Build(string scene)
	{
		Console.WriteLine("Scene: " + scene);
		loaded = true;
		switch (scene)
		{
		case "Preloader":
			new GameObject("Fade").AddComponent<CanvasGroup>();
			new GameObject("Preloader").AddComponent<Preloader>();
			break;
		case "Menu":
			Menu();
			break;
		case "Settings":
			Settings settings = new GameObject("Settings").AddComponent<Settings>();
			settings.sliders = Slider("Sensitivity", 2f, 10f);
			settings.sliderc = Slider("CarHeight", -4f, 0f);
			settings.senstext = Label("SensitivityText");
			settings.loctext = Label("CarHeightText");
			Menu();
			break;
		case "Carshop":
			new GameObject("Carshop").AddComponent<Carshop>().car2 = new GameObject("Car2Button").AddComponent<Button>();
			break;
		case "Main":
			new GameObject("Main Camera").AddComponent<Camera>();
			new GameObject("Background").AddComponent<Renderer>().gameObject.AddComponent<Background>().speed = 0.1f;
			GameObject manager = new GameObject("GameManager");
			GameManagerScript game = manager.AddComponent<GameManagerScript>();
			game.myScoreGUI = Label("Score");
			game.myScoreGUI.text = "0";
			game.mycoinGUI = Label("Coins");
			game.audioSource = manager.AddComponent<AudioSource>();
			game.coinsound = manager.AddComponent<AudioSource>();
			game.src = manager.AddComponent<AudioSource>();
			game.deathSound = manager.AddComponent<AudioSource>();
			// Objects made with the prefab flag stay out of the scene and only appear when the
			// game copies them.
			game.particle = new GameObject("Explosion", true);
			game.particle.AddComponent<ParticleSystem>();
			game.bottomObstacle = Wall("bottomObstacle", 3.4f);
			game.topObstacle = Wall("topObstacle", -3.4f);
			game.coin = Body("Coin", "Coin", 0.5f, 0.5f);
			game.coin.AddComponent<CoinScript>();
			game.car1 = Car("Car");
			game.car2 = Car("Car2");
			// Four spawn columns 1.4 apart at y 7, above the camera's top edge at 5.
			game.pos1 = Place(-2.1f, 7f);
			game.pos2 = Place(-0.7f, 7f);
			game.pos3 = Place(0.7f, 7f);
			game.pos4 = Place(2.1f, 7f);
			game.carspawnloc = Place(0f, -3f);
			break;
		}
	}

	private static void Menu()
	{
		menu menu = new GameObject("Menu").AddComponent<menu>();
		menu.text = Label("Highscore");
		menu.ctext = Label("LastScore");
		menu.Coins = Label("Coins");
		menu.src = menu.gameObject.AddComponent<AudioSource>();
	}

	private static Text Label(string name)
	{
		return new GameObject(name).AddComponent<Text>();
	}

	private static Slider Slider(string name, float min, float max)
	{
		Slider slider = new GameObject(name).AddComponent<Slider>();
		slider.minValue = min;
		slider.maxValue = max;
		return slider;
	}

	private static Transform Place(float x, float y)
	{
		Transform place = new GameObject("Spawn").transform;
		place.position = new Vector3(x, y, 0f);
		return place;
	}

	// A prefab with a body and a box.
	private static GameObject Body(string name, string tag, float width, float height)
	{
		GameObject body = new GameObject(name, true) { tag = tag };
		body.AddComponent<Rigidbody2D>();
		body.AddComponent<Collider2D>().size = new Vector2(width, height);
		return body;
	}

	// A wall, with a box named Collide across its gap.
	private static Transform Wall(string name, float gap)
	{
		// Worked numbers for a gap of 3.4: the wall's box spans x -2 to 2 around the wall, and the
		// Collide box spans 2.0 to 4.8.
		GameObject wall = Body(name, "Bad", 4f, 0.5f);
		wall.AddComponent<ObstacleScript>();
		GameObject collide = new GameObject("Collide", true);
		collide.AddComponent<Collider2D>().size = new Vector2(2.8f, 0.5f);
		collide.transform.SetParent(wall.transform);
		collide.transform.localPosition = new Vector3(gap, 0f, 0f);
		return wall.transform;
	}

	private static GameObject Car(string name)
	{
		GameObject car = Body(name, "Car", 0.6f, 1f);
		car.AddComponent<PlayerScript>().wallbreak = new GameObject("Wallbreak", true).AddComponent<ParticleSystem>();
		return car;
	}
}
