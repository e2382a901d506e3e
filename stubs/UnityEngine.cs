// Stand-in for the Unity engine, which is not rebuilt here: only the members that the game's scripts call,
// and what a host needs to run them (create an object, add a component, place a collider, set the input,
// the time and the platform). What the engine would show or play, it prints.
using System;
using System.Collections.Generic;
using System.IO;
using StbImageSharp;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// This stub tests only for null, whereas Unity's conversion also gives false for an object
		/// that has been destroyed.
		/// </summary>
		public static implicit operator bool(Object exists)
		{
			return !ReferenceEquals(exists, null);
		}
	}

	public class GameObject : Object
	{
		public bool activeSelf = true;
		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			// Each object, whether the host or a script builds it, joins the loaded scene's list
			// at once.
			SceneManager.objects.Add(this);
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.children.Count; i++)
			{
				found = transform.children[i].gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return gameObject.GetComponentInChildren<T>();
		}
	}

	public class Transform : Component
	{
		public List<Transform> children = new List<Transform>();

		public void SetParent(Transform parent)
		{
			// This stub only adds this transform to the new parent's children and records no
			// parent, unlike Unity, which moves the transform out of its old parent.
			parent.children.Add(this);
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Animator : Component
	{
		/// <summary>
		/// The state hash is ignored: Unity would switch the animator to that state, while this
		/// stub only prints the object's name.
		/// </summary>
		public void Play(int stateNameHash)
		{
			Console.WriteLine("animation plays: " + gameObject.name);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// The volume is ignored.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Console.WriteLine(clip ? "sound: " + clip.name : "PlayOneShot was called with a null AudioClip");
		}
	}

	// Placed by the host where the object stands on the screen.
	public class Collider2D : Component
	{
		public Rect area;
	}

	public static class Physics2D
	{
		/// <summary>
		/// Returns the first active object, in scene order, whose host-placed area holds the point,
		/// where Unity tests collider shapes in world space.
		/// </summary>
		public static Collider2D OverlapPoint(Vector2 point)
		{
			foreach (GameObject gameObject in SceneManager.objects)
			{
				Collider2D collider = gameObject.GetComponent<Collider2D>();
				if (gameObject.activeSelf && collider && collider.area.Contains(point))
				{
					return collider;
				}
			}
			return null;
		}
	}

	public class Camera
	{
		public static Camera main = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			// Returns the position unchanged, unlike Unity, which projects it through the camera,
			// so screen and world points are the same here.
			return position;
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black
		{
			get { return new Color(0, 0, 0, 1); }
		}

		public static Color green
		{
			get { return new Color(0, 1, 0, 1); }
		}

		public static Color red
		{
			get { return new Color(1, 0, 0, 1); }
		}
	}

	// Holds its pixels row by row from the bottom, as the engine's textures do.
	public class Texture2D : Object
	{
		public int width;
		public int height;
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Color GetPixel(int x, int y)
		{
			return pixels[y * width + x];
		}

		public void SetPixel(int x, int y, Color color)
		{
			pixels[y * width + x] = color;
		}

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			Color[] block = new Color[blockWidth * blockHeight];
			for (int row = 0; row < blockHeight; row++)
			{
				Array.Copy(pixels, (y + row) * width + x, block, row * blockWidth, blockWidth);
			}
			return block;
		}

		public void SetPixels(Color[] colors)
		{
			Array.Copy(colors, pixels, pixels.Length);
		}

		// The pixels are held here; there is no graphics card to upload them to.
		public void Apply()
		{
		}
	}

	public class Sprite : Object
	{
		public Rect rect;
		public Texture2D texture;
	}

	// Loads from the Assets/Resources folder copied beside the program: sprites from PNG files, sound clips
	// from WAV files, and a prefab from a .prefab file that names the sprite its SpriteRenderer holds.
	public static class Resources
	{
		static string root = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources");

		static string Extension(Type type)
		{
			return type == typeof(Sprite) ? ".png" : type == typeof(AudioClip) ? ".wav" : ".prefab";
		}

		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(root, path + Extension(typeof(T)));
			if (!File.Exists(file))
			{
				return null;
			}
			Object asset;
			if (typeof(T) == typeof(Sprite))
			{
				asset = LoadSprite(file);
			}
			else if (typeof(T) == typeof(GameObject))
			{
				GameObject prefab = new GameObject(null);
				// Taken out of the scene list again, since in Unity a loaded prefab is an asset
				// and not part of the scene.
				SceneManager.objects.Remove(prefab);
				prefab.AddComponent<SpriteRenderer>().sprite = Load<Sprite>(File.ReadAllText(file).Trim());
				asset = prefab;
			}
			else
			{
				asset = new AudioClip();
			}
			asset.name = Path.GetFileNameWithoutExtension(file);
			return (T)asset;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			List<T> assets = new List<T>();
			string folder = Path.Combine(root, path);
			if (Directory.Exists(folder))
			{
				string[] files = Directory.GetFiles(folder, "*" + Extension(typeof(T)));
				Array.Sort(files, StringComparer.Ordinal);
				foreach (string file in files)
				{
					assets.Add(Load<T>(Path.Combine(path, Path.GetFileNameWithoutExtension(file))));
				}
			}
			return assets.ToArray();
		}

		static Sprite LoadSprite(string file)
		{
			ImageResult image = ImageResult.FromMemory(File.ReadAllBytes(file), ColorComponents.RedGreenBlueAlpha);
			Texture2D texture = new Texture2D(image.Width, image.Height);
			for (int y = 0; y < image.Height; y++)
			{
				for (int x = 0; x < image.Width; x++)
				{
					int i = ((image.Height - 1 - y) * image.Width + x) * 4;
					texture.SetPixel(x, y, new Color(image.Data[i] / 255f, image.Data[i + 1] / 255f, image.Data[i + 2] / 255f, image.Data[i + 3] / 255f));
				}
			}
			return new Sprite { texture = texture, rect = new Rect(0, 0, image.Width, image.Height) };
		}
	}

	// Keeps its values for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static string GetString(string key, string defaultValue)
		{
			return values.TryGetValue(key, out object value) ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static int GetInt(string key, int defaultValue)
		{
			return values.TryGetValue(key, out object value) ? (int)value : defaultValue;
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		// The scene that LoadLevel asked for; the host loads it at the end of the frame.
		public static string levelToLoad;

		public static void LoadLevel(string name)
		{
			Console.WriteLine("load scene: " + name);
			levelToLoad = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open URL: " + url);
		}
	}

	public enum RuntimePlatform
	{
		WindowsEditor,
		Android
	}

	// Set by the host for the frame of a tap.
	public static class Input
	{
		public static bool mouseButtonDown;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseButtonDown;
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum TouchPhase
	{
		Began
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int Range(int minInclusive, int maxExclusive)
		{
			return generator.Next(minInclusive, maxExclusive);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	// The objects of the scene that is loaded; the host empties it before it builds the next scene.
	public static class SceneManager
	{
		public static List<GameObject> objects = new List<GameObject>();
	}
}

namespace UnityEngine.Advertisements
{
	// The scripts import this namespace and call nothing in it.
	public static class Advertisement
	{
	}
}
