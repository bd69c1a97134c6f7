/*
 * Runs the level-complete screen. Start reads the finished level, time and scores from
 * PlayerPrefs, unlocks the next level, sizes the GUITexture widgets and places them at their start
 * positions, then tweens them in and animates stars chosen by the level score. It also schedules a
 * leaderboard submission and a gameConfigs page action with Invoke. Each frame, Update checks
 * mouse presses against the widgets' screen rectangles unless WebViewTest reports the more-games
 * view as showing. OnGUI draws a two-column table of captions and values in rectangles that are
 * computed once in Start.
 */
using UnityEngine;


public class LevelComplete : MonoBehaviour
{
	
	public GUITexture homeGui;
	public GUITexture levelCTGui;
	public GUITexture levelBoardGui;
	public GUITexture shareGui;
	public GUITexture faceGui;
	public GUITexture mgGUi;
	public GUITexture plBtnGui;
	public GUITexture star1Gui;
	public GUITexture star2Gui;
	public GUITexture star3Gui;
	public GUITexture bgGui;
	/// <summary>
	/// Display strings for OnGUI, set once in Start; totalScoreS holds the same TotalScore as an
	/// int for the leaderboard call.
	/// </summary>
	string time;
	string score;
	string totalScore;
	int currlevel;
	int totalScoreS;
	/// <summary>
	/// Last widget tinted by a press; ButtonAction restores its color on the next mouse release.
	/// </summary>
	GUITexture currentClickBtn;
	/// <summary>
	/// Alternate stars that SetTexture places on the second and third star spots; SetStars shows
	/// them instead of star2Gui or star3Gui for the higher scores.
	/// </summary>
	public GUITexture starBoard3;
	public GUITexture startBoard4;
	float sWidth;
	float sHeight;
	LTRect S1btn;
	LTRect S2btn;
	LTRect S3btn;
	LTRect S4btn;
	LTRect S5btn;
	LTRect S6btn;
	
	public static bool hideText;
	public GUISkin guiSkin;

	/// <summary>
	/// Viewport positions; an x of 1 or -1, or a y of -1, starts a widget off-screen so that
	/// TweenGui can slide it in.
	/// </summary>
	Vector3 bgPos 			= new Vector3(0,0,0);
	Vector3 homeGuiPos 		= new Vector3(1,0.85f,2);
	Vector3 levelCTGuiPos 	= new Vector3(-1,0.79f,5);
	Vector3 levelBoardGuiPos= new Vector3(0.14f,0.18f,1);

	Vector3 timeGUiPos 		= new Vector3(0,0,0);
	Vector3 LevelScorGuiPos = new Vector3(0,0,0);
	Vector3 totalScoreGuiPos= new Vector3(0,0,0);

	Vector3 shareGuiPos 	= new Vector3(-1f,0.6f,2);
	Vector3 faceGuiPos 		= new Vector3(0.233f,-1,2);
	Vector3 mgGUiPos 		= new Vector3(-1,0.447f,2);
	Vector3 plBtnGuiPos 	= new Vector3(1f,0.447f,2);

	Vector3 star1GuiPos 	= new Vector3(0.48f,0.106f,2f);
	Vector3 star2GuiPos 	= new Vector3(0.565f,0.106f,2f);
	Vector3 star3GuiPos 	= new Vector3(0.65f,0.106f,2f);

	Color defaultColor 		= new Color(0.5f,0.5f,0.5f,0.5f);
	Color clickColor 		= new Color(0.15f,0.15f,0.15f,0.416f);

	/// <summary>
	/// Reference resolution for the design pixel sizes; GuiTextureSizer scales by the real screen
	/// size over these.
	/// </summary>
	float buildTexPageWidth = 1366;
	float buildTexPageHeight = 768;

	void Start ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Missing PlayerPrefs keys come back as 0 or an empty string.
		currlevel 		= PlayerPrefs.GetInt("Level");
		time 			= PlayerPrefs.GetString("Time");
		score 			= PlayerPrefs.GetInt("Score").ToString();
		totalScore 		= PlayerPrefs.GetInt("TotalScore").ToString();
		totalScoreS 	= PlayerPrefs.GetInt("TotalScore");

