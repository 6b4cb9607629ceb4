// Stand-in for the Unity player's loop, and the host's side of the engine stand-in: register scene builders,
// load a scene, run frames, pass input and contacts, read what was printed and drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The frame step in seconds, before Time.timeScale.</summary>
		public const float Step = 0.02f;
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		/// <summary>What the stand-in printed: sounds, addresses, log lines, errors.</summary>
		public static readonly List<string> Lines = new List<string>();
		/// <summary>What the last frame's OnGUI pass drew.</summary>
		public static readonly List<string> Drawn = new List<string>();
		public static string Scene;
		public static bool Quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool building, loading;
		internal static string pending;
		internal static AsyncOperation operation;
		internal static int frameCount;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Starts afresh: no objects, time 0, no input, then loads the scene.</summary>
		public static void Begin(string scene)
		{
			foreach (GameObject g in objects)
				g.destroyed = true;
			objects.Clear();
			coroutines.Clear();
			Lines.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Quit = loading = false;
			Input.Clear();
			Load(scene);
		}

		static void Load(string scene)
		{
			Action build;
			if (scene == null || !Scenes.TryGetValue(scene, out build))
			{
				Debug.LogError("Level '" + scene + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject g in objects.ToArray())
				if (!g.kept)
					Object.Destroy(g);
			building = true;
			build();
			building = false;
			Scene = scene;
			Drawn.Clear();
			Wake();
		}

		internal static void Wake()
		{
			foreach (MonoBehaviour b in Live(false))
				if (!b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake", null);
				}
		}

		static List<MonoBehaviour> Live(bool enabledOnly)
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is MonoBehaviour && (!enabledOnly || ((MonoBehaviour)c).enabled))
							live.Add((MonoBehaviour)c);
			return live;
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Live(true))
				if (b.started && b.gameObject.activeInHierarchy)
					Call(b, message, null);
		}

		/// <summary>One frame: Start where due, FixedUpdate, Update, coroutines, LateUpdate, OnGUI, then a pending load.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live(true))
				if (!b.started)
				{
					b.started = true;
					IEnumerator routine = Call(b, "Start", null) as IEnumerator;
					if (routine != null)
						b.StartCoroutine_Auto(routine);
				}
			if (Time.timeScale > 0)
				Each("FixedUpdate");
			Each("Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.owner || !c.owner.gameObject.activeInHierarchy)
					coroutines.Remove(c);
				else if (c.frame != frameCount && Time.time >= c.until && (c.operation == null || c.operation.isDone) && !Advance(c))
					coroutines.Remove(c);
			}
			Each("LateUpdate");
			Drawn.Clear();
			GUI.skin = null;
			Each("OnGUI");
			Input.EndFrame();
			if (loading)
			{
				loading = false;
				Load(pending);
				if (operation != null)
					operation.isDone = true;
				operation = null;
			}
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Step); i > 0 && !Quit; i--)
				Frame();
		}

		public static void Click(float x, float y) { Input.Mouse(x, y, false, true); Frame(); }
		public static void Hold(float x, float y) { Input.Mouse(x, y, true, false); Frame(); }
		public static void Release() { Input.Mouse(-1, -1, false, false); Frame(); }
		public static void Key(KeyCode key) { Input.key = key; Frame(); }
		public static void Axis(string name, float value) { Input.axes[name] = value; Frame(); }

		/// <summary>A and B meet: trigger messages where a collider is a trigger, else collision messages, to both.</summary>
		public static void Touch(GameObject a, GameObject b)
		{
			bool trigger = a.collider.isTrigger || b.collider.isTrigger;
			Deliver(a, b, trigger);
			Deliver(b, a, trigger);
			Frame();
		}

		static void Deliver(GameObject self, GameObject other, bool trigger)
		{
			GameObject body = self;
			while (body.rigidbody == null && body.transform.parent != null)
				body = body.transform.parent.gameObject;
			if (body.rigidbody == null)
				body = self;
			Collision collision = new Collision { collider = other.collider, contacts = new[] { new ContactPoint { thisCollider = self.collider, otherCollider = other.collider } } };
			foreach (Component c in body.components.ToArray())
				if (c is MonoBehaviour)
				{
					if (trigger)
						Call(c, "OnTriggerEnter", new object[] { other.collider });
					else
					{
						Call(c, "OnCollisionEnter", new object[] { collision });
						Call(c, "OnCollisionStay", new object[] { collision });
					}
				}
		}

		internal static bool Advance(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Log(e, c.owner, "coroutine");
				return false;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.until = wait != null ? Time.time + wait.seconds : 0;
			c.operation = c.routine.Current as AsyncOperation;
			return true;
		}

		/// <summary>The method of that name taking the given number of arguments, or none; public or not.</summary>
		internal static MethodInfo Method(Type type, string name, int argCount)
		{
			string key = type.FullName + "." + name + argCount;
			MethodInfo found;
			if (!methods.TryGetValue(key, out found))
			{
				foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == name && m.GetParameters().Length == argCount)
						found = m;
				methods[key] = found;
			}
			return found;
		}

		/// <summary>Calls a message on a behaviour if it has it; an exception is printed, as Unity logs it.</summary>
		internal static object Call(Component target, string name, object[] args)
		{
			MethodInfo m = Method(target.GetType(), name, args == null ? 0 : args.Length);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch (Exception e)
			{
				Log(e, target, name);
				return null;
			}
		}

		static void Log(Exception e, Component target, string name)
		{
			Lines.Add(e.GetType().Name + ": " + e.Message + " (" + target.GetType().Name + "." + name + ")");
		}
	}
}
