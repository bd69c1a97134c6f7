// Stand-in for the share plugin (RateMeListener): the phone's share sheet, here a line saying what would be shared.
using UnityEngine;

public class RateMeListener
{
	public static void shareNew(string imageUrl, string title, string text) { Debug.Log("share: " + title + " - " + text + " (" + imageUrl + ")"); }
}
