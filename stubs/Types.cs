// Stand-in for the engine's values and services (UnityEngine, UnityEngine.UI): vectors, time,
// random, input, the application, the log, saved settings, resources, web requests and the
// components the scripts use. No device here: what would reach one writes a log line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
		public static Color green { get { return new Color(0, 1, 0); } }
	}

	public static class Time
	{
		/// <summary>
		/// Every frame here lasts exactly 0.02 seconds; Unity's deltaTime follows the real frame
		/// time.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public enum KeyCode { None, Escape }

	/// <summary>The host sets these for one frame.</summary>
	public static class Input
	{
		public static Vector3 acceleration;
		public static KeyCode key;
		public static bool GetKey(KeyCode k) { return k != KeyCode.None && k == key; }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform;
		public static bool quit;

		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }

		public static void Quit()
		{
			quit = true;
			Debug.Log("Application.Quit");
		}
	}

	public static class Handheld
	{
		public static void Vibrate() { Debug.Log("Handheld.Vibrate"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine(message); }
	}

	/// <summary>Ints kept as "key=value" lines in the file the host names.</summary>
	public static class PlayerPrefs
	{
		public static string file = Path.Combine(Path.GetTempPath(), "playerprefs.txt");

		static Dictionary<string, int> Read()
		{
			if (!File.Exists(file)) return new Dictionary<string, int>();
			// Every read and every write goes to the file, with no cache; Unity holds prefs in
			// memory and writes them out on Save or on quit.
			return File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Read().TryGetValue(key, out int v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	/// <summary>
	/// Loads from the Resources folder beside the program: a placeholder Sprite or AudioClip named
	/// after its path, or a GameObject from a prefab file that lists its component types.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path, Type type)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			if (type == typeof(Sprite)) return new Sprite(path);
			if (type == typeof(AudioClip)) return new AudioClip { name = path };
			GameObject prefab = new GameObject(Path.GetFileName(path)) { asset = true };
			Engine.objects.Remove(prefab);
			foreach (string line in File.ReadAllLines(file).Where(l => l.Trim() != ""))
			{
				prefab.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(line.Trim()) ?? a.GetType("UnityEngine." + line.Trim())).First(t => t != null));
			}
			return prefab;
		}
	}

	/// <summary>An HTTP GET through HttpClient (which honours http_proxy), done when made.</summary>
	public class WWW
	{
		public string text, error;

		public WWW(string url)
		{
			try
			{
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
				{
					// Here the request completes inside the constructor and holds up the frame;
					// Unity's WWW starts the download and fills text later, checked through isDone
					// or a yield.
					HttpResponseMessage response = client.GetAsync(url).Result;
					text = response.Content.ReadAsStringAsync().Result;
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, isPlaying;
		/// <summary>
		/// Play only sets the flag, and it stays set until Stop; in Unity, isPlaying turns false by
		/// itself when a clip that does not loop ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text;
		public Color color;
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
