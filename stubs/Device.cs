// Plain stand-in for the phone: a touch screen whose pointer is over a named collider, keys,
// a frame rate, the seed of Random.value and the tilt. Each call runs the frames it needs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Device
	{
		internal static Collider target;

		internal static Collider PointerCollider() { return target != null && !target.gameObject.destroyed ? target : null; }

		public static void Wait(int frames)
		{
			for (int i = 0; i < frames && !Player.Quitting; i++) Frame();
		}

		static void Frame()
		{
			Player.Frame();
			Input.mouseDown = Input.mouseUp = false;
			Input.keysDown.Clear();
			Input.keysUp.Clear();
		}

		/// <summary>Puts the pointer over the last-made active collider of that name; false when there is none.</summary>
		static bool Over(string name)
		{
			target = Player.Live().Reverse().Select(g => g.GetComponent<Collider>()).FirstOrDefault(c => c != null && c.name == name);
			Input.pointer = new Vector3(Screen.width / 2, Screen.height / 2, 0);
			if (target == null) Console.WriteLine($"device: no collider {name}");
			return target != null;
		}

		public static void Tap(string name) { Drag(name, 0, 0); }

		/// <summary>Down over NAME, DX pixels sideways over MOVES frames, then up.</summary>
		public static void Drag(string name, float dx, int moves = 5)
		{
			if (!Over(name)) return;
			Input.mouseDown = Input.mouseHeld = true;
			Frame();
			for (int i = 0; i < moves; i++)
			{
				Input.pointer.x += dx / moves;
				Frame();
			}
			Input.mouseHeld = false;
			Input.mouseUp = true;
			Frame();
			target = null;
		}

		public static void Key(string name)
		{
			string key = name.ToLowerInvariant();
			Input.keysDown.Add(key);
			Input.keysHeld.Add(key);
			Frame();
			Input.keysHeld.Remove(key);
			Input.keysUp.Add(key);
			Frame();
		}

		public static void Fps(int framesPerSecond) { Time.deltaTime = 1f / framesPerSecond; }

		public static void Seed(int seed) { Random.generator = new System.Random(seed); }

		public static void Tilt(float x, float y) { Input.tilt = new Vector3(x, y, 0); }

		/// <summary>The scene's name, then each live TextMesh whose colour alpha is above 0, as NAME: text.</summary>
		public static List<string> Show()
		{
			var lines = new List<string> { Player.Scene };
			foreach (GameObject g in Player.Live())
			{
				TextMesh t = g.GetComponent<TextMesh>();
				if (t != null && t.color.a > 0) lines.Add(g.name + ": " + t.text);
			}
			return lines;
		}
	}
}
