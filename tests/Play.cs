using System;
using System.IO;
using System.Linq;
using UnityEngine;

// Drives the example host as a player would: commands split by ';', from a new start unless going on.
// Returns what it printed, cut at each "scene " line, so that [1] is what the first show printed, and so on.
static class Play
{
	public const string Menu = "wait 2;";
	public const string Level1 = "wait 2; click playGui; wait 1; click selectionBtn1; wait 0.1; click helpText;";

	// Balls each level needs, as a player finds them: level 7 takes three.
	static readonly int[] Balls = { 0, 1, 2, 2, 2, 2, 2, 3, 2, 3, 2, 3, 3, 3, 3, 4, 3, 4, 3, 4, 4 };

	// From the start to the level-complete screen of the last level, each level won at once, with a show there.
	public static string Through(int last)
	{
		string commands = Level1 + "enter DPoint; wait 4; show;";
		// Each next level starts from the complete screen after 1.5 s. Through(n) therefore makes
		// n shows, and [n] is level n's screen.
		for (int level = 2; level <= last; level++)
			commands += "wait 1.5; click plBtnGui;" + string.Concat(Enumerable.Repeat("enter DPoint;", Balls[level])) + "wait 4; show;";
		return commands;
	}

	public static string[] Run(string commands, bool goOn = false)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			// With goOn, the state from the previous run is kept.
			if (!goOn) Host.Start();
			foreach (string line in commands.Split(';')) Host.Do(line);
		}
		finally
		{
			// Restored in finally, so a failing command does not leave the console captured.
			Console.SetOut(console);
		}
		// [0] holds what was printed before the first show.
		return output.ToString().Split("scene ");
	}

	public static float Alpha(string name) { return GameObject.Find(name).GetComponent<GUITexture>().color.a; }
}
