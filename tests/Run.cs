// A fresh game for each test, in this process: the engine stand-in reset, prefs in a temporary file,
// global's statics back to their first values, then the start's own boot and typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Run
{
	static readonly Dictionary<FieldInfo, object> first = typeof(global).GetFields(BindingFlags.Static | BindingFlags.Public)
		.ToDictionary(f => f, f => f.GetValue(null));
	static StringWriter output;
	public static string PrefsFile;

	/// <summary>Starts a new game whose prefs file holds these KEY=VALUE lines.</summary>
	public static void New(params string[] prefs)
	{
		foreach (var field in first) field.Key.SetValue(null, field.Value);
		PrefsFile = Path.GetTempFileName();
		File.WriteAllLines(PrefsFile, prefs);
		Environment.SetEnvironmentVariable("PLAYER_PREFS", PrefsFile);
		Player.Reset();
		StoreStandIn.PayForTests(false);
		output = new StringWriter();
		Console.SetOut(output);
		Game.Boot();
	}

	/// <summary>Starts a new game with these prefs and taps the title's BUTTON, which opens a scene.</summary>
	public static void Open(string button, params string[] prefs)
	{
		New(prefs);
		Do("wait 20", "tap " + button, "wait 20");
	}

	/// <summary>Runs typed commands and returns what they printed.</summary>
	public static string Do(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands) Game.Command(command);
		return output.ToString().Substring(from);
	}

	public static List<string> Show() { return Device.Show(); }

	public static Dictionary<string, int> Prefs()
	{
		return File.ReadAllLines(PrefsFile).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
	}
}
