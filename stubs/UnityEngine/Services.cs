// Stand-in for Unity's services the scripts call: Application, PlayerPrefs, Input, Time, Screen, Debug, Gizmos,
// and audio (AudioSource prints what it plays). AudioClip and Texture are blank placeholders with a name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

	public enum KeyCode { None, Escape }

	public static class Application
	{
		/// <summary>
		/// This is always LinuxPlayer on any machine, while Unity reports the platform that is
		/// actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.pending = name;
			Engine.loading = true;
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			// Loads at the end of the frame just as LoadLevel does, unlike Unity, which loads in
			// the background over several frames.
			LoadLevel(name);
			return Engine.operation = new AsyncOperation();
		}

		public static void OpenURL(string url) { Engine.Lines.Add("open URL " + url); }

		public static void Quit()
		{
			Engine.Lines.Add("quit");
			Engine.Quit = true;
		}
	}

	/// <summary>Kept in a small text file, key=value a line, so values last between runs; PLAYERPREFS_FILE chooses it.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string path;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";
					values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { return HasKey(key) ? int.Parse(values[key], CultureInfo.InvariantCulture) : 0; }
		public static float GetFloat(string key) { return HasKey(key) ? float.Parse(values[key], CultureInfo.InvariantCulture) : 0; }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		/// <summary>Written out when a value changes.</summary>
		static void Set(string key, string value)
		{
			string old;
			if (Values.TryGetValue(key, out old) && old == value)
				return;
			values[key] = value;
			Save();
		}

		static void Save() { File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value)); }
	}

	/// <summary>Set by the host: the mouse in screen pixels (top left is 0,0), keys pressed this frame, axes, tilt.</summary>
	public static class Input
	{
		public static Vector3 acceleration;
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static KeyCode key;
		internal static bool held, clicked;
		internal static float mouseX = -1, mouseY = -1;

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetKeyDown(KeyCode k) { return key == k; }

		internal static void Mouse(float x, float y, bool hold, bool click)
		{
			mouseX = x;
			mouseY = y;
			held = hold;
			clicked = click;
		}

		internal static void EndFrame()
		{
			key = KeyCode.None;
			clicked = false;
		}

		internal static void Clear()
		{
			axes.Clear();
			EndFrame();
			Mouse(-1, -1, false, false);
		}
	}

	public static class Time
	{
		/// <summary>Scaled seconds since the start.</summary>
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Lines.Add(message.ToString()); }
		public static void LogError(object message) { Engine.Lines.Add("error: " + message); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawIcon(Vector3 center, string name) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public void Play() { Print("play", clip); }
		public void Stop() { Print("stop", clip); }
		public void PlayOneShot(AudioClip oneShot) { Print("play once", oneShot); }

		void Print(string what, AudioClip played)
		{
			Engine.Lines.Add(string.Format(CultureInfo.InvariantCulture, "sound: {0} {1} at volume {2:0.###}", what, played == null ? "none" : played.name, volume));
		}
	}
}
