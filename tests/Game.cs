using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine and the scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scenes as a player would: a fresh run, then the example's commands.
/// </summary>
static class Game
{
	/// <summary>
	/// A new run of the game on that scene, with those PlayerPrefs stored before it loads.
	/// </summary>
	public static void Start(string scene, params (string key, int value)[] prefs)
	{
		GlobalScript.showDialog = true;
		GlobalScript.spark = 0;
		enemyDie.died = false;
		mainmenu.isBack = false;
		CharterScript.isMove = true;
		Program.Boot("Settings", null);
		foreach (var (key, value) in prefs)
			PlayerPrefs.SetInt(key, value);
		Application.LoadLevel(scene);
		Program.Run(2);
	}

	/// <summary>
	/// Runs the commands and returns what the game printed meanwhile.
	/// </summary>
	public static string Do(params string[] commands)
	{
		StringWriter said = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(said);
		try
		{
			foreach (string c in commands)
				Program.Command(c);
		}
		finally
		{
			Console.SetOut(console);
		}
		return said.ToString();
	}

	public static GameObject Get(string name) { return Engine.objects.First(g => g.name == name); }

	public static bool Shown(string name) { return GameObject.Find(name); }

	public static string Text(string name) { return Get(name).GetComponent<TextMesh>().text; }

	public static int Count(string text, string part) { return text.Split(part).Length - 1; }
}
