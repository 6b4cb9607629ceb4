using System;
using System.IO;
using UnityEngine;

/// <summary>Plays the game as the start does: the example's scenes, frames and input.</summary>
static class Play
{
	static Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "racing-tests-prefs.txt"));
		Scenes.Register();
	}

	/// <summary>A fresh install at the main menu, 5 s after the first scene.</summary>
	public static void Menu()
	{
		PlayerPrefs.DeleteAll();
		Engine.Begin(Scenes.First);
		Engine.Run(5.1f);
	}

	/// <summary>Loads a scene as a script does, and runs its first frame.</summary>
	public static void Go(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>A level with car 1, through the loading scene to the race's first frame.</summary>
	public static void Load(int level)
	{
		Menu();
		PlayerPrefs.SetInt("SelectedPlayerCar", 1);
		PlayerPrefs.SetInt("LevelNumer", level);
		Go("loadingScene");
	}

	/// <summary>Level 1, to the frame after GO.</summary>
	public static void Race()
	{
		Load(1);
		Engine.Run(4);
	}

	public static void Touch(string a, string b) { Engine.Touch(GameObject.Find(a), GameObject.Find(b)); }
	public static bool Drew(string what) { return Engine.Drawn.Exists(d => d.StartsWith(what)); }
	public static bool Printed(string what) { return Engine.Lines.Exists(l => l.Contains(what)); }
}
