// Stand-in for the ad and cross-promotion manager (gameConfigs), an ad service that cannot be had here: it
// shows no ad and logs the page each ad was asked for, and the more-games page.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public static bool ForMobile = true;
	public static string MENU_page = "MENU_page";
	public static string INGAME_page = "INGAME_page";
	public static string LEVELFAIL_page = "LEVELFAIL_page";
	public static string LEVELCOMPLETE_page = "LEVELCOMPLETE_page";

	Vector3 popupPosition;
	float popupSize;

	void Awake()
	{
		mee = this;
		DontDestroyOnLoad(gameObject);
	}

	public void runActions(string page) { Debug.Log("ads: " + page + ", no ad shown"); }

	public void setPoupPos(float x, float y, float z) { popupPosition = new Vector3(x, y, z); }

	public void setPoupSize(float size) { popupSize = size; }

	public static void moreGames() { Debug.Log("more games page asked for"); }
}
