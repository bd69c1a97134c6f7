// Replacement for iTween, which no registry here serves, written from the game's calls: MoveTo, FadeTo and
// ScaleTo with "x", "y", "alpha", "time", "delay" and "easetype" ("spring" or "easeOutQuint"), in scaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	class Tween
	{
		public string kind, ease;
		public Hashtable args;
		public float delay, time, clock;
		public bool begun;
		public Vector3 from, to;
	}

	readonly List<Tween> tweens = new List<Tween>();

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, "move", args); }

	public static void FadeTo(GameObject target, Hashtable args) { Add(target, "fade", args); }

	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, "scale", args); }

	// A new tween of a kind replaces the one of that kind still running on the object.
	static void Add(GameObject target, string kind, Hashtable args)
	{
		iTween runner = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		runner.tweens.RemoveAll(t => t.kind == kind);
		runner.tweens.Add(new Tween { kind = kind, args = args, ease = (string)args["easetype"], delay = Number(args, "delay"), time = Number(args, "time") });
	}

	static float Number(Hashtable args, string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0; }

	void Update()
	{
		foreach (Tween t in tweens.ToArray())
		{
			t.clock += Time.deltaTime;
			if (t.clock < t.delay) continue;
			if (!t.begun)
			{
				t.begun = true;
				t.from = t.to = Read(t.kind);
				if (t.args.ContainsKey("x")) t.to.x = Number(t.args, "x");
				if (t.args.ContainsKey("y")) t.to.y = Number(t.args, "y");
				if (t.args.ContainsKey("alpha")) t.to.x = Number(t.args, "alpha");
			}
			float p = t.time > 0 ? Math.Min(1, (t.clock - t.delay) / t.time) : 1;
			Write(t.kind, p < 1 ? t.from + (t.to - t.from) * Ease(t.ease, p) : t.to);
			if (p >= 1) tweens.Remove(t);
		}
	}

	// "spring" overshoots a little, then settles; "easeOutQuint" goes fast, then slow.
	static float Ease(string ease, float p)
	{
		if (ease == "spring") return 1 - (float)(Math.Pow(1 - p, 4) * Math.Cos(p * 2.5 * Math.PI));
		return 1 - (float)Math.Pow(1 - p, 5);
	}

	Vector3 Read(string kind)
	{
		if (kind == "move") return transform.position;
		if (kind == "scale") return transform.localScale;
		return new Vector3(GetComponent<GUITexture>().color.a, 0, 0);
	}

	void Write(string kind, Vector3 value)
	{
		if (kind == "move") transform.position = value;
		else if (kind == "scale") transform.localScale = value;
		else
		{
			GUITexture texture = GetComponent<GUITexture>();
			Color c = texture.color;
			c.a = value.x;
			texture.color = c;
		}
	}
}
