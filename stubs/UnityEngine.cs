// Stand-in for the Unity 4 engine (namespace UnityEngine): the types and members that the game's scripts and
// the example host use, each doing in its plainest form what Unity documents. Physics and rendering are not
// rebuilt: the host raises the triggers, and the screen is the GUITextures' rects and the texts GUI draws.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static Object Instantiate(Object original)
		{
			GameObject g = original as GameObject;
			return Instantiate(original, g != null ? g.transform.position : Vector3.zero, g != null ? g.transform.rotation : Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			// The copy is an empty object with only a transform; Unity's Instantiate also copies
			// the original's components and children.
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Only a GameObject can be passed here, and a component throws InvalidCastException;
		/// Unity's Destroy also accepts a component and removes just that component.
		/// </summary>
		public static void Destroy(Object obj) { Engine.Destroying.Add((GameObject)obj); }

		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			if (inScene) Engine.Objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool IsUnder(GameObject root)
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.gameObject == root) return true;
			return false;
		}

		internal IEnumerable<MonoBehaviour> Scripts() { return components.OfType<MonoBehaviour>().ToList(); }

		// Awake for scripts that become active for the first time, OnDisable for those that stop being active.
		public void SetActive(bool value)
		{
			List<GameObject> tree = Engine.Objects.Where(o => o.IsUnder(this)).ToList();
			List<bool> before = tree.Select(o => o.activeInHierarchy).ToList();
			active = value;
			for (int i = 0; i < tree.Count; i++)
				if (before[i] != tree[i].activeInHierarchy)
					foreach (MonoBehaviour b in tree[i].Scripts())
						if (!value) Engine.Call(b, "OnDisable", null);
						else if (!b.awoken) Engine.Awake(b);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.go = this;
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			// Only Awake runs; this stub never calls OnEnable, whereas Unity calls it after Awake
			// for an active script.
			if (b != null && activeInHierarchy) Engine.Awake(b);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour b in Scripts())
				received |= Engine.Call(b, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

		public static GameObject FindWithTag(string tag) { return Engine.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { go.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Engine.Schedule(this, time, () => Engine.Call(this, methodName, null)); }

		public void StartCoroutine(string methodName, object value)
		{
			Engine.Step(this, (System.Collections.IEnumerator)Engine.Method(this, methodName).Invoke(this, new[] { value }));
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Positions are kept in world space only: nothing in the game needs a child placed relative to its parent.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;

		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public void Translate(Vector3 translation) { position = position + rotation * translation; }

		public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)), yaw = Math.Atan2(d.x, d.z);
			rotation = Quaternion.Euler((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static Vector3 ClampMagnitude(Vector3 vector, float maxLength)
		{
			float length = (float)Math.Sqrt(vector.x * vector.x + vector.y * vector.y + vector.z * vector.z);
			return length > maxLength ? vector * (maxLength / length) : vector;
		}
	}

	// Unity's Euler order: a rotation about z, then about x, then about y.
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion Euler(float x, float y, float z) { return About(0, 1, 0, y) * About(1, 0, 0, x) * About(0, 0, 1, z); }

		static Quaternion About(float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public Vector3 eulerAngles
		{
			get
			{
				double ex = Math.Asin(Math.Max(-1, Math.Min(1, -2 * (y * z - w * x))));
				double ey = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				double ez = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees(double radians)
		{
			// Rounding to four decimals happens only in this stub; Unity returns the unrounded
			// angle.
			return (float)((Math.Round(radians * 180 / Math.PI, 4) % 360 + 360) % 360);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			                      a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			                      a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			                      a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public class Texture : Object { }

	public class Font : Object { }

	public class AudioClip : Object { }

	public class Collider : Component { }

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;

		// The transform's position is a fraction of the screen; the inset moves and sizes the rect in pixels.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			// This stub ignores localScale; in Unity, a GUITexture's size also includes the
			// transform's scale multiplied by the screen size.
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), box = new GUIStyle(), button = new GUIStyle();
	}

	// OnGUI runs twice a frame; what the second (Repaint) call draws is what the frame shows.
	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;

		public static void Label(Rect position, string text)
		{
			// Nothing is drawn and the position is ignored; only the repaint pass records the
			// text.
			if (Engine.repaint) Engine.Texts.Add(text);
		}

		public static bool Button(Rect position, string text)
		{
			Label(position, text);
			Vector3 mouse = Input.mousePosition;
			// This returns true in the frame the mouse button goes down; Unity's GUI.Button
			// returns true when the button is released over it.
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector3(mouse.x, Screen.height - mouse.y, 0));
		}
	}

	public static class PlayerPrefs
	{
		public static int GetInt(string key) { object v; return Engine.Prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { Engine.Prefs[key] = value; }
		public static string GetString(string key) { object v; return Engine.Prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { Engine.Prefs[key] = value; }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }
		public static Vector3 acceleration { get { return Engine.acceleration; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.mouseUp; }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Mathf
	{
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		internal static void LogError(object message) { Console.WriteLine("error: " + message); }
	}

	public static class Resources
	{
		// Looks in the Resources folder copied beside the build: a .wav is a clip, a .prefab an object not in the scene.
		public static Object Load(string path)
		{
			// Only the file's existence is checked, so a prefab gives an object with no components
			// that is not in the scene, and other file types give null; Unity loads the asset
			// itself, with its components.
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".wav")) return new AudioClip { name = path };
			if (File.Exists(file + ".prefab")) return new GameObject(path, false);
			return null;
		}
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Debug.Log("sound " + clip.name + " at volume " + AudioListener.volume);
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Engine.SceneName(loadedLevel); } }

		public static void LoadLevel(int index) { Engine.pendingLevel = index; }

		public static void LoadLevel(string name)
		{
			int index = Engine.SceneIndex(name);
			if (index < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else LoadLevel(index);
		}
	}

	// Physics itself is the engine's and is not rebuilt: a force changes the velocity as one 0.02 s step would.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public void AddForce(float x, float y, float z) { velocity = velocity + new Vector3(x, y, z) / mass * 0.02f; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		/// <summary>
		/// The value is only stored and no animation plays, unlike Unity's Animator, which drives
		/// its state machine from it.
		/// </summary>
		public void SetInteger(string name, int value) { integers[name] = value; }
	}
}
