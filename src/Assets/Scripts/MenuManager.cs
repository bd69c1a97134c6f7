/*
 * Runs a main menu built from legacy GUITexture elements arranged as three pages: the main menu, a
 * settings page and a store page. Every element is sized against a 1366×768 design layout and
 * parked off-screen in viewport coordinates. iTween then slides each page's elements in or back
 * out. Update polls mouse clicks each frame. A page switch moves the current page out and uses
 * Invoke to bring the next one in 1.2 s later. The sound setting is kept in PlayerPrefs under
 * "Sound" and applied through AudioListener.volume.
 */
using UnityEngine;
using System;

public class MenuManager : MonoBehaviour {
	
	public GUITexture T3dGui,ballGui,playGui,acheGui,lbGui,lineGUi,mgGui,settGui,storeGui,bgGui,inlineGui,boardM;
	
	/// <summary>
	/// Off-screen starting positions in viewport coordinates, where 0..1 is the visible screen, so
	/// values such as -1, 1, 2 or -5 start an element outside it. The DeTween methods read these
	/// fields back to send elements home, so editing one moves both the start point and the return
	/// point. The z value sets draw order, with higher z drawn on top.
	/// </summary>
	private Vector3 boardMPos = new Vector3(0.42f, 1, 3);
	private Vector3 T3dGuiPos = new Vector3(-1, 0.72f, 3.2f);
	private Vector3 ballGuiPos = new Vector3(1, 0.72f, 3);
	private Vector3 playGuiPos = new Vector3(1, 0.18f, 3);
	private Vector3 acheGuiPos = new Vector3(0.01f, -1, 3);
	private Vector3 lbGuiPos = new Vector3(0.08f, -1, 3);
	private Vector3 lineGUiPos = new Vector3(-1, 0.552f, 3);
	private Vector3 mgGuiPos = new Vector3(0.79f, -1, 3);
	private Vector3 settGuiPos = new Vector3(0.7f, -1, 3);
	private Vector3 storeGuiPos = new Vector3(0.61f, -1, 3);
	private Vector3 inlinePos = new Vector3(-1, 0.552f, 3);
	
	/// <summary>
	/// A GUITexture tint of 0.5 grey shows the texture unchanged. clickColor darkens a button while
	/// it is held down.
	/// </summary>
	private Color defaultColor =  new Color(0.5f, 0.5f, 0.5f, 0.5f);
	private Color clickColor = new Color(0.15f, 0.15f, 0.15f, 0.416f);
	
	
	
	/// <summary>
	/// These are static, so they survive scene loads. showedtimes counts every time the main menu
	/// slides in, including returns from settings or the store.
	/// </summary>
	public static int showedtimes;
	public static int currentLevelIn;
	
	
	public GUITexture closeGui,settCTGui,levelBoardGui,moreGUi,soundOnGui, soundOffGui,soundP,onGUi;
	
	private Vector3 closeGuiPos = new Vector3(1,0.785f,3);
	private Vector3 settCtGuiPos = new Vector3(-1,0.78f,5);
	private Vector3 levelBoardGuiPos = new Vector3(-5,0.18f,2);
	private Vector3 moreGUiPos = new Vector3(0.33f,-1,3);
	private float soundPosZ = 2;
	private Vector3 soundOnPos = new Vector3(0.607f,-1,3);
	private Vector3 soundOffPos = new Vector3(0.607f,-1,3);
	
	/// <summary>
	/// Remembers the last pressed button so the mouse-up branch in ButtonAction can restore its
	/// tint.
	/// </summary>
	private GUITexture currentClickBtn;
	
	
	public GUITexture storeBoard;
	public GUITexture moreSgame,homeStore,noadsGui,unlockallGUi,storetitleGui,buy1Gui,buy2Gui,leftarrGui,rightArrGui;
	
