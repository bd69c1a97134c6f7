// The example host that starts Ball In Basket: it does Unity's part and no more. It builds the four scenes as
// their scene files would, runs frames of 1/60 s, and reads one command a line from standard input:
// wait S, click NAME, tilt X Y, enter NAME, background, show, show NAME; a line starting with # is skipped.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// A wait of S seconds runs round(S × 60) frames of this length: wait 0.5 gives 30, and wait
	/// 0.001 gives none.
	/// </summary>
	const float Step = 1 / 60f;

	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) Do(line);
	}

	public static void Start()
	{
		// Clears all state left by an earlier run, so Start can begin a fresh game.
		Engine.Reset(1366, 768);
		new GameObject("gameConfigs").AddComponent<gameConfigs>();
		// The build index follows the order the scenes are added: Menu 0, LevelSelection 1, InGame
		// 2, LevelComplete 3.
		Engine.AddScene("Menu", BuildMenu);
		Engine.AddScene("LevelSelection", () => { Camera(); Add<LevelSelection>(new GameObject("LevelSelection")); });
		Engine.AddScene("InGame", BuildInGame);
		Engine.AddScene("LevelComplete", BuildLevelComplete);
		// LoadLevel only marks the scene as pending; the zero-length frame loads it at its end, so
		// the menu's scripts get Start on the first later frame.
		Application.LoadLevel("Menu");
		Engine.Frame(0);
	}

	static void BuildMenu()
	{
		Camera();
		MenuManager menu = Add<MenuManager>(new GameObject("MenuManager"));
		// A y of -1 puts this rect a full screen height down, from -768 to -683 here, so show
		// omits it and click skips it until it moves.
		Place(menu.soundP.gameObject, 0.607f, -1, 3);
		// The inset is scaled from a 1366 × 768 layout: 85 × 85 pixels here, and 42.5 × 42.5 at
		// 683 × 384.
		menu.soundP.pixelInset = new Rect(0, 0, Screen.width * 85 / 1366f, Screen.height * 85 / 768f);
		Add<GSConfig>(new GameObject("GSConfig"));
	}

	static void BuildInGame()
	{
		Camera();
		GameObject manager = new GameObject("GameManager") { tag = "GameManager" };
		GameManager game = manager.AddComponent<GameManager>();
		// This is set before Fill, which skips fields that already have a value, so the panel is
		// not replaced by a bare child.
		game.levelFails = Panel<LevelFails>("levelFails", manager);
		Fill(game);
		Place(game.pauseGui.gameObject, 0.95f, 0.9f, 1);
		Place(game.TiltY.gameObject, 0.74f, 0.02f, 1);
		Place(game.timeGui.gameObject, 0.45f, 0.9f, 1);
		Place(game.helpText.gameObject, 0.18f, 0.5f, 1);
		Place(game.helpSymbol.gameObject, 0.45f, 0.6f, 1);
		Add<Tiltme>(manager);
		Add<TimeManager>(manager);
		// Ten triggers sit on x = 2i − 9, from -9 to 9; s is set only after AddComponent's Awake
		// and Fill have run.
		string[] kinds = { "DPoint", "ForceUpPoint", "b3On", "ForceC", "ForceXP", "ForceXN", "ForceZP", "ForceZN", "ForceBack", "ForceFront" };
		for (int i = 0; i < kinds.Length; i++)
			Add<onTriggerP>(Place(new GameObject(kinds[i]), i * 2 - 9, 0, 4)).s = kinds[i];
		Add<onTriBall>(Place(new GameObject("pit"), 0, -3, 0));
		new GameObject("board3Door").AddComponent<Animator>();
		Place(new GameObject("DBoard4"), 6, 0, 8);
		// The balls sit at x -1.5 to 1.5; enter takes the first active Player in creation order,
		// so ball1 goes first.
		for (int i = 1; i <= 4; i++)
		{
			GameObject ball = Place(Child("ball" + i, new GameObject("ball" + i + "Holder")), i - 2.5f, 0.5f, 0);
			ball.tag = "Player";
			ball.AddComponent<Collider>();
			ball.AddComponent<Rigidbody>();
			ball.AddComponent<ballReset>();
		}
	}

	static void BuildLevelComplete()
	{
		Camera();
		GameObject holder = new GameObject("LevelManager");
		LevelManager manager = holder.AddComponent<LevelManager>();
		manager.levelComplete = Panel<LevelComplete>("levelComplete", holder);
		manager.levelWin = Panel<LevelComplete>("levelWin", holder);
	}

	static void Camera() { new GameObject("Main Camera") { tag = "MainCamera" }; }

	static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		// Only the parent link is set; positions stay world positions, while activity and
		// destruction follow the parent.
		child.transform.parent = parent.transform;
		return child;
	}

	static GameObject Place(GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static GameObject Panel<T>(string name, GameObject parent) where T : MonoBehaviour, new()
	{
		GameObject panel = Child(name, parent);
		// The panel is made inactive before the script is added, so the script's Awake waits for
		// the first SetActive(true).
		panel.SetActive(false);
		Add<T>(panel);
		return panel;
	}

	static T Add<T>(GameObject go) where T : MonoBehaviour, new() { return Fill(go.AddComponent<T>()); }

	// As the scene's inspector values would: each empty GUITexture, GameObject and GUISkin field gets a new
	// object named after it, a child of the script's object; a GUITexture shows a texture of that name.
	static T Fill<T>(T script) where T : MonoBehaviour
	{
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// A field that already has a value, such as levelFails, is kept.
			if (field.GetValue(script) != null) continue;
			if (field.FieldType == typeof(GUISkin)) field.SetValue(script, new GUISkin { name = field.Name });
			else if (field.FieldType == typeof(GameObject)) field.SetValue(script, Child(field.Name, script.gameObject));
			else if (field.FieldType == typeof(GUITexture))
			{
				GUITexture texture = Child(field.Name, script.gameObject).AddComponent<GUITexture>();
				texture.texture = new Texture { name = field.Name };
				field.SetValue(script, texture);
			}
		}
		return script;
	}

	public static void Do(string line)
	{
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		// Runs of spaces and tabs count as one; a blank line, or a line whose first word starts
		// with #, does nothing.
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		switch (words[0])
		{
			case "wait":
				for (int i = (int)Math.Round(Number(words[1]) * 60); i > 0; i--) Engine.Frame(Step);
				break;
			case "click":
				Click(words[1]);
				break;
			case "tilt":
				// The tilt holds for every later frame until the next tilt; no frame runs here.
				Engine.acceleration = new Vector3(Number(words[1]), Number(words[2]), 0);
				break;
			case "enter":
				Enter(words[1]);
				break;
			case "background":
				// Copying the list first lets a handler create objects without breaking the loop.
				foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy).ToList())
					o.SendMessage("OnApplicationPause", true, SendMessageOptions.DontRequireReceiver);
				Engine.Frame(Step);
				break;
			case "show":
				if (words.Length > 1) ShowObject(words[1]);
				else Show();
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	static GUITexture[] Textures()
	{
		return Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<GUITexture>()).Where(t => t != null).ToArray();
	}

	// A finger touches the centre of the texture for one frame and lifts the next.
	static void Click(string name)
	{
		// The first same-named texture whose centre is on the screen is used; the sound button's
		// centre is at 0.607 × 1366 + 42.5 ≈ 871.7 in x.
		foreach (GUITexture texture in Textures().Where(t => t.gameObject.name == name))
		{
			Rect r = texture.GetScreenRect();
			Vector3 centre = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
			if (centre.x < 0 || centre.x >= Screen.width || centre.y < 0 || centre.y >= Screen.height) continue;
			// The centre is in the same bottom-up pixels as Input.mousePosition; mouseDown lasts
			// one frame and mouseUp the next, so a click takes 2/60 s.
			Engine.mousePosition = centre;
			Engine.mouseDown = true;
			Engine.Frame(Step);
			Engine.mouseDown = false;
			Engine.mouseUp = true;
			Engine.Frame(Step);
			Engine.mouseUp = false;
			return;
		}
		Console.WriteLine("click " + name + ": not on the screen, nothing touched");
	}

	// The next ball still in play rolls to the trigger and enters it.
	static void Enter(string name)
	{
		// Both searches see only active objects, so a hidden trigger is reported as no such
		// trigger.
		GameObject trigger = GameObject.Find(name), ball = GameObject.FindWithTag("Player");
		if (trigger == null || ball == null)
		{
			Console.WriteLine("enter " + name + ": " + (trigger == null ? "no such trigger" : "no ball in play"));
			return;
		}
		ball.transform.position = trigger.transform.position;
		// A trigger without an OnTriggerEnter handler stays silent; one frame then runs.
		trigger.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
		Engine.Frame(Step);
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (GUITexture texture in Textures())
		{
			Rect r = texture.GetScreenRect();
			if (r.x < Screen.width && r.x + r.width > 0 && r.y < Screen.height && r.y + r.height > 0)
				Console.WriteLine("texture " + texture.gameObject.name + " " + Text(r.x, r.y, r.width, r.height) + " " + texture.texture.name);
		}
		foreach (string text in Engine.Texts) Console.WriteLine("text " + text);
		// Sorting by ordinal key makes the output independent of the order in which the prefs were
		// set.
		foreach (var pref in Engine.Prefs.OrderBy(p => p.Key, StringComparer.Ordinal))
			Console.WriteLine("pref " + pref.Key + " " + pref.Value);
		Console.WriteLine("volume " + Text(AudioListener.volume));
	}

	static void ShowObject(string name)
	{
		// Unlike GameObject.Find, this also finds inactive objects.
		GameObject o = Engine.Objects.FirstOrDefault(x => x.name == name);
		if (o == null)
		{
			Console.WriteLine("no object " + name);
			return;
		}
		Vector3 p = o.transform.position, a = o.transform.eulerAngles;
		Console.WriteLine("object " + name + " active " + (o.activeInHierarchy ? "true" : "false") + " position " + Text(p.x, p.y, p.z) + " angles " + Text(a.x, a.y, a.z));
		Rigidbody body = o.GetComponent<Rigidbody>();
		if (body != null) Console.WriteLine("velocity " + Text(body.velocity.x, body.velocity.y, body.velocity.z));
	}

	/// <summary>
	/// The invariant culture reads 0.5 the same way in every locale; text that is not a number
	/// throws FormatException.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// At most three decimals are printed and trailing zeros are dropped: 2 gives 2, and 1.23456
	/// gives 1.235.
	/// </summary>
	static string Text(params float[] values) { return string.Join(" ", values.Select(v => v.ToString("0.###", CultureInfo.InvariantCulture))); }
}
