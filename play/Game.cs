// The start: does the engine player's part. It builds the five scenes, loads Splash and runs the
// device's typed commands.
using System;
using UnityEngine;

public static class Game
{
	/// <summary>Registers the scenes and loads the first one.</summary>
	public static void Boot()
	{
		Player.SceneLoader = Build;
		Player.LoadScene("Splash");
	}

	static void Build(string scene)
	{
		if (scene == "Game")
		{
			UnityEngine.Object.Instantiate(Resources.Load("Prefabs/pfb_Spawner", typeof(GameObject)));
			return;
		}
		var camera = new GameObject("CAMERA");
		camera.AddComponent(typeof(Camera));
		camera.AddComponent(scene == "Splash" ? typeof(scr_Splash) : scene == "Shop" ? typeof(scr_Shop) : scene == "Options" ? typeof(scr_Options) : typeof(scr_Stats));
		if (scene == "Shop" || scene == "Options") camera.AddComponent(typeof(StoreStandIn));
	}

	/// <summary>Runs one typed command; false once the program is to end.</summary>
	public static bool Command(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		switch (words[0])
		{
			case "wait": Device.Wait(int.Parse(words[1])); break;
			case "tap": Device.Tap(words[1]); break;
			case "drag": Device.Drag(words[1], float.Parse(words[2])); break;
			case "key": Device.Key(words[1]); break;
			case "fps": Device.Fps(int.Parse(words[1])); break;
			case "seed": Device.Seed(int.Parse(words[1])); break;
			case "tilt": Device.Tilt(float.Parse(words[1]), float.Parse(words[2])); break;
			case "show": foreach (string shown in Device.Show()) Console.WriteLine(shown); break;
			case "quit": Application.Quit(); break;
			default: Console.WriteLine("commands: wait N, tap NAME, drag NAME DX, key NAME, fps N, seed N, tilt X Y, show, quit"); break;
		}
		if (!Player.Quitting) return true;
		Console.WriteLine("quit");
		return false;
	}
}