	private Vector3 storetitleGuiPos = new Vector3(2f,0.78f,5);
	private Vector3 storeBoardPos = new Vector3(-5,0.18f,2);
	private Vector3 moreSPos = new Vector3(0.548f,1,3);
	private Vector3 homeSPos = new Vector3(0.39f,1,3);
	private Vector3 noAdsPos = new Vector3(2f,0.32f,3);
	private Vector3 unlockLPos = new Vector3(-2f,0.32f,3);
	private Vector3 leftArrPos = new Vector3(-2,0.48f,5);
	private Vector3 rightArrPos = new Vector3(2,0.48f,5);
	private Vector3 buy1GuiPos = new Vector3(-2,0.28f,6);
	private Vector3 buy2GuiPos = new Vector3(2,0.28f,6);
	
	/// <summary>
	/// Set by the sound button before SwitchSound runs.
	/// </summary>
	private bool switchClick;
	
	
	/// <summary>
	/// Design resolution that GuiTextureSizer scales pixel sizes against. These are floats so the
	/// ratios divide as floats; int fields would truncate each ratio to 0 or 1.
	/// </summary>
	private float buildTexPageWidth = 1366;
	private float buildTexPageHeight = 768;
	
	
	public static bool bgPlaying = false;
	
	/// <summary>
	/// Awake runs before Start, so the saved sound state is applied before any element is built.
	/// </summary>
	void Awake ()
	{
		CheckSound();
		// Resets "DBg" to 0 every time this scene loads.
		PlayerPrefs.SetInt("DBg" , 0);
		if(!bgPlaying)
		{
			bgPlaying = false;
		}
	}
	
	void CheckSound()
	{
		// Any value other than "On" mutes, including a missing key. On a first launch this mutes
		// briefly until Start writes "On".
		if(PlayerPrefs.GetString("Sound") != "On")
			AudioListener.volume = 0;
		else 
			AudioListener.volume = 1;
	}
	
	// Use this for initialization
	void Start () 
	{ 
		// "SoundP" reads 0 until it has been written once, so sound is switched on only on the
		// very first launch. After that the stored "Sound" choice is kept.
		if(PlayerPrefs.GetInt("SoundP") == 0)
		{
			Debug.Log("SoundOn");
			PlayerPrefs.SetString("Sound", "On");
			PlayerPrefs.SetInt("SoundP" , 1);	
			
			AudioListener.volume = 1;
		}
		SetTextures();
		SetSettingPage();
		SetStorePage();
		// The 0.1 s delay lets the sizing and positioning above settle before the menu starts
		// sliding in.
		Invoke("ItweenGui", 0.1f);
		SetBuyLevelLogic();
	}

	
	// Update is called once per frame
	void Update () 
	{
		 // Clicks are ignored entirely while the more-games web view is open.
		 if(!WebViewTest.ismoreGamesShowing)
		{
			ButtonAction();
		}
      
	}
	
