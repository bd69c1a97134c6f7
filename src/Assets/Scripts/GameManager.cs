/*
 * Runs one level scene: at start it sizes the GUI textures to the screen, hides the pause popup,
 * shows the help text on level 1 and asks the "GameManager"-tagged object to set up its tables.
 * Each frame it hit-tests the on-screen buttons for pause, resume, retry, home, more games and
 * tilt reset. Other code sends it LoadLevel and LevelFails messages. When the level's ball target
 * is met, it scores the remaining time and later loads the completion scene. Pause and help state
 * live in PlayerPrefs strings, so other scripts can read them.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	
	GameObject GameM;
	//GUI Textures
	public GUITexture pauseGui;
	public GUITexture TiltY;
	public GUITexture homeGui;
	public GUITexture playGui;
	public GUITexture pauseBoard;
	public GUITexture moreGui;
	public GUITexture retryGui;
	public GUITexture timeGui;
	public GUITexture pauseTitle;

	//Public Variables
	public static float ballMagnitude;
	public GUITexture helpText;
	public GUITexture helpSymbol;
	//Private Variables
	Vector3 pauseBoardPos = new Vector3 (0.3f, 0.3f, 1.0f);
	Vector3 homeGuiPos = new Vector3 (0.332f, 0.24f, 1.2f);
	Vector3 moreGamePos = new Vector3 (0.43f, 0.24f, 1.2f);
	Vector3 playPos = new Vector3 (0.622f, 0.24f, 1.2f);
	Vector3 retryPos = new Vector3 (0.525f, 0.24f, 1.2f);
	Vector3 pauseTitlePos = new Vector3 (0.42f, 0.63f, 2.1f);
	/// <summary>
	/// Last button pressed, so that its tint can be reset to defaultColor on the next mouse
	/// release.
	/// </summary>
	GUITexture currentClickBtn;
	Color defaultColor = new Color (0.5f, 0.5f, 0.5f, 0.5f);
	Color clickColor = new Color (0.15f, 0.15f, 0.15f, 0.416f);
	public GameObject testGTextue;
	/// <summary>
	/// Reference resolution the texture pixel sizes below were laid out for; GuiTextureSizer scales
	/// against it.
	/// </summary>
	float buildTexPageWidth = 1280.0f;
	float buildTexPageHeight = 800.0f;

	/// <summary>
	/// Static so other scripts can add to it; LoadLevel compares it with the level's target and
	/// resets it to 0 once that target is met.
	/// </summary>
	public static  int ballCount;
	//Gameover Object
	public GameObject levelFails;
	
	void Start ()
	{

		// The "pause" string is the shared paused flag. It is cleared here because PlayerPrefs
		// keeps it between scenes and runs.
		PlayerPrefs.SetString ("pause", "false");
		if (gameConfigs.mee) {

			print ("testing for menu add...........");
			gameConfigs.mee.runActions (gameConfigs.INGAME_page);
		}
		MenuManager.bgPlaying = false;
		ballCount = 0;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		ballMagnitude = 1.5f;
		SetTexture ();
		SetPlayerPrefLevel ();
		// Must run after SetTexture, which calls HidePausePopUp, so the level starts unpaused with
		// timeScale at 1.
		GameM = GameObject.FindWithTag ("GameManager");
		GameM.SendMessage ("DisableAllTable");
		GameM.SendMessage ("SetCurrentTable");
	}

	void ShowHelpText ()
	{
		// While "HelpShowing" is "true", Update hides the help on the next mouse press. "pause" is
		// set to "true" so OnApplicationPause does not open the pause popup over it.
		PlayerPrefs.SetString ("HelpShowing", "true");
		PlayerPrefs.SetString ("pause", "true");
		helpText.gameObject.SetActive (true);
		helpSymbol.gameObject.SetActive (true);
		Debug.Log ("Show Text" + PlayerPrefs.GetString ("pause"));
	}

	void HideHelpText ()
	{
		PlayerPrefs.SetString ("pause", "false");
		helpText.gameObject.SetActive (false);
		helpSymbol.gameObject.SetActive (false);
		PlayerPrefs.SetString ("HelpShowing", "false");
		Debug.Log ("Hide Text" + PlayerPrefs.GetString ("pause"));
	}

	void SetTexture ()
	{
		// Called first, so the popup starts off-screen with time running before any sizing
		// happens.
		HidePausePopUp ();
		GuiTextureSizer (pauseGui, 40, 40);
		GuiTextureSizer (TiltY, 311, 60);
		GuiTextureSizer (homeGui, 85, 86);
		GuiTextureSizer (playGui, 85, 86);
		GuiTextureSizer (pauseBoard, 534, 302);
		GuiTextureSizer (moreGui, 85, 85);
		GuiTextureSizer (retryGui, 85, 85);
		GuiTextureSizer (pauseTitle, 216, 57);
		GuiTextureSizer (timeGui, 126, 58);
		GuiTextureSizer (helpText, 828, 42);
		GuiTextureSizer (helpSymbol, 87, 124);

		// SetPlayerPrefLevel runs after this in Start, so on a first run the stored level is still
		// 0 and the help stays hidden.
		if (PlayerPrefs.GetInt ("Level") == 1) {

			ShowHelpText ();
		} else {
			HideHelpText ();
		}
	}

	void OnApplicationPause ()
	{
		// Skips the popup if the game is already marked paused, for example when the pause button
		// was used or help is showing.
		if (PlayerPrefs.GetString ("pause") != "true") {
			ShowPausePopUp ();
		}
	}

	void Update ()
	{
		// No button input is handled while the more-games view reports itself as open.
		if (!WebViewTest.ismoreGamesShowing) {
			
			ButtonAction ();
		}

		if (PlayerPrefs.GetString ("HelpShowing") == "true" && Input.GetMouseButtonDown (0)) {

			HideHelpText ();
		}
	}

	void ShowPausePopUp ()
	{
		// Setting timeScale to 0 freezes physics and anything driven by scaled time until
		// HidePausePopUp restores it.
		AudioListener.volume = 0f;
		Time.timeScale = 0f;
		pauseBoard.transform.position = pauseBoardPos;
		playGui.transform.position = playPos;
		moreGui.transform.position = moreGamePos;
		homeGui.transform.position = homeGuiPos;
		retryGui.transform.position = retryPos;
		pauseTitle.transform.position = pauseTitlePos;
	}

	void HidePausePopUp ()
	{
		// Sound comes back unless the stored setting is "Off"; a missing key counts as on.
		if (PlayerPrefs.GetString ("Sound") != "Off")
			AudioListener.volume = 1f;
		Time.timeScale = 1f;
		pauseBoard.transform.position = pauseBoardPos * 10;
		playGui.transform.position = playPos * 10;
		moreGui.transform.position = moreGamePos * 10;
		homeGui.transform.position = homeGuiPos * 10;
		retryGui.transform.position = retryPos * 10;
		pauseTitle.transform.position = pauseTitlePos * 10;
	}

	void ButtonAction ()
	{
		// Runs before the hit tests, so a button pressed and released in the same frame ends with
		// its pressed tint.
		if (Input.GetMouseButtonUp (0) && currentClickBtn != null) {
			currentClickBtn.color = defaultColor;
		}

		// Each button fires on the mouse-down frame when the pointer is inside its screen rect.
		// Buttons moved off-screen cannot be hit because their rects lie outside the screen.
		if (retryGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) {
			retryGui.color = clickColor;
			currentClickBtn = retryGui;
			AudioSource.PlayClipAtPoint (Resources.Load ("BUTTONSEL") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
			PlayerPrefs.SetString ("pause", "false");
			Application.LoadLevel (Application.loadedLevel);
			// timeScale is reset so the reloaded level does not start frozen if retry was pressed
			// from the pause popup.
			Time.timeScale = 1f;
		}

		// The pause button is ignored while a ready popup is flagged as showing.
		if (PlayerPrefs.GetString ("ShowReadyPopUp") != "true") {
			if (pauseGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) {
				
				pauseGui.color = clickColor;
				currentClickBtn = pauseGui;
				AudioSource.PlayClipAtPoint (Resources.Load ("BUTTONSEL") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
				ShowPausePopUp ();
				PlayerPrefs.SetString ("pause", "true");			
			}
		}

		if (TiltY.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) {
			TiltY.color = clickColor;
			currentClickBtn = TiltY;
			AudioSource.PlayClipAtPoint (Resources.Load ("BUTTONSEL") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
			GameM.SendMessage ("ResetTiltY");
		}

		if (homeGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) {
			homeGui.color = clickColor;
			currentClickBtn = homeGui;
			AudioSource.PlayClipAtPoint (Resources.Load ("BUTTONSEL") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
			Application.LoadLevel ("Menu");
			PlayerPrefs.SetString ("pause", "false");
			Time.timeScale = 1.0f;

			// The volume comes back only when Sound is exactly "On", which is narrower than the
			// test in HidePausePopUp.
			if (PlayerPrefs.GetString ("Sound") == "On") {

				AudioListener.volume = 1f;
			}
			MenuManager.bgPlaying = false;
		}

		if (playGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) {

			playGui.color = clickColor;
			currentClickBtn = playGui;
			AudioSource.PlayClipAtPoint (Resources.Load ("BUTTONSEL") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
			HidePausePopUp ();
			PlayerPrefs.SetString ("pause", "false");
		}

		if (moreGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) {

			moreGui.color = clickColor;
			currentClickBtn = moreGui;

			gameConfigs.moreGames ();
			AudioSource.PlayClipAtPoint (Resources.Load ("BUTTONSEL") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		}
	}

	void SetPlayerPrefLevel ()
	{
		if (PlayerPrefs.GetInt ("Level") == 0) {
			PlayerPrefs.SetInt ("Level", 1);
		}
	}

	void SetLevelStuff ()
	{
		Instantiate (Resources.Load ("LupEffect"));

		// Remaining time is truncated to whole seconds: 40 or more gives 3000, 21–39 gives 2000,
		// and 20 or less gives 1000. For example, 35.7 becomes 35 and scores 2000.
		int x = (int)TimeManager.guiTime;
		Debug.Log (x);
		if (x >= 40) {
			PlayerPrefs.SetInt ("Score", 3000);
		}
		if (x < 40 && x > 20) {
			PlayerPrefs.SetInt ("Score", 2000);
		}
		if (x <= 20) {
			PlayerPrefs.SetInt ("Score", 1000);
		}
		PlayerPrefs.SetString ("Time", TimeManager.text);
	}

	void LevelFails ()
	{
		// The fail page action runs 1.2 seconds later. Invoke still fires here because timeScale
		// is not set to 0 on this path.
		Invoke ("AdsFails", 1.2f);
		PlayerPrefs.SetString ("pause", "true");
		timeGui.gameObject.SetActive (false);
		SendMessage ("TimerFalse");
		AudioSource.PlayClipAtPoint (Resources.Load ("LEVELFAIL") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		PlayerPrefs.SetString ("Time", TimeManager.text);
		PlayerPrefs.SetInt ("Score", 0);
		// Multiplying by -20 moves the pause button to negative viewport coordinates, off-screen,
		// while it stays active.
		pauseGui.transform.position = pauseGui.transform.position * -20;
		pauseGui.gameObject.SetActive (true);
		levelFails.SetActive (true);

	}

	void AdsFails(){

		gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
	
	}
	void LoadLevelC ()
	{
		// Adds this level's Score to the running TotalScore; a failed level has already set Score
		// to 0.
		PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") + PlayerPrefs.GetInt ("Score"));
		PlayerPrefs.SetString ("levelStatus", "c");

		Application.LoadLevel ("LevelComplete");

		// On level 20 the status becomes "w" rather than "c". This write comes after the scene
		// load is requested, in the same call.
		if (PlayerPrefs.GetInt ("Level") == 20) {
			PlayerPrefs.SetString ("levelStatus", "w");
		}
	}

	void LoadLevel ()
	{
		// Each level needs a set number of balls counted in ballCount; for example, level 7 needs
		// 3 and level 15 needs 4. Resetting the count first stops later calls from scheduling
		// LoadLevelC a second time. Level 1 waits 3.5 seconds and the others wait 3.0 seconds.
		// Levels outside 1–20 do nothing.
		switch (PlayerPrefs.GetInt("Level")) {	
		case 1:
			if (ballCount >= 1) {
				ballCount = 0;
				SetLevelStuff ();
				Invoke ("LoadLevelC", 3.5f);
			}
			break;
		case 2:
			if (ballCount >= 2) {
				ballCount = 0;
				SetLevelStuff ();
				Invoke ("LoadLevelC", 3.0f);
			}
			break;
		case 3:
			if (ballCount >= 2) {
				ballCount = 0;
				SetLevelStuff ();
				Invoke ("LoadLevelC", 3.0f);
			}
			break;
		case 4:
			if (ballCount >= 2) {
				ballCount = 0;
				SetLevelStuff ();
				Invoke ("LoadLevelC", 3.0f);
			}
			break;
		case 5:
			if (ballCount >= 2) {
				ballCount = 0;
				SetLevelStuff ();
				Invoke ("LoadLevelC", 3.0f);
			}
			break;
		case 6:
			if (ballCount >= 2) {
				ballCount = 0;
				SetLevelStuff ();
				Invoke ("LoadLevelC", 3.0f);
			}
			break;
		case 7:
			if (ballCount >= 3) {
				ballCount = 0;
				SetLevelStuff ();
				Invoke ("LoadLevelC", 3.0f);
			}
			break;
		case 8:
			if (ballCount >= 2) {
				ballCount = 0;
				SetLevelStuff ();
				Invoke ("LoadLevelC", 3.0f);
			}
			break;
		case 9:
			if (ballCount >= 3) {
				ballCount = 0;
				SetLevelStuff ();
				Invoke ("LoadLevelC", 3.0f);
			}
			break;
		case 10:
			if (ballCount >= 2) {
				ballCount = 0;
				SetLevelStuff ();
				Invoke ("LoadLevelC", 3.0f);
			}
			break;
		case 11:
			if (ballCount >= 3) {
				ballCount = 0;
				SetLevelStuff ();
				Invoke ("LoadLevelC", 3.0f);
			}
			break;
		case 12:
			if (ballCount >= 3) {
				ballCount = 0;
				SetLevelStuff ();
				Invoke ("LoadLevelC", 3.0f);
			}
			break;
		case 13:
			if (ballCount >= 3) {
				ballCount = 0;
				SetLevelStuff ();
				Invoke ("LoadLevelC", 3.0f);
			}
			break;
		case 14:
			if (ballCount >= 3) {
				ballCount = 0;
				SetLevelStuff ();
				Invoke ("LoadLevelC", 3.0f);
			}
			break;
		case 15:
			if (ballCount >= 4) {
				ballCount = 0;
				SetLevelStuff ();
				Invoke ("LoadLevelC", 3.0f);
			}
			break;
		case 16:
			if (ballCount >= 3) {
				ballCount = 0;
				SetLevelStuff ();
				Invoke ("LoadLevelC", 3.0f);
			}
			break;
		case 17:
			if (ballCount >= 4) {
				ballCount = 0;
				SetLevelStuff ();
				Invoke ("LoadLevelC", 3.0f);
			}
			break;
		case 18:
			if (ballCount >= 3) {
				ballCount = 0;
				SetLevelStuff ();
				Invoke ("LoadLevelC", 3.0f);
			}
			break;
		case 19:
			if (ballCount >= 4) {
				ballCount = 0;
				SetLevelStuff ();
				Invoke ("LoadLevelC", 3.0f);
			}
			break;
		case 20:
			if (ballCount >= 4) {
				ballCount = 0;
				SetLevelStuff ();
				Invoke ("LoadLevelC", 3.0f);
			}
			break;
			
		} 
	}
	/// <summary>
	/// Scales a texture's reference-pixel size to the current screen on each axis. For example, a
	/// width of 40 on a 1920-pixel-wide screen gives 1920 × 40/1280 = 60 pixels.
	/// </summary>
	void GuiTextureSizer (GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		guitextureName.pixelInset = new Rect (0, 0, (Screen.width * (textureWidth / buildTexPageWidth)), (Screen.height * (textureHeight / buildTexPageHeight)));
	}

}