		// Order matters: font sizes and cell rectangles must exist before the first OnGUI, and
		// SetTexture must set start positions before TweenGui moves the widgets from them.
		ControlFontSize(guiSkin);
		UnlockLevel();
		LeanTweenRect();
		SetTexture();
		SetStars();
		GSConfig.checkAchievments(currlevel);
		// The total score goes to the leaderboard after 0.2 s and the page action runs after 1.5
		// s, while the tweens are already playing.
		Invoke("SubMitScore",0.2f);
		Invoke("AdsCom",1.5f);
		TweenGui();


		gameConfigs.mee.setPoupPos(.75f,.05f,11);
		gameConfigs.mee.setPoupSize(.19f);
	
	}

	void SubMitScore ()
		{
			PlayGameServices.submitScore(GSConfig.LB_1,totalScoreS);
		}

	void AdsCom ()
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page);
		}

	void UnlockLevel ()
	{
		// Stores "true" under LockLevel plus the next level number, so Level 4 writes LockLevel5;
		// this reads Level from PlayerPrefs again rather than using currlevel.
		PlayerPrefs.SetString("LockLevel"+(PlayerPrefs.GetInt("Level")+1),"true");
	}
	
	void Update ()
	{
		if(WebViewTest.ismoreGamesShowing==false)
		{
			ButtonAction();
		}

	}
	
	void ButtonAction ()
	{
		// A release anywhere restores the last pressed button's tint. The checks below are
		// separate ifs that act on the frame the button goes down, against each widget's current
		// tweened rectangle.
		if(Input.GetMouseButtonUp(0))
		{
			if(currentClickBtn!=null)
			{
				currentClickBtn.color = defaultColor;
			}
		}
		
		
		
		if(plBtnGui.GetScreenRect().Contains(Input.mousePosition)) 
		{
			if(Input.GetMouseButtonDown(0))
			{
				plBtnGui.color 		= clickColor;
				currentClickBtn 	= plBtnGui;
				
				// Advances the stored level before loading the game scene, so InGame starts the
				// next level, which UnlockLevel has already unlocked.
				PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level")+1);
				Application.LoadLevel("InGame");
			}
		}
		if(homeGui.GetScreenRect().Contains(Input.mousePosition))
		{
			if(Input.GetMouseButtonDown(0))
			{
				homeGui.color 		= clickColor;
				currentClickBtn 	= homeGui;
				Application.LoadLevel("Menu");
			}
		}
		
		if(mgGUi.GetScreenRect().Contains(Input.mousePosition))
		{
			if(Input.GetMouseButtonDown(0))
			{
				mgGUi.color 		= clickColor;
				currentClickBtn 	= mgGUi;
				gameConfigs.moreGames();
			}
		}
		
		
		if(faceGui.GetScreenRect().Contains(Input.mousePosition))
		{
			if(Input.GetMouseButtonDown(0))
			{
				faceGui.color 		= clickColor;
				currentClickBtn 	= faceGui;
				Debug.Log("Share");
				
				RateMeListener.shareNew("http://studio.example/apps/moregames/images/3d-ball-in-line.jpg",
				                        "3D BALL IN LINE",
				                        "Play Ball In Line 3d game and have fun..");
				
			}
		}
	}
	
	
	/// <summary>
	/// Stretches the background over the whole screen, sizes each widget from its design pixels,
	/// then moves it to its start position.
	/// </summary>
	void SetTexture ()
	{
		bgGui.pixelInset 			= new Rect(0,0,Screen.width,Screen.height);
		
		GuiTextureSizer(homeGui,	85,85);
		GuiTextureSizer(levelCTGui,	564,99);
		GuiTextureSizer(levelBoardGui,928,523);
		
		GuiTextureSizer(shareGui,	119,40);
		GuiTextureSizer(faceGui,	235,80);
		GuiTextureSizer(mgGUi,		85,85);
		GuiTextureSizer(plBtnGui,	85,85);
		
		GuiTextureSizer(star1Gui,	105,99);
		GuiTextureSizer(star2Gui,	102,97);
		GuiTextureSizer(star3Gui,	102,97);

		GuiTextureSizer(startBoard4,	102,97);
		GuiTextureSizer(starBoard3,	102,97);
		
		
		bgGui.transform.position			= bgPos;
		
		homeGui.transform.position			= homeGuiPos;
		levelCTGui.transform.position		= levelCTGuiPos;
		levelBoardGui.transform.position	= levelBoardGuiPos;
		
		shareGui.transform.position			= shareGuiPos;
		faceGui.transform.position			= faceGuiPos;
		mgGUi.transform.position			= mgGUiPos;
		plBtnGui.transform.position			= plBtnGuiPos;
		
		star1Gui.transform.position 		= star1GuiPos;
		star2Gui.transform.position 		= star2GuiPos;
		star3Gui.transform.position 		= star3GuiPos;

		starBoard3.transform.position 		= star2GuiPos;
		startBoard4.transform.position 		= star3GuiPos;

	}
	
	
	/// <summary>
	/// Spring slides of 0.5 s, staggered by delays of 0.4 to 0.7 s; only one axis is given, so the
	/// other coordinate keeps its start value.
	/// </summary>
	void TweenGui ()
	{
		iTween.MoveTo(homeGui.gameObject, 		iTween.Hash("x", 0.025f, "time", 0.5, "delay", 0.6,"easetype", "spring"));
		iTween.MoveTo(levelCTGui.gameObject, 	iTween.Hash("x", 0.277f, "time", 0.5, "delay", 0.4,"easetype", "spring"));
		
		iTween.MoveTo(shareGui.gameObject, 		iTween.Hash("x", 0.78f, "time", 0.5, "delay", 0.5,"easetype", "spring"));
		iTween.MoveTo(faceGui.gameObject, 		iTween.Hash("y", 0.14f, "time", 0.5, "delay", 0.7,"easetype", "spring"));
		iTween.MoveTo(plBtnGui.gameObject, 		iTween.Hash("x", 0.78f, "time", 0.5, "delay", 0.5,"easetype", "spring"));
		iTween.MoveTo(mgGUi.gameObject, 		iTween.Hash("x", 0.12f, "time", 0.5, "delay", 0.7,"easetype", "spring"));
	}
	
	/// <summary>
	/// Score 1000 animates the three plain stars, 2000 swaps the middle star for starBoard3, and
	/// 3000 also swaps the last star for startBoard4; any other score animates no star. Each star
	/// fades to full alpha and scales to zero, staggered at 0.7, 0.9 and 1.2 s.
	/// </summary>
	void SetStars ()
	{
		Debug.Log(PlayerPrefs.GetInt("Score"));
		switch(PlayerPrefs.GetInt("Score"))
		{
		case 1000:
			iTween.FadeTo(star1Gui.gameObject, 	iTween.Hash("alpha", 1, "time", 0.1, "delay", 0.7,"easetype", "easeOutQuint"));
			iTween.FadeTo(star2Gui.gameObject, 	iTween.Hash("alpha", 1, "time", 0.1, "delay", 0.9,"easetype", "easeOutQuint"));
			iTween.FadeTo(star3Gui.gameObject, 	iTween.Hash("alpha", 1, "time", 0.1, "delay", 1.2,"easetype", "easeOutQuint"));
			
			iTween.ScaleTo(star1Gui.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.4, "delay", 0.7,"easetype", "easeOutQuint"));
			iTween.ScaleTo(star2Gui.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.4, "delay", 0.9,"easetype", "easeOutQuint"));
			iTween.ScaleTo(star3Gui.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.4, "delay", 1.2,"easetype", "easeOutQuint"));
			break;

		case 2000:
			iTween.FadeTo(star1Gui.gameObject, 	iTween.Hash("alpha", 1, "time", 0.1, "delay", 0.7,"easetype", "easeOutQuint"));
			iTween.FadeTo(starBoard3.gameObject,iTween.Hash("alpha", 1, "time", 0.1, "delay", 0.9,"easetype", "easeOutQuint"));
			iTween.FadeTo(star3Gui.gameObject, 	iTween.Hash("alpha", 1, "time", 0.1, "delay", 1.2,"easetype", "easeOutQuint"));
			
			iTween.ScaleTo(star1Gui.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.4, "delay", 0.7,"easetype", "easeOutQuint"));
			iTween.ScaleTo(starBoard3.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.4, "delay", 0.9,"easetype", "easeOutQuint"));
			iTween.ScaleTo(star3Gui.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.4, "delay", 1.2,"easetype", "easeOutQuint"));
			break;

		case 3000:
			iTween.FadeTo(star1Gui.gameObject, 	iTween.Hash("alpha", 1, "time", 0.1, "delay", 0.7,"easetype", "easeOutQuint"));
			iTween.FadeTo(starBoard3.gameObject,iTween.Hash("alpha", 1, "time", 0.1, "delay", 0.9,"easetype", "easeOutQuint"));
			iTween.FadeTo(startBoard4.gameObject,iTween.Hash("alpha", 1, "time", 0.1, "delay", 1.2,"easetype", "easeOutQuint"));

			iTween.ScaleTo(star1Gui.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.4, "delay", 0.7,"easetype", "easeOutQuint"));
			iTween.ScaleTo(starBoard3.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.4, "delay", 0.9,"easetype", "easeOutQuint"));
			iTween.ScaleTo(startBoard4.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.4, "delay", 1.2,"easetype", "easeOutQuint"));
			break;

		}
		
	}
	
	/// <summary>
	/// Lays out a 3-by-2 table in screen fractions: captions at x 0.23, values at x 0.49, rows at y
	/// 0.30, 0.42 and 0.54, each cell 0.24 by 0.09. On 1366 by 768 the first cell sits at 314.2,
	/// 230.4 with size 327.8 by 69.1. Built once, so later resolution changes are not followed.
	/// </summary>
	void LeanTweenRect()
	{
		sWidth 	= Screen.width;
		sHeight = Screen.height;
		
		S1btn = new LTRect(sWidth*0.23f,sHeight*0.30f,sWidth*0.24f,sHeight*0.09f);
		S2btn = new LTRect(sWidth*0.23f,sHeight*0.42f,sWidth*0.24f,sHeight*0.09f);
		S3btn = new LTRect(sWidth*0.23f,sHeight*0.54f,sWidth*0.24f,sHeight*0.09f);
		
		S4btn = new LTRect(sWidth*0.49f,sHeight*0.30f,sWidth*0.24f,sHeight*0.09f);
		S5btn = new LTRect(sWidth*0.49f,sHeight*0.42f,sWidth*0.24f,sHeight*0.09f);
		S6btn = new LTRect(sWidth*0.49f,sHeight*0.54f,sWidth*0.24f,sHeight*0.09f);
	}
	


	
	/// <summary>
	/// The reference sizes are floats, so the division does not truncate; an 85 by 85 texture on
	/// 1920 by 1080 gets an inset of about 119.5 by 119.5 at the widget's origin.
	/// </summary>
	void GuiTextureSizer (GUITexture guitextureName,int textureWidth,int textureHeight)
	{
		guitextureName.pixelInset = new Rect(0,
		                                     0,
		                                     Screen.width*(textureWidth/buildTexPageWidth),
		                                     Screen.height*(textureHeight/buildTexPageHeight));
	}
	
	
	/// <summary>
	/// The button bodies are empty, so these are styled display cells whose clicks do nothing.
	/// </summary>
	void OnGUI()
	{
		GUI.skin = guiSkin;
		if(GUI.Button(S1btn.rect,"TIME")){}
		if(GUI.Button(S2btn.rect,"LEVEL SCORE")){}
		if(GUI.Button(S3btn.rect,"TOTAL SCORE")){}
		
		
		if(GUI.Button(S4btn.rect,time)){}
		if(GUI.Button(S5btn.rect,score)){}
		if(GUI.Button(S6btn.rect,totalScore)){}
			
	}
	
	
	/// <summary>
	/// Integer division of the screen width: 1366 wide gives a button font of 35 and label and box
	/// fonts of 68, written into the GUISkin object itself.
	/// </summary>
	void ControlFontSize (GUISkin gSkin)
	{
		gSkin.button.fontSize 	= Screen.width/38;
		gSkin.label.fontSize	= Screen.width/20;
		gSkin.box.fontSize		= Screen.width/20;
		Debug.Log("Must Be Effected");
		Debug.Log("Me Yes ");

	}
	
	
	
	
}