	void SetTextures()
	{
		// The background's pixel inset covers the whole screen, in pixels measured from its
		// position at the origin set below.
		bgGui.pixelInset = new Rect(0, 0,Screen.width, Screen.height);
		GuiTextureSizer(boardM, 766, 360);
		GuiTextureSizer(T3dGui, 177, 177);
		GuiTextureSizer(ballGui, 478, 147);
		GuiTextureSizer(playGui, 283, 114);
		GuiTextureSizer(acheGui,85, 86);
		GuiTextureSizer(lbGui,85, 86);
		GuiTextureSizer(lineGUi,605, 6);
		GuiTextureSizer(mgGui,85, 86);
		GuiTextureSizer(settGui,85, 86);
		GuiTextureSizer(storeGui,85, 86);
		GuiTextureSizer(inlineGui,694, 102);
		
		bgGui.transform.position = new Vector3(0,0,0);
		
		boardM.transform.position = boardMPos;
		T3dGui.transform.position = T3dGuiPos;
		ballGui.transform.position = ballGuiPos;
		playGui.transform.position = playGuiPos;
		acheGui.transform.position =acheGuiPos;
		lbGui.transform.position = lbGuiPos;
		lineGUi.transform.position =lineGUiPos;
		mgGui.transform.position = mgGuiPos;
		settGui.transform.position = settGuiPos;
		storeGui.transform.position = storeGuiPos;
		inlineGui.transform.position = inlinePos;
		
    }
	void ItweenGui()
	{
		// Incremented on every menu entrance, and gameConfigs.mee gets its menu-page actions each
		// time as well.
		showedtimes++;
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.MENU_page);
		}
		
		// Elements are staggered by their delays. Each moves one axis to its on-screen value, and
		// DeTweenMenu moves the same axis back.
		iTween.MoveTo(boardM.gameObject,iTween.Hash("y",0.51f, "time", 0.5, "delay", 0.1, "easetype", "spring" ));
		iTween.MoveTo(T3dGui.gameObject,iTween.Hash("x",0.43f, "time", 0.5, "delay", 0.6, "easetype", "spring" ));
		iTween.MoveTo(ballGui.gameObject,iTween.Hash("x",0.589f, "time", 0.5, "delay", 0.6, "easetype", "spring" ));
		iTween.MoveTo(playGui.gameObject,iTween.Hash("x",0.620f, "time", 0.5, "delay", 0.6, "easetype", "spring" ));
		iTween.MoveTo(acheGui.gameObject,iTween.Hash("y", 0.85f, "time", 0.5, "delay", 0.6, "easetype", "spring" ));
		iTween.MoveTo(lbGui.gameObject,iTween.Hash("y", 0.85f, "time", 0.5, "delay", 0.4, "easetype", "spring" ));
		iTween.MoveTo(mgGui.gameObject,iTween.Hash("y", 0.05f, "time", 0.5, "delay", 0.4, "easetype", "spring" ));
		iTween.MoveTo(settGui.gameObject,iTween.Hash("y", 0.05f, "time", 0.5, "delay", 0.5, "easetype", "spring" ));
		iTween.MoveTo(storeGui.gameObject,iTween.Hash("y", 0.05f, "time", 0.5, "delay", 0.6, "easetype", "spring" ));
		iTween.MoveTo(lineGUi.gameObject,iTween.Hash("x", 0.447f, "time", 0.5, "delay", 0.9, "easetype", "spring" ));
		// The background fades to a quarter alpha only near the end of the entrance. DeTweenMenu
		// fades it to 0.
		iTween.FadeTo(bgGui.gameObject,iTween.Hash("alpha", 0.25, "time", 0.1, "delay", 0.9, "easetype", "easeOutQuint"));
		iTween.MoveTo(inlineGui.gameObject,iTween.Hash("x", 0.447f, "time", 0.5, "delay", 0.9, "easetype", "spring" ));
	}
	void ButtonAction()
	{
		// Releasing the mouse anywhere restores the pressed button's tint, even when the cursor
		// has left the button.
		if(Input.GetMouseButtonUp(0))
		{
			if(currentClickBtn != null)
			{
				currentClickBtn.color = defaultColor;
			}
		}
		//play gui==========================
		if(playGui.GetScreenRect().Contains(Input.mousePosition) &&  Input.GetMouseButtonDown(0))
		{
			playGui.color = clickColor;
			currentClickBtn = playGui;
			AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("BUTTONSEL"), GameObject.FindWithTag("MainCamera").transform.position);
			// Leaves this scene for level selection, so no slide-out is played.
			Application.LoadLevel("LevelSelection");
		}
		//setting page=======================
		if(settGui.GetScreenRect().Contains(Input.mousePosition) &&  Input.GetMouseButtonDown(0))
		{
			settGui.color = clickColor;
			currentClickBtn = settGui;
			DeTweenMenu();
			AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("BUTTONSEL"), GameObject.FindWithTag("MainCamera").transform.position);
			// The 1.2 s delay lets the menu start leaving before the settings page, which adds its
			// own delays, comes in. The store and close buttons use the same timing.
			Invoke("TweenSetting", 1.2f);
		}
		if(storeGui.GetScreenRect().Contains(Input.mousePosition) &&  Input.GetMouseButtonDown(0))
		{
			storeGui.color = clickColor;
			currentClickBtn = storeGui;
			DeTweenMenu();
			AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("BUTTONSEL"), GameObject.FindWithTag("MainCamera").transform.position);
			Invoke("TweenStore", 1.2f);
		}
		// The sound button changes its tint and texture inside SwitchSound instead of here.
		if(soundP.GetScreenRect().Contains(Input.mousePosition) &&  Input.GetMouseButtonDown(0))
		{
			AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("BUTTONSEL"), GameObject.FindWithTag("MainCamera").transform.position);
			switchClick = true;
			SwitchSound();
		}
		// Close hides the settings page and brings the main menu back with the same 1.2 s overlap.
		if(closeGui.GetScreenRect().Contains(Input.mousePosition) &&  Input.GetMouseButtonDown(0))
		{
			closeGui.color = clickColor;
			currentClickBtn = closeGui;
			DeTweenSetting();
			AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("BUTTONSEL"), GameObject.FindWithTag("MainCamera").transform.position);
			Invoke("ItweenGui", 1.2f);
		}
		//store================================
		if(homeStore.GetScreenRect().Contains(Input.mousePosition) &&  Input.GetMouseButtonDown(0))
		{
			homeStore.color = clickColor;
			currentClickBtn = homeStore;
			DeTweenStore();
			Invoke("ItweenGui", 1.2f);
			AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("BUTTONSEL"), GameObject.FindWithTag("MainCamera").transform.position);
		}
		// The settings, menu and store pages each have a more-games button that makes the same
		// call.
		if(moreGUi.GetScreenRect().Contains(Input.mousePosition) &&  Input.GetMouseButtonDown(0))
		{
			moreGUi.color = clickColor;
			currentClickBtn = moreGUi;
			gameConfigs.moreGames();
			AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("BUTTONSEL"), GameObject.FindWithTag("MainCamera").transform.position);
		}
		if(mgGui.GetScreenRect().Contains(Input.mousePosition) &&  Input.GetMouseButtonDown(0))
		{
			mgGui.color = clickColor;
			currentClickBtn = mgGui;
			gameConfigs.moreGames();
			AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("BUTTONSEL"), GameObject.FindWithTag("MainCamera").transform.position);
		}
		if(moreSgame.GetScreenRect().Contains(Input.mousePosition) &&  Input.GetMouseButtonDown(0))
		{
			moreSgame.color = clickColor;
			currentClickBtn = moreSgame;
			gameConfigs.moreGames();
			AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("BUTTONSEL"), GameObject.FindWithTag("MainCamera").transform.position);
		}
		if(lbGui.GetScreenRect().Contains(Input.mousePosition) &&  Input.GetMouseButtonDown(0))
		{
			lbGui.color = clickColor;
			currentClickBtn = lbGui;
			Debug.Log("LeadBoard");
			// When not signed in, the first click only starts authentication. A later click, once
			// signed in, opens the all-time leaderboard.
			if (!PlayGameServices.isSignedIn())
			{
				PlayGameServices.authenticate ();
			}
			else
			{
				PlayGameServices.showLeaderboard (GSConfig.LB_1, GPGLeaderboardTimeScope.ALLTIME);
			}
			AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("BUTTONSEL"), GameObject.FindWithTag("MainCamera").transform.position);
		}
		if(acheGui.GetScreenRect().Contains(Input.mousePosition) &&  Input.GetMouseButtonDown(0))
		{
			acheGui.color = clickColor;
			currentClickBtn = acheGui;
			Debug.Log("LeadBoard");
			Debug.Log("achments");
			// Same sign-in-first rule as the leaderboard button, but it opens achievements.
			if (!PlayGameServices.isSignedIn())
			{
				PlayGameServices.authenticate ();
			}
			else
			{
				PlayGameServices.showAchievements ();
			}
			AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("BUTTONSEL"), GameObject.FindWithTag("MainCamera").transform.position);
		}
		
	}
	
	/// <summary>
	/// Flips the saved sound state, the listener volume and the button's texture together. Any
	/// stored value other than "On" counts as off, so the first toggle from an unknown state turns
	/// sound on.
	/// </summary>
	void SwitchSound()
	{
		
		if(PlayerPrefs.GetString("Sound") != "On")
		{
			soundP.color = clickColor;
			currentClickBtn = soundP;
			soundP.texture = onGUi.texture;
			Debug.Log("On");
			PlayerPrefs.SetString("Sound", "On");
			AudioListener.volume = 1;
		}
		else
		{
			
			soundP.color = clickColor;
			currentClickBtn = soundP;
			AudioListener.volume = 0;
			soundP.texture = soundOffGui.texture;
			PlayerPrefs.SetString("Sound", "Off");
			Debug.Log("Off"); 
		}
		
	}
	
	/// <summary>
	/// Mirrors ItweenGui with the same delays, sending each element back along its animated axis to
	/// the stored start value.
	/// </summary>
	void DeTweenMenu()
	{
		iTween.MoveTo(boardM.gameObject,iTween.Hash("y",boardMPos.y, "time", 0.5, "delay", 0.1, "easetype", "spring" ));
		iTween.MoveTo(T3dGui.gameObject,iTween.Hash("x",T3dGuiPos.x, "time", 0.5, "delay", 0.6, "easetype", "spring" ));
		iTween.MoveTo(ballGui.gameObject,iTween.Hash("x",ballGuiPos.x, "time", 0.5, "delay", 0.6, "easetype", "spring" ));
		iTween.MoveTo(playGui.gameObject,iTween.Hash("x",playGuiPos.x, "time", 0.5, "delay", 0.6, "easetype", "spring" ));
		iTween.MoveTo(acheGui.gameObject,iTween.Hash("y", acheGuiPos.y, "time", 0.5, "delay", 0.6, "easetype", "spring" ));
		iTween.MoveTo(lbGui.gameObject,iTween.Hash("y", lbGuiPos.y, "time", 0.5, "delay", 0.4, "easetype", "spring" ));
		iTween.MoveTo(mgGui.gameObject,iTween.Hash("y", mgGuiPos.y, "time", 0.5, "delay", 0.4, "easetype", "spring" ));
		iTween.MoveTo(settGui.gameObject,iTween.Hash("y", settGuiPos.y, "time", 0.5, "delay", 0.5, "easetype", "spring" ));
		iTween.MoveTo(storeGui.gameObject,iTween.Hash("y", storeGuiPos.y, "time", 0.5, "delay", 0.6, "easetype", "spring" ));
		iTween.MoveTo(lineGUi.gameObject,iTween.Hash("x", lineGUiPos.x, "time", 0.5, "delay", 0.9, "easetype", "spring" ));
		iTween.FadeTo(bgGui.gameObject,iTween.Hash("alpha", 0, "time", 0.1, "delay", 0.7, "easetype", "easeOutQuint"));
		iTween.MoveTo(inlineGui.gameObject,iTween.Hash("x", inlinePos.x, "time", 0.5, "delay", 0.9, "easetype", "spring" ));
	}
	//settingpage======================
	void SetSettingPage()
	{
		GuiTextureSizer(closeGui,85 , 85);
		GuiTextureSizer(settCTGui,564 , 99);
		GuiTextureSizer(levelBoardGui,928 , 523);
		GuiTextureSizer(moreGUi,85 , 85);
		GuiTextureSizer(soundOnGui, 85, 85);
		GuiTextureSizer(soundOffGui, 85, 85);
		GuiTextureSizer(onGUi, 85 , 85);
		
		
		levelBoardGui.transform.position = levelBoardGuiPos;
		closeGui.transform.position = closeGuiPos;
		settCTGui.transform.position = settCtGuiPos;
		levelBoardGui.transform.position = levelBoardGuiPos;
		moreGUi.transform.position = moreGUiPos;
		soundOnGui.transform.position = soundOnPos;
		soundOffGui.transform.position = soundOffPos;
		
		if(PlayerPrefs.GetString("Sound") != "On")
		{
			soundP.texture = soundOffGui.texture;
		}
		else
		{
			soundP.texture = onGUi.texture;
		}
	}
	
	/// <summary>
	/// Slides the settings board, title and buttons into view. Only the axis named in each hash
	/// changes.
	/// </summary>
	void TweenSetting()
	{
		iTween.MoveTo(levelBoardGui.gameObject,iTween.Hash("x",0.16f, "time", 0.5, "delay", 0.15, "easetype", "spring" ));
		iTween.MoveTo(closeGui.gameObject,iTween.Hash("x",0.797f, "time", 0.5, "delay", 0.6, "easetype", "spring" ));
		iTween.MoveTo(settCTGui.gameObject,iTween.Hash("x",0.296f, "time", 0.5, "delay", 0.4, "easetype", "spring" ));
		iTween.MoveTo(soundP.gameObject,iTween.Hash("y",0.12f, "time", 0.5, "delay", 0.5, "easetype", "spring" ));
		iTween.MoveTo(moreGUi.gameObject,iTween.Hash("y",0.12f, "time", 0.5, "delay", 0.7, "easetype", "spring" ));
	}
	
	/// <summary>
	/// Returns each settings element along the same axis to its stored start value.
	/// </summary>
	void DeTweenSetting()
	{
		iTween.MoveTo(levelBoardGui.gameObject,iTween.Hash("x",levelBoardGuiPos.x, "time", 0.5, "delay", 0.15, "easetype", "spring" ));
		iTween.MoveTo(closeGui.gameObject,iTween.Hash("x",closeGuiPos.x, "time", 0.5, "delay", 0.6, "easetype", "spring" ));
		iTween.MoveTo(settCTGui.gameObject,iTween.Hash("x",settCtGuiPos.x, "time", 0.5, "delay", 0.4, "easetype", "spring" ));
		iTween.MoveTo(soundP.gameObject,iTween.Hash("y",soundOnPos.y, "time", 0.5, "delay", 0.5, "easetype", "spring" ));
		iTween.MoveTo(moreGUi.gameObject,iTween.Hash("y",moreGUiPos.y, "time", 0.5, "delay", 0.7, "easetype", "spring" ));
	}
	
	//storepage=====================
	void SetStorePage()
	{
		GuiTextureSizer(storetitleGui,564 , 99);
		GuiTextureSizer(storeBoard,928 , 523);
		GuiTextureSizer(moreSgame, 85, 85);
		GuiTextureSizer(homeStore, 85, 85);
		GuiTextureSizer(noadsGui, 275, 277);
		GuiTextureSizer(unlockallGUi, 275, 277);
		GuiTextureSizer(buy1Gui, 117, 64);
		GuiTextureSizer(buy2Gui, 117, 64);
		GuiTextureSizer(leftarrGui, 85, 85);
		GuiTextureSizer(rightArrGui, 85, 85);
		
		
		
		storetitleGui.transform.position = storetitleGuiPos;
		storeBoard.transform.position = storeBoardPos;
		moreSgame.transform.position = moreSPos;
		homeStore.transform.position = homeSPos;
		noadsGui.transform.position = noAdsPos;
		unlockallGUi.transform.position = unlockLPos;
		leftarrGui.transform.position = leftArrPos;
		rightArrGui.transform.position = rightArrPos;
		buy1Gui.transform.position = buy1GuiPos;
		buy2Gui.transform.position = buy2GuiPos;
		SetBuyLevelLogic();
	}
	
	/// <summary>
	/// Slides the store into view. The arrow and buy buttons arrive last, at a 1 s delay.
	/// </summary>
	void TweenStore()
	{
		iTween.MoveTo(storeBoard.gameObject,iTween.Hash("x",0.16f, "time", 0.5, "delay", 0.15, "easetype", "spring" ));
		iTween.MoveTo(storetitleGui.gameObject,iTween.Hash("x",0.296f, "time", 0.5, "delay", 0.35, "easetype", "spring" ));
		iTween.MoveTo(moreSgame.gameObject,iTween.Hash("y",0.12f, "time", 0.5, "delay", 0.55, "easetype", "spring" ));
		iTween.MoveTo(homeStore.gameObject,iTween.Hash("y",0.12f, "time", 0.5, "delay", 0.65, "easetype", "spring" ));
		iTween.MoveTo(noadsGui.gameObject,iTween.Hash("x",0.26f, "time", 0.5, "delay", 0.75, "easetype", "spring" ));
		iTween.MoveTo(unlockallGUi.gameObject,iTween.Hash("x",0.535f, "time", 0.5, "delay", 0.65, "easetype", "spring" ));
		iTween.MoveTo(leftarrGui.gameObject,iTween.Hash("x",0.14f, "time", 0.5, "delay", 1, "easetype", "spring" ));
		iTween.MoveTo(rightArrGui.gameObject,iTween.Hash("x",0.8f, "time", 0.5, "delay", 1, "easetype", "spring" ));
		// A buy button is slid in only while its purchase flag is not 1. An already bought item
		// keeps its button off-screen, so it cannot be clicked.
		if(PlayerPrefs.GetInt("AdsBuy") != 1)
		{
			iTween.MoveTo(buy1Gui.gameObject,iTween.Hash("x",0.32f, "time", 0.5, "delay", 1, "easetype", "spring" ));
		}
		if(PlayerPrefs.GetInt("unlockLeveled") != 1)
		{
			iTween.MoveTo(buy2Gui.gameObject,iTween.Hash("x",0.6f, "time", 0.5, "delay", 1, "easetype", "spring" ));
		}
		
	}
	
	void DeTweenStore()
	{
		iTween.MoveTo(storeBoard.gameObject,iTween.Hash("x",storeBoardPos.x, "time", 0.5, "delay", 0.15, "easetype", "spring" ));
		iTween.MoveTo(storetitleGui.gameObject,iTween.Hash("x",storetitleGuiPos.x, "time", 0.5, "delay", 0.35, "easetype", "spring" ));
		iTween.MoveTo(moreSgame.gameObject,iTween.Hash("y",moreSPos.y, "time", 0.5, "delay", 0.55, "easetype", "spring" ));
		iTween.MoveTo(homeStore.gameObject,iTween.Hash("y",homeSPos.y, "time", 0.5, "delay", 0.65, "easetype", "spring" ));
		iTween.MoveTo(noadsGui.gameObject,iTween.Hash("x", noAdsPos.x, "time", 0.5, "delay", 0.75, "easetype", "spring" ));
		iTween.MoveTo(unlockallGUi.gameObject,iTween.Hash("x",unlockLPos.x, "time", 0.5, "delay", 0.65, "easetype", "spring" ));
		iTween.MoveTo(leftarrGui.gameObject,iTween.Hash("x",leftArrPos.x, "time", 0.5, "delay", 1, "easetype", "spring" ));
		iTween.MoveTo(rightArrGui.gameObject,iTween.Hash("x",rightArrPos.x, "time", 0.5, "delay", 1, "easetype", "spring" ));
		// Both buy buttons are sent back whether or not they came in. For a button that never
		// moved, this is a move to where it already is.
		iTween.MoveTo(buy1Gui.gameObject,iTween.Hash("x",buy1GuiPos.x, "time", 0.5, "delay", 1, "easetype", "spring" ));
		iTween.MoveTo(buy2Gui.gameObject,iTween.Hash("x",buy2GuiPos.x, "time", 0.5, "delay", 1, "easetype", "spring" ));
	}
	
	/// <summary>
	/// Sets "unlockLeveled" to 1 when "LockLevel20" holds the string "true". It never sets the flag
	/// back to 0, so once unlocked it stays unlocked. Start calls it directly and again through
	/// SetStorePage.
	/// </summary>
	void SetBuyLevelLogic()
	{
		if(PlayerPrefs.GetString("LockLevel20") == "true")
		{
			Debug.Log("Unlocked");
			PlayerPrefs.SetInt("unlockLeveled", 1);
			
		}
		else
		{
			Debug.Log("locked");
		}
	}
	
	/// <summary>
	/// Scales a texture's design pixel size to the current screen, using separate width and height
	/// ratios. The aspect ratio is kept only when the screen matches 16:9-like proportions.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName, int textureWidth, int textureHeight)
	{
		// On a 1920×1080 screen, a 177×177 texture becomes 1920×177/1366 ≈ 248.8 wide and
		// 1080×177/768 ≈ 248.9 high. The inset starts at the element's position, so its lower-left
		// corner is anchored there.
		guitextureName.pixelInset = new Rect(0, 0, Screen.width* (textureWidth/buildTexPageWidth) ,Screen.height * (textureHeight/buildTexPageHeight));
	}
	
}
