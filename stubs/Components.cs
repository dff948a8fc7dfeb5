// Plain stand-in for the engine's built-in components and settings. Nothing is drawn or played:
// rendering, sound and particles only keep the values the scripts set, and physics is a box test.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Settings and components for a console run: Device fills Input and picks the collider that a
	/// raycast hits, Player's frame loop advances Time, and LoadLevel and Quit only set flags that
	/// Player.Frame and the command loop act on.
	/// </summary>
	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		// An unset tint reads as the engine's default grey at half alpha.
		public Color GetColor(string property) { return colors.TryGetValue(property, out Color c) ? c : new Color(0.5f, 0.5f, 0.5f, 0.5f); }
		public void SetColor(string property, Color color) { colors[property] = color; }
		public Vector2 GetTextureOffset(string property) { return offsets.TryGetValue(property, out Vector2 v) ? v : new Vector2(); }
		public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
		public void SetTextureScale(string property, Vector2 scale) { scales[property] = scale; }

		internal Material Copy()
		{
			var m = new Material { name = name };
			foreach (var kv in colors) m.colors[kv.Key] = kv.Value;
			foreach (var kv in offsets) m.offsets[kv.Key] = kv.Value;
			foreach (var kv in scales) m.scales[kv.Key] = kv.Value;
			return m;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
		public float characterSize = 1;
		public int fontSize;
	}

	public class Camera : Behaviour
	{
		public float aspect = 16 / 9f;
		/// <summary>
		/// The screen position itself becomes the origin, looking down +z, unlike Unity, which
		/// projects the point through the camera.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(position, Vector3.forward); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop, playOnAwake = true;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop, where Unity clears it when a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}

	public class ParticleSystem : Component
	{
		public float duration = 1;
		public bool isPaused { get; private set; }
		public void Play() { isPaused = false; }
		public void Pause() { isPaused = true; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;
		public void WakeUp() { }
	}

	// A world-aligned box of SIZE around its object's position.
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;

		internal bool Overlaps(Collider other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Mathf.Abs(a.x - b.x) * 2 < size.x + other.size.x
				&& Mathf.Abs(a.y - b.y) * 2 < size.y + other.size.y
				&& Mathf.Abs(a.z - b.z) * 2 < size.z + other.size.z;
		}
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics
	{
		// The touch screen reports the collider that the pointer is over, one world unit per 40 pixels.
		public static RaycastHit[] RaycastAll(Ray ray, float distance)
		{
			// The ray and distance are ignored, unlike Unity, which tests colliders along the ray.
			Collider c = Device.PointerCollider();
			if (c == null) return new RaycastHit[0];
			Vector3 p = c.transform.position;
			return new[] { new RaycastHit { collider = c, point = new Vector3(p.x + Input.mousePosition.x / 40, p.y + Input.mousePosition.y / 40, p.z) } };
		}
	}

	public static class RenderSettings
	{
		public static Color fogColor;
	}

	public static class QualitySettings
	{
		public static int vSyncCount, masterTextureLimit;
	}

	public static class Screen
	{
		public static int sleepTimeout;
		/// <summary>
		/// Fixed sizes, where Unity reports the real display.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; } = 1 / 30f;
		/// <summary>
		/// Equals deltaTime, where Unity smooths it over recent frames.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random();
		public static float value { get { return (float)generator.NextDouble(); } }
	}

	public enum KeyCode { Escape }

	// Fed by the device: mouse button 0, keys by name and the acceleration that it reports.
	public static class Input
	{
		internal static bool mouseDown, mouseHeld, mouseUp;
		internal static Vector3 pointer, tilt;
		internal static readonly HashSet<string> keysDown = new HashSet<string>(), keysHeld = new HashSet<string>(), keysUp = new HashSet<string>();

		public static Vector3 mousePosition { get { return pointer; } }
		public static Vector3 acceleration { get { return tilt; } }
		public static bool anyKey { get { return keysHeld.Count > 0 || mouseHeld; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(string name) { return keysDown.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString()); }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key.ToString().ToLowerInvariant()); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key.ToString().ToLowerInvariant()); }
	}

	// Ints kept in a plain text file, one KEY=VALUE a line: PLAYER_PREFS names it, else playerprefs.txt.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYER_PREFS") ?? "playerprefs.txt"; } }

		static Dictionary<string, int> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, int>();
				if (System.IO.File.Exists(FilePath))
					foreach (string line in System.IO.File.ReadAllLines(FilePath))
					{
						int eq = line.IndexOf('=');
						if (eq > 0 && int.TryParse(line.Substring(eq + 1).Trim(), out int v)) values[line.Substring(0, eq).Trim()] = v;
					}
				return values;
			}
		}

		internal static void Forget() { values = null; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { return Values.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void DeleteAll() { Values.Clear(); }
		public static void Save() { System.IO.File.WriteAllLines(FilePath, Values.Select(kv => kv.Key + "=" + kv.Value)); }
	}

	public static class Application
	{
		public static int targetFrameRate;
		// The scene is built at the end of the frame, through the loader that the start registers.
		public static void LoadLevel(string name) { Player.pendingScene = name; }
		public static void Quit() { Player.quitting = true; }
	}
}
