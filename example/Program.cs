// The start: plays the engine's part. It registers the scenes, loads the first and runs the frame loop, reading
// typed commands, one a line; after each it prints what the stand-ins printed, the scene and what the frame drew.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	const string Usage = "commands: wait S | click X Y | hold X Y | release | key NAME | axis NAME V | touch A B";

	public static void Main()
	{
		Scenes.Register();
		Engine.Begin(Scenes.First);
		Engine.Frame();
		Show();
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			try
			{
				string scene = Engine.Scene;
				Do(words);
				// A new scene shows from its first frame.
				if (Engine.Scene != scene)
					Engine.Frame();
				Show();
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("? " + e.Message + "\n" + Usage);
			}
		}
	}

	static void Do(string[] w)
	{
		switch (w[0])
		{
			case "wait": Engine.Run(Number(w[1])); break;
			case "click": Engine.Click(Number(w[1]), Number(w[2])); break;
			case "hold": Engine.Hold(Number(w[1]), Number(w[2])); break;
			case "release": Engine.Release(); break;
			case "key": Engine.Key(Enum.Parse<KeyCode>(w[1])); break;
			case "axis": Engine.Axis(w[1], Number(w[2])); break;
			case "touch": Engine.Touch(Find(w[1]), Find(w[2])); break;
			default: throw new FormatException("unknown command " + w[0]);
		}
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static GameObject Find(string name)
	{
		GameObject found = GameObject.Find(name);
		if (found == null)
			throw new ArgumentException("no active object named " + name);
		return found;
	}

	static void Show()
	{
		foreach (string line in Engine.Lines)
			Console.WriteLine("  " + line);
		Engine.Lines.Clear();
		Console.WriteLine("-- " + Engine.Scene);
		foreach (string drawn in Engine.Drawn)
			Console.WriteLine(drawn.Replace("\n", "\\n"));
	}
}
