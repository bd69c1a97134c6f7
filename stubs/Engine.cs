// The Unity engine stand-in's host entry, the one part that is not a Unity API: the host resets the engine,
// registers a builder for each scene in build order, sets the input and runs frames; the objects, PlayerPrefs
// and the texts of the last frame are open to it for printing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly Dictionary<string, object> Prefs = new Dictionary<string, object>();
		public static readonly List<string> Texts = new List<string>();
		public static Vector3 mousePosition, acceleration;
		public static bool mouseDown, mouseUp;

		internal static bool repaint;
		internal static int pendingLevel = -1;
		internal static readonly List<GameObject> Destroying = new List<GameObject>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		static int frame;

		class Timer
		{
			public MonoBehaviour owner;
			public float at;
			public int frame;
			public Action run;
		}

		// A new start: no objects, no scenes, no saved preferences, the clock at zero, no one signed in.
		public static void Reset(int width, int height)
		{
			Kill(Objects.ToList());
			scenes.Clear();
			timers.Clear();
			Destroying.Clear();
			Prefs.Clear();
			Texts.Clear();
			PlayGameServices.Clear();
			Screen.width = width;
			Screen.height = height;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			mousePosition = acceleration = Vector3.zero;
			mouseDown = mouseUp = false;
			pendingLevel = -1;
		}

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

		internal static string SceneName(int index) { return index < scenes.Count ? scenes[index].Key : ""; }

		public static void Frame(float step)
		{
			frame++;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live())
				if (!b.started && Running(b))
				{
					b.started = true;
					Call(b, "Start", null);
				}
			foreach (MonoBehaviour b in Live())
				if (b.started && Running(b)) Call(b, "Update", null);
			foreach (Timer t in timers.ToList())
				if (t.frame < frame && Time.time >= t.at && timers.Remove(t) && !t.owner.destroyed) t.run();
			Texts.Clear();
			List<MonoBehaviour> drawing = Live();
			for (int pass = 0; pass < 2; pass++)
			{
				repaint = pass == 1;
				foreach (MonoBehaviour b in drawing)
					if (b.started && Running(b)) Call(b, "OnGUI", null);
			}
			while (Destroying.Count > 0)
			{
				GameObject root = Destroying[0];
				Destroying.RemoveAt(0);
				Kill(Objects.Where(o => o.IsUnder(root)).ToList());
			}
			if (pendingLevel >= 0) Load();
		}

		static List<MonoBehaviour> Live() { return Objects.ToList().SelectMany(o => o.Scripts()).ToList(); }

		static bool Running(MonoBehaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

		static void Load()
		{
			int level = pendingLevel;
			pendingLevel = -1;
			Kill(Objects.Where(o => !Objects.Any(k => k.kept && o.IsUnder(k))).ToList());
			Application.loadedLevel = level;
			scenes[level].Value();
		}

		static void Kill(List<GameObject> dying)
		{
			foreach (GameObject o in dying.Where(o => o.activeInHierarchy).ToList())
				foreach (MonoBehaviour b in o.Scripts()) Call(b, "OnDisable", null);
			foreach (GameObject o in dying)
			{
				o.destroyed = true;
				foreach (Component c in o.components) c.destroyed = true;
				Objects.Remove(o);
			}
		}

		internal static void Awake(MonoBehaviour b)
		{
			b.awoken = true;
			Call(b, "Awake", null);
		}

		internal static void Schedule(MonoBehaviour owner, float delay, Action run)
		{
			timers.Add(new Timer { owner = owner, at = Time.time + delay, frame = frame, run = run });
		}

		// A coroutine runs to its first yield at once, then on from each yield when its wait is over.
		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (!routine.MoveNext()) return;
			}
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message);
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Schedule(owner, wait == null ? 0 : wait.seconds, () => Step(owner, routine));
		}

		internal static MethodInfo Method(MonoBehaviour b, string name)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(b.GetType(), name);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == name);
			return m;
		}

		// Calls a script's method by name, with the value where it takes one; an exception is logged, as Unity does.
		internal static bool Call(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = Method(b, name);
			if (m == null) return false;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}
	}
}
