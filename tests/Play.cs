using System;
using System.IO;
using UnityEngine;

// Drives the example host as a player would: commands split by ';', from a new start unless going on.
// Returns what it printed, cut at each "scene " line, so that [1] is what the first show printed, and so on.
static class Play
{
	public const string Menu = "wait 2;";
	public const string Level1 = "wait 2; click playGui; wait 1; click selectionBtn1; wait 0.1; click helpText;";

	public static string[] Run(string commands, bool goOn = false)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			if (!goOn) Host.Start();
			foreach (string line in commands.Split(';')) Host.Do(line);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString().Split("scene ");
	}

	public static float Alpha(string name) { return GameObject.Find(name).GetComponent<GUITexture>().color.a; }
}
