// Plain stand-in for the engine's player: the frame loop, the life cycle of scripts, scene loading,
// prefab loading from Resources/ and the device (touch screen, keys, frame rate).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Device drives Frame. Frame starts new scripts and runs Update, then moves bodies and sends
	/// contacts. It then kills what Destroy queued once that time is due, and last loads a scene
	/// that LoadLevel asked for. Scripts are reached by reflection through Call, cached per type,
	/// name and argument count. Kill alone marks objects destroyed.
	/// </summary>
	public static class Player
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<(Object target, float time)> doomed = new List<(Object, float)>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static string pendingScene;
		internal static bool quitting;

		/// <summary>Builds a scene by name; the start registers it.</summary>
		public static Action<string> SceneLoader;
		public static string Scene { get; private set; }
		public static bool Quitting { get { return quitting; } }

		/// <summary>Forgets every object and setting, as a new start of the program.</summary>
		public static void Reset()
		{
			objects.Clear(); behaviours.Clear(); doomed.Clear(); touching.Clear();
			pendingScene = null; quitting = false; Scene = null;
			Time.time = 0; Time.deltaTime = 1 / 30f;
			Random.generator = new System.Random();
			Input.pointer = Input.tilt = Vector3.zero; Device.target = null;
			Input.mouseDown = Input.mouseHeld = Input.mouseUp = false;
			Input.keysDown.Clear(); Input.keysHeld.Clear(); Input.keysUp.Clear();
			AudioListener.pause = false;
			RenderSettings.fogColor = new Color();
			PlayerPrefs.Forget();
		}

		public static void LoadScene(string name)
		{
			foreach (GameObject root in Live().Where(g => g.transform.parent == null && !g.keep).ToList()) Kill(root);
			Scene = name;
			SceneLoader(name);
		}

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed); }

		/// <summary>Runs one frame: Start, Update, bodies and contacts, then the end-of-frame work.</summary>
		public static void Frame()
		{
			if (quitting) return;
			Time.time += Time.deltaTime;
			var running = behaviours.Where(b => !b.destroyed).ToList();
			// Start runs here even for a script whose enabled is false, unlike Unity, which waits
			// until the script is enabled.
			foreach (MonoBehaviour b in running.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start", null);
			}
			foreach (MonoBehaviour b in running)
				if (!b.destroyed && b.enabled) Call(b, "Update", null);
			// Bodies move and contacts are reported after Update, and without gravity, unlike
			// Unity, which runs physics before Update and applies gravity.
			MoveBodies();
			Contacts();
			foreach (var d in doomed.Where(d => d.time <= Time.time).ToList())
			{
				doomed.Remove(d);
				Kill(d.target);
			}
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
		}

		static void MoveBodies()
		{
			foreach (GameObject g in Live().ToList())
			{
				Rigidbody body = g.rigidbody;
				if (body != null && !body.isKinematic) g.transform.position += body.velocity * Time.deltaTime;
			}
		}

		static void Contacts()
		{
			var colliders = Live().Select(g => g.GetComponent<Collider>()).Where(c => c != null).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// Two kinematic bodies still report a contact here, unlike in Unity, and no
					// OnCollisionStay or OnCollisionExit is ever sent.
					if ((a.rigidbody == null && b.rigidbody == null) || !a.Overlaps(b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					Send(a.gameObject, "OnCollisionEnter", new object[] { new Collision { collider = b } }, false);
					Send(b.gameObject, "OnCollisionEnter", new object[] { new Collision { collider = a } }, false);
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		internal static void Created(Component c)
		{
			if (c is MonoBehaviour b)
			{
				behaviours.Add(b);
				// Only Awake is called; Unity also calls OnEnable right after it.
				Call(b, "Awake", null);
			}
		}

		internal static void Send(GameObject g, string method, object[] args, bool needReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => !b.destroyed).ToList())
				received |= Call(b, method, args);
			if (needReceiver && !received) Console.WriteLine($"SendMessage {method} has no receiver!");
		}

		/// <summary>Calls a script's method by name, public or not; an exception is printed and the frame goes on.</summary>
		static bool Call(MonoBehaviour b, string method, object[] args)
		{
			var key = (b.GetType(), method, args?.Length ?? 0);
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= key.Item3);
			if (m == null) return false;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException;
				Console.WriteLine($"{inner.GetType().Name}: {inner.Message} (in {b.GetType().Name}.{method})");
				Console.WriteLine(inner.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
			}
			return true;
		}

		internal static void Destroy(Object target, float delay)
		{
			if (target is null) return;
			doomed.Add((target, Time.time + delay));
		}

		static void Kill(Object target)
		{
			if (target is null || target.destroyed) return;
			if (target is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToList()) Kill(child.gameObject);
				foreach (Component c in g.components.ToList()) Kill(c);
				g.transform.parentTransform?.children.Remove(g.transform);
				g.destroyed = true;
				objects.Remove(g);
			}
			else if (target is Component c)
			{
				if (c is MonoBehaviour b)
				{
					Call(b, "OnDestroy", null);
					behaviours.Remove(b);
				}
				c.destroyed = true;
				if (!(c is Transform)) c.gameObject.components.Remove(c);
			}
			else target.destroyed = true;
		}

		public static Type FindType(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException) { return new Type[0]; } })
				.First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
		}

		/// <summary>Copies a hierarchy, naming the copy NAME(Clone); references inside it point into the copy.</summary>
		internal static GameObject Clone(GameObject source, Action<Transform> place)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, map);
			copy.name = source.name + "(Clone)";
			place?.Invoke(copy.transform);
			foreach (Component c in map.Values.OfType<Component>())
				foreach (FieldInfo f in Fields(c.GetType()))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
					else if (v is Material m) f.SetValue(c, m.Copy());
				}
			var created = new List<Component>();
			Collect(copy, created);
			foreach (Component c in created) Created(c);
			return copy;
		}

		static void Collect(GameObject g, List<Component> into)
		{
			into.AddRange(g.components.Where(c => !(c is Transform)));
			foreach (Transform child in g.transform.children) Collect(child.gameObject, into);
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			var g = new GameObject(source.name) { tag = source.tag };
			Transform t = g.transform, s = source.transform;
			t.localPosition = s.localPosition; t.localScale = s.localScale; t.localEulerAngles = s.localEulerAngles;
			map[source] = g; map[s] = t;
			foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
			{
				// Every field is copied, private ones included, unlike Unity's Instantiate, which
				// copies only serialized fields.
				var copy = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
				copy.gameObject = g;
				if (copy is MonoBehaviour b) b.started = false;
				g.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in s.children)
			{
				GameObject cg = CopyTree(child.gameObject, map);
				cg.transform.parentTransform = t;
				t.children.Add(cg.transform);
			}
			return g;
		}

		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (; type != typeof(Component) && type != null; type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		internal static Object Load(string path, Type type)
		{
			string root = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if ((type == null || type == typeof(GameObject)) && File.Exists(root + ".prefab"))
			{
				if (!prefabs.TryGetValue(path, out GameObject prefab)) prefabs[path] = prefab = Prefab.Read(root + ".prefab");
				return prefab;
			}
			// A new material carrying only its name is made on each call; unlike Unity, the file's
			// properties are not read.
			if ((type == null || type == typeof(Material)) && File.Exists(root + ".mat")) return new Material { name = Path.GetFileName(path) };
			return null;
		}
	}

	public static class Resources
	{
		public static Object Load(string path) { return Player.Load(path, null); }
		public static Object Load(string path, Type type) { return Player.Load(path, type); }
	}

	/// <summary>
	/// Reads the prefab text format: one object a line, two more spaces of indent for a child,
	/// "NAME [tag=T] [pos=x,y,z] [scale=x,y,z] [rot=x,y,z] [Component] [Component(FIELD=value;...)]".
	/// </summary>
	static class Prefab
	{
		internal static GameObject Read(string file)
		{
			var stack = new List<GameObject>();
			var pending = new List<(Component c, FieldInfo f, string child)>();
			GameObject top = null;
			foreach (string raw in File.ReadAllLines(file))
			{
				if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#")) continue;
				int depth = (raw.Length - raw.TrimStart().Length) / 2;
				List<string> words = Split(raw.Trim(), ' ');
				var g = new GameObject(words[0], true);
				foreach (string word in words.Skip(1))
				{
					if (word.StartsWith("tag=")) g.tag = word.Substring(4);
					else if (word.StartsWith("pos=")) g.transform.localPosition = Vector(word.Substring(4));
					else if (word.StartsWith("scale=")) g.transform.localScale = Vector(word.Substring(6));
					else if (word.StartsWith("rot=")) g.transform.localEulerAngles = Vector(word.Substring(4));
					else AddComponent(g, word, pending);
				}
				if (depth == 0) top = g;
				else
				{
					Transform parent = stack[depth - 1].transform;
					g.transform.parentTransform = parent;
					parent.children.Add(g.transform);
				}
				if (stack.Count > depth) stack.RemoveRange(depth, stack.Count - depth);
				stack.Add(g);
			}
			foreach (var p in pending) p.f.SetValue(p.c, FindChild(top.transform, p.child));
			return top;
		}

		static GameObject FindChild(Transform t, string name)
		{
			if (t.name == name) return t.gameObject;
			return t.children.Select(c => FindChild(c, name)).FirstOrDefault(g => g != null);
		}

		static void AddComponent(GameObject g, string word, List<(Component, FieldInfo, string)> pending)
		{
			int open = word.IndexOf('(');
			Component c = g.AddRaw(Player.FindType(open < 0 ? word : word.Substring(0, open)));
			if (open < 0) return;
			foreach (string setting in Split(word.Substring(open + 1, word.Length - open - 2), ';'))
			{
				int eq = setting.IndexOf('=');
				string field = setting.Substring(0, eq), value = setting.Substring(eq + 1);
				FieldInfo f = c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public)
					?? throw new InvalidDataException($"{c.GetType().Name} has no field {field}");
				if (f.FieldType == typeof(GameObject)) pending.Add((c, f, value));
				else f.SetValue(c, Value(f.FieldType, value));
			}
		}

		static object Value(Type type, string text)
		{
			if (text.StartsWith("\"")) return text.Substring(1, text.Length - 2).Replace("\\n", "\n");
			if (type == typeof(Vector3)) return Vector(text);
			if (type == typeof(Color))
			{
				float[] n = text.Split(',').Select(Number).ToArray();
				return new Color(n[0], n[1], n[2], n[3]);
			}
			if (type == typeof(bool)) return text == "true";
			if (type == typeof(string)) return text;
			return Convert.ChangeType(Number(text), type, CultureInfo.InvariantCulture);
		}

		static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		static Vector3 Vector(string s)
		{
			float[] n = s.Split(',').Select(Number).ToArray();
			return new Vector3(n[0], n[1], n[2]);
		}

		// Splits on a separator outside quotes and brackets.
		static List<string> Split(string s, char separator)
		{
			var parts = new List<string>();
			int depth = 0, start = 0;
			bool quoted = false;
			for (int i = 0; i <= s.Length; i++)
			{
				if (i == s.Length || (s[i] == separator && depth == 0 && !quoted))
				{
					if (i > start) parts.Add(s.Substring(start, i - start));
					start = i + 1;
				}
				else if (s[i] == '"') quoted = !quoted;
				else if (!quoted && s[i] == '(') depth++;
				else if (!quoted && s[i] == ')') depth--;
			}
			return parts;
		}
	}
}
