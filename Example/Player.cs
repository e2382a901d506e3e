// The example: plays the engine's part for the game's scripts on the engine stand-in in stubs/. It builds
// each scene in code, calls Start and then Update every frame, turns typed lines into taps, follows scene
// loads and prints what the player sees; the stand-ins print the sounds, animations, ads and URLs.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Player
{
	/// <summary>
	/// Each frame sets Time.deltaTime to 1/10 s, so Wait(2) runs 20 frames of Update.
	/// </summary>
	const int FramesASecond = 10;
	/// <summary>
	/// The scene's scripts in the order they were made; Load calls their Start and Frame calls
	/// their Update in this order.
	/// </summary>
	static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
	/// <summary>
	/// Only these objects are printed by Show; the objects made by Buttons are left out.
	/// </summary>
	static List<GameObject> shown = new List<GameObject>();
	/// <summary>
	/// Set only in the SetBorder scene; while it is set, each input line other than a wait names a
	/// method on it instead of a tap.
	/// </summary>
	static SetBorder border;
	static string scene;

	public static void Main(string[] args)
	{
		string start = "Home";
		// "--touch" makes taps arrive as touches rather than mouse clicks; "--scene Game" starts
		// in Game instead of Home, and a trailing "--scene" with no name is ignored.
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--touch")
			{
				Application.platform = RuntimePlatform.Android;
			}
			else if (args[i] == "--scene" && i + 1 < args.Length)
			{
				start = args[++i];
			}
		}
		Load(start);
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			// "wait 1.5" runs 15 frames; "wait x" fails to parse and falls through, so its whole
			// text is tapped or invoked.
			if (line.StartsWith("wait ") && float.TryParse(line.Substring(5), out float seconds))
			{
				Wait(seconds);
			}
			else if (border)
			{
				// As a scene's event calls one of the component's own methods.
				MethodInfo method = typeof(SetBorder).GetMethod(line, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				// DeclaredOnly keeps out inherited members, so a line that names anything but a
				// public method declared on SetBorder itself does nothing.
				if (method != null)
				{
					method.Invoke(border, null);
				}
			}
			else
			{
				Tap(line);
			}
			Show();
		}
	}

	// Builds the scene's objects, with the names the scripts look up, and starts its scripts.
	public static void Load(string name)
	{
		scene = name;
		// Cleared first, so a request made in the scene being left does not load again at the end
		// of the next frame.
		Application.levelToLoad = null;
		SceneManager.objects.Clear();
		scripts.Clear();
		shown.Clear();
		border = null;
		switch (name)
		{
			case "Home":
				Buttons("Learn", "Game", "Rate", "MoreGames");
				break;
			case "Selection":
				Buttons("Air Vehicles", "Water Vehicles", "Rail Vehicles", "Land Vehicles", "Home");
				break;
			case "LearnPage":
				Learn learn = Script<Learn>();
				learn.DisplayObject = Visual("DisplayObject", typeof(SpriteRenderer), typeof(Animator));
				learn.DisplayNameObject = Visual("DisplayNameObject", typeof(SpriteRenderer));
				learn.backgroundObject = Visual("backgroundObject", typeof(SpriteRenderer));
				learn.airSprite = Resources.Load<Sprite>("Textures/Titles/AirTitle");
				learn.waterSprite = Resources.Load<Sprite>("Textures/Titles/WaterTitle");
				learn.railSprite = Resources.Load<Sprite>("Textures/Titles/RailTitle");
				learn.landSprite = Resources.Load<Sprite>("Textures/Titles/LandTitle");
				Buttons("NextAerow", "PreviousAerow", "StandingLine", "Sound", "LearnHome", "Home");
				break;
			case "Game":
			case "PlayPage":
				GamePlay game = Script<GamePlay>();
				for (int i = 1; i <= 8; i++)
				{
					typeof(GamePlay).GetField("GOAGI" + i).SetValue(game, Visual("AGI" + i, typeof(SpriteRenderer), typeof(Animator), typeof(Collider2D)));
				}
				game.GOEXELLENT = Visual("Excellent", typeof(Animator));
				game.particalSystem = Visual("Particles");
				Buttons("Refresh", "Sound", "Home");
				break;
			case "MoreGames":
				Buttons("Home");
				break;
			case "SetBorder":
				// This component is not added to scripts, so its Start and Update are never
				// called; it runs only through the method names typed in Main.
				border = new GameObject("Frame").AddComponent<SetBorder>();
				border.image = new Texture2D(100, 100);
				break;
		}
		// Start runs only after every object of the scene is built, so lookups in Start also find
		// objects made after the script.
		foreach (MonoBehaviour script in scripts)
		{
			Call(script, "Start");
		}
	}

	// A tap on the object of that name, or on empty space where the scene has none: one frame, then 2 s.
	public static void Tap(string name)
	{
		// Every collider area starts at x 10 or more, so (-5, -5) misses them all and stands for
		// empty space.
		Vector2 point = new Vector2(-5, -5);
		foreach (GameObject gameObject in SceneManager.objects)
		{
			Collider2D collider = gameObject.GetComponent<Collider2D>();
			if (collider && gameObject.name == name)
			{
				// Aims at the middle of the 10 by 10 area: an area at x 30 gives the point (35,
				// 5); if several objects share the name, the last one wins.
				point = new Vector2(collider.area.x + 5, collider.area.y + 5);
			}
		}
		// In the editor the tap is a mouse click with no touches; on Android it is one touch in
		// the Began phase with the mouse up.
		Input.mouseButtonDown = Application.platform == RuntimePlatform.WindowsEditor;
		Input.mousePosition = point;
		Input.touches = Input.mouseButtonDown ? new Touch[0] : new[] { new Touch { phase = TouchPhase.Began, position = point } };
		Frame();
		// Reset after one frame so the scripts see the tap only once; the two seconds after it let
		// animations and scene loads run.
		Input.mouseButtonDown = false;
		Input.touches = new Touch[0];
		Wait(2);
	}

	public static void Wait(float seconds)
	{
		// Runs seconds times 10 frames, rounded up: 0.25 s gives frames 0, 1 and 2.
		for (int frame = 0; frame < seconds * FramesASecond; frame++)
		{
			Frame();
		}
	}

	static void Frame()
	{
		Time.deltaTime = 1f / FramesASecond;
		foreach (MonoBehaviour script in scripts)
		{
			Call(script, "Update");
		}
		// Loading after the loop keeps the scripts list from being cleared while it is enumerated,
		// and lets every script finish this frame's Update.
		if (Application.levelToLoad != null)
		{
			Load(Application.levelToLoad);
		}
	}

	static void Call(MonoBehaviour script, string method)
	{
		// NonPublic is included because Unity also calls private Start and Update; a script
		// without the method is skipped.
		MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (found != null)
		{
			found.Invoke(script, null);
		}
	}

	static GameObject Make(string name, params Type[] components)
	{
		GameObject gameObject = new GameObject(name);
		foreach (Type type in components)
		{
			gameObject.AddComponent(type);
		}
		Collider2D collider = gameObject.GetComponent<Collider2D>();
		if (collider)
		{
			// Places colliders side by side along x in 10 by 10 squares; the constructor has
			// already added the object, so the first object of a scene covers x 10 to 20.
			collider.area = new Rect(SceneManager.objects.Count * 10, 0, 10, 10);
		}
		return gameObject;
	}

	static GameObject Visual(string name, params Type[] components)
	{
		GameObject gameObject = Make(name, components);
		shown.Add(gameObject);
		return gameObject;
	}

	static T Script<T>() where T : MonoBehaviour
	{
		T script = Make(typeof(T).Name, typeof(AudioSource), typeof(T)).GetComponent<T>();
		scripts.Add(script);
		return script;
	}

	static void Buttons(params string[] names)
	{
		foreach (string name in names)
		{
			Make(name, typeof(Collider2D));
		}
		// Each call adds a MainMenu script after the buttons, so on the learn and game pages its
		// Start and Update run after the page's own script.
		Script<MainMenu>();
	}

	static void Show()
	{
		Console.WriteLine("scene: " + scene);
		foreach (GameObject gameObject in shown)
		{
			SpriteRenderer renderer = gameObject.GetComponent<SpriteRenderer>();
			string seen = "  " + gameObject.name;
			if (renderer)
			{
				seen += ": " + (renderer.sprite ? renderer.sprite.name : "no sprite");
			}
			// Only tappable objects with a sprite get a border colour, read from the bottom-left
			// pixel.
			if (renderer && renderer.sprite && gameObject.GetComponent<Collider2D>())
			{
				seen += ", " + Colour(renderer.sprite.texture.GetPixel(0, 0)) + " border";
			}
			Console.WriteLine(seen + (gameObject.activeSelf ? "" : ", hidden"));
		}
		if (border)
		{
			// For the 100 by 100 frame the centre is pixel (50, 50).
			Console.WriteLine("  corner: " + Colour(border.image.GetPixel(0, 0)) + ", centre: " + Colour(border.image.GetPixel(border.image.width / 2, border.image.height / 2)));
		}
	}

	static string Colour(Color colour)
	{
		// All four channels must match exactly, so a colour that is nearly green prints "blank".
		return colour.Equals(Color.black) ? "black" : colour.Equals(Color.green) ? "green" : colour.Equals(Color.red) ? "red" : "blank";
	}
}
