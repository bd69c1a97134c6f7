/*
 * Runs a paged level-select screen with twenty level slots, shown two at a time across ten pages.
 * Start sizes every GUITexture against a 1366x768 reference layout, stacks all odd levels on one
 * slot and all even levels on the other, then slides the frame widgets in from off-screen with
 * iTween. The page number currentIndex and the guard flag loadIndex are shared between the arrow
 * handlers in Update and CheckIndex. CheckIndex fades the current pair in and its neighbours out,
 * and shows lock icons from PlayerPrefs. Invisible overlay buttons over the two slots turn a click
 * into level 2*page-1 or 2*page, store it under "Level" and load the "InGame" scene.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
    public GUITexture  titleSLevel;

	
	public GUITexture  boardGui;

	
	public GUITexture  moregameGUi;

	
	public GUITexture  leftarrow;

	
	public GUITexture  rightarrow;

	
	/// <summary>
	/// Stretched over the whole screen in Start, so it is not passed through GuiTextureSizer.
	/// </summary>
	public GUITexture  bgGui;

	
	public GUITexture  homeGui;

	
	/// <summary>
	/// Level textures 1 to 20 all stay in the scene; Start places odd ones on the left slot and
	/// even ones on the right, and only their alpha decides which pair is seen.
	/// </summary>
	public GUITexture  l1gui;

	
	public GUITexture  l2gui;

	
	public GUITexture  l3gui;

	
	public GUITexture  l4gui;

	
	public GUITexture  l5gui;

	
	public GUITexture  l6gui;

	
	public GUITexture  l7gui;

	
	public GUITexture  l8gui;

	
	public GUITexture  l9gui;

	
	public GUITexture  l10gui;

	
	public GUITexture  l11gui;

	
	public GUITexture  l12gui;

	
	public GUITexture  l13gui;

	
	public GUITexture  l14gui;

	
	public GUITexture  l15gui;

	
	public GUITexture  l16gui;

	
	public GUITexture  l17gui;

	
	public GUITexture  l18gui;

	
	public GUITexture  l19gui;

	
	public GUITexture  l20gui;

	
	/// <summary>
	/// Lock icons for the left and right slots, shown or hidden per page from the "LockLevel" keys.
	/// </summary>
	public GUITexture  lockGui1;

	
	public GUITexture  lockGui2;

	/// <summary>
	/// Each position is in viewport units (0 to 1 on screen); the z value orders drawing, so a
	/// higher z is drawn over a lower one. Values such as x -1, x 2 or y -1 start a widget
	/// off-screen so TweenGUI can slide it in.
	/// </summary>
	private Vector3 titleSLGuiPos   =    new Vector3(-1.0f, 0.78f, 5.0f);

	
	private Vector3 boardGuiPos     =    new Vector3(1.0f, 0.18f, 2.0f);

	
	private Vector3 moreGUiPos      =    new Vector3( 0.545f, -1.0f, 3.0f);

	
	private Vector3 homeGuiPos      =    new Vector3( 0.385f, -1.0f, 3.0f);

	
	private Vector3 leftArrPos      =    new Vector3( -2.0f, 0.46f, 5.0f);

	
	private Vector3 rightArrPos     =    new Vector3(  2.0f, 0.46f, 5.0f);

	/// <summary>
	/// Left and right level slots; the selection buttons reuse these x and y values at a higher z.
	/// </summary>
	private Vector3 oneGuiPos       =   new Vector3 (0.225f, 0.30f, 5.0f);

	private Vector3 twoGuiPos       =   new Vector3 (0.523f, 0.30f, 5.0f);

	/// <summary>
	/// z 6 puts the lock icons above the level textures at z 5.
	/// </summary>
	private Vector3 lock1GuiPos     =  new Vector3 (0.30f, 0.26f, 6.0f);

	
	private Vector3 lock2GuiPos      =  new Vector3 (0.6f, 0.26f, 6.0f);

	
	/// <summary>
	/// Guard for CheckIndex: once true, CheckIndex returns without effect until a caller sets it
	/// back to false.
	/// </summary>
	private bool loadIndex;

	/// <summary>
	/// Current page, kept between 1 and 10 by the arrow handlers; page n holds levels 2n-1 and 2n.
	/// </summary>
	private int currentIndex = 1;

	/// <summary>
	/// Colour restored on mouse-up for the arrow, home and more-games widgets; its alpha of 0.5
	/// matches the alpha the visible level pair is faded to.
	/// </summary>
	private Color defaultColor = new Color (0.5f, 0.5f, 0.5f, 0.5f);

	
	/// <summary>
	/// Darker tint put on an arrow, home or more-games widget while it is pressed.
	/// </summary>
	private Color clickColor = new Color (0.15f, 0.15f, 0.15f, 0.416f);

	
	/// <summary>
	/// Alpha 0 makes a selection overlay invisible again once the mouse is released.
	/// </summary>
	private Color levelClickDf  = new Color (0.5f, 0.5f, 0.5f, 0.0f);

	
	/// <summary>
	/// Alpha 0.5 makes a selection overlay visible while it is pressed.
	/// </summary>
	private Color levelClickCf  = new Color (0.5f, 0.5f, 0.5f, 0.5f);
	
	/// <summary>
	/// Transparent click targets over the left and right slots; clicks are read from these, not
	/// from the level textures.
	/// </summary>
	public GUITexture selectionBtn1;

	public GUITexture selectionBtn2;

	/// <summary>
	/// Reference resolution that every pixel size in Start is written for; GuiTextureSizer scales
	/// each size by the real screen over these values.
	/// </summary>
	private float buildTexPageWidth = 1366.0f;
	
	private float buildTexPageHeight = 768.0f;

	/// <summary>
	/// Last widget pressed; ButtonAction resets its colour on mouse-up and leaves the reference
	/// set, so later mouse-ups reapply the same colour.
	/// </summary>
	private GUITexture currentClickBtn;

	/// <summary>
	/// Sizing comes before placing, and the first page is drawn before the intro tween starts.
	/// </summary>
	void  Start ()
	{
		// The background ignores the reference layout and covers the full screen in pixels.
		bgGui.pixelInset  = new Rect (0.0f, 0.0f, Screen.width, Screen.height);
		
		GuiTextureSizer(titleSLevel,564,99);
		
		GuiTextureSizer(boardGui,928,523);
		
		GuiTextureSizer(moregameGUi,85,85);
		
		GuiTextureSizer(leftarrow,85,85);
		
		GuiTextureSizer(rightarrow,85,85);
		
		// Every level texture uses the same 328x277 reference size, so any of them lines up
		// exactly on a slot it shares with another.
		GuiTextureSizer(l1gui,328,277);

		GuiTextureSizer(l2gui,328,277) ;	
		
		GuiTextureSizer(l3gui,328,277);
		
		GuiTextureSizer(l4gui,328,277);
		
		GuiTextureSizer(l5gui,328,277);
		
		GuiTextureSizer(l6gui,328,277);
		
		GuiTextureSizer(l7gui,328,277);
		
		GuiTextureSizer(l8gui,328,277);
		
		GuiTextureSizer(l9gui,328,277);

		GuiTextureSizer(l10gui,328,277);

		GuiTextureSizer(l11gui,328,277);

		GuiTextureSizer(l12gui,328,277);

		GuiTextureSizer(l13gui,328,277);

		GuiTextureSizer(l14gui,328,277);

		GuiTextureSizer(l15gui,328,277);

		GuiTextureSizer(l16gui,328,277);

		GuiTextureSizer(l17gui,328,277);

		GuiTextureSizer(l18gui,328,277);

		GuiTextureSizer(l19gui,328,277);

		GuiTextureSizer(l20gui,328,277);

		GuiTextureSizer(lockGui1,128,48); 
		
		GuiTextureSizer(lockGui2,128,48);
		
		GuiTextureSizer(lockGui2,128,48);
		
		GuiTextureSizer(homeGui,85,85);

		// Overlays get the same size as the level textures so their screen rect covers the slot
		// exactly.
		GuiTextureSizer(selectionBtn1,328,277);

		GuiTextureSizer(selectionBtn2,328,277);

		homeGui.transform.position  = homeGuiPos;

		bgGui.transform.position    = new Vector3 (0.0f, 0.0f, 0.0f);
		
		titleSLevel.transform.position = titleSLGuiPos;
		
		boardGui.transform.position = boardGuiPos;
		
		moregameGUi.transform.position = moreGUiPos;
		
		leftarrow.transform.position   = leftArrPos;
		
		rightarrow.transform.position  = rightArrPos;

		// Odd levels share oneGuiPos and even levels share twoGuiPos; they overlap, and only the
		// fade targets set in CheckIndex decide which one shows.
		l1gui.transform.position       = oneGuiPos;

		l2gui.transform.position       = twoGuiPos;
		
		l3gui.transform.position       = oneGuiPos;
		
		l4gui.transform.position       = twoGuiPos;
		
		l5gui.transform.position       = oneGuiPos;
		
		l6gui.transform.position       = twoGuiPos;
		
		l7gui.transform.position       = oneGuiPos;
		
		l8gui.transform.position       = twoGuiPos;
		
		l9gui.transform.position       = oneGuiPos;

		l10gui.transform.position      = twoGuiPos;

		l11gui.transform.position      = oneGuiPos;

		l12gui.transform.position      = twoGuiPos;

		l13gui.transform.position      = oneGuiPos;

		l14gui.transform.position      = twoGuiPos;

		l15gui.transform.position      = oneGuiPos;

		l16gui.transform.position      = twoGuiPos;

		l17gui.transform.position      = oneGuiPos;

		l18gui.transform.position      = twoGuiPos;

		l19gui.transform.position      = oneGuiPos;

		l20gui.transform.position      = twoGuiPos;

		// Same x and y as the slots but z 6, so each overlay sits above the level textures it
		// covers.
		selectionBtn1.transform.position = new Vector3(oneGuiPos.x, oneGuiPos.y, 6.0f);

		selectionBtn2.transform.position = new Vector3(twoGuiPos.x, twoGuiPos.y, 6.0f);

		lockGui1.transform.position    = lock1GuiPos;

		lockGui2.transform.position   = lock2GuiPos;

		// loadIndex is still false at this point, so this CheckIndex call runs and draws page 1.
		currentIndex = 1;

		CheckIndex ();

		TweenGUI ();
	}

	
	/// <summary>
	/// Slides the title, board, arrows, home and more-games widgets from their off-screen start
	/// positions to on-screen targets with a spring ease; only x or only y is given, so the other
	/// axes keep their Start values. Home starts later (0.35 s) and runs longer (0.6 s) than the
	/// rest (0.15 s, 0.5 s).
	/// </summary>
	void TweenGUI ()
	{
			iTween.MoveTo  (boardGui.gameObject,    iTween.Hash ("x", 0.16f, "time", 0.50,  "delay", 0.15, "easetype", "spring"));
			
			iTween.MoveTo  (titleSLevel.gameObject, iTween.Hash ("x", 0.294f, "time", 0.50, "delay", 0.15 ,"easetype", "spring"));
			
			iTween.MoveTo  (moregameGUi.gameObject, iTween.Hash ("y", 0.12f, "time", 0.50,  "delay", 0.15, "easetype", "spring"));
			
			iTween.MoveTo  (homeGui.gameObject,     iTween.Hash ("y", 0.12f, "time", 0.60,  "delay", 0.35,"easetype", "spring"));
			
			iTween.MoveTo  (leftarrow.gameObject,   iTween.Hash ("x", 0.12f, "time", 0.50,   "delay", 0.15, "easetype", "spring"));
			
			iTween.MoveTo  (rightarrow.gameObject,  iTween.Hash ("x", 0.815f, "time", 0.50,  "delay", 0.150,"easetype", "spring"));

	}

	/// <summary>
	/// Shows the left or right lock icon unless the key "LockLevel" plus that level number holds
	/// "true"; a missing key reads as an empty string and therefore counts as locked. The equal and
	/// not-equal tests together cover every value, so each icon always ends up set.
	/// </summary>
	void CheckLock(int l1,int l2)
	{
		if (PlayerPrefs.GetString("LockLevel" + l1) != "true") 
		{			
			lockGui1.gameObject.SetActive(true);			
		} 
		if(PlayerPrefs.GetString("LockLevel" + l1) == "true")
		{				
			lockGui1.gameObject.SetActive(false);					
		}
		if(PlayerPrefs.GetString("LockLevel" + l2) != "true") 
		{			
			lockGui2.gameObject.SetActive(true);			
		} 
		if(PlayerPrefs.GetString("LockLevel" + l2) == "true")
		{				
			lockGui2.gameObject.SetActive(false);					
		}
	}

	/// <summary>
	/// Marks levels 0 to 20 (21 keys) as "true" only while the int "OneTimeLock" is 0 or below,
	/// which includes an absent key, then sets it to 1 so later calls do nothing.
	/// </summary>
	void OneTimeLock()
	{
		if(PlayerPrefs.GetInt("OneTimeLock") <= 0)
		{
			for(int i=0;i<21;i++)
			{
				PlayerPrefs.SetString("LockLevel" +i,"true");
			}
			PlayerPrefs.SetInt("OneTimeLock",1);
		}
	}

	/// <summary>
	/// Redraws the page in currentIndex: fades its two levels to alpha 0.5 and the pairs on either
	/// side to 0, each fade waiting 0.7 s and lasting 0.2 s, then sets the lock icons. It then sets
	/// loadIndex, so a caller must clear that flag first to get another redraw.
	/// </summary>
	void CheckIndex ()
	{
		if (!loadIndex)
		{
			AudioSource.PlayClipAtPoint (Resources.Load ("BUTTONSEL") as AudioClip, 
			                             GameObject.FindWithTag ("MainCamera").transform.position);
			// A value outside 1 to 10 matches no case, so only the sound plays and the flag is
			// set.
			switch (currentIndex) 
			{
			    // Page 1 also fades out levels 19 and 20, and page 10 fades out levels 1 and 2;
			    // the arrows clamp the page, so those pairs are never next to it by stepping.
			    case 1:
					iTween.FadeTo (l3gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l4gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l1gui.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l2gui.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l19gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l20gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
				

					// Same unlocked test as CheckLock, done inline for level 2 only.
					if (PlayerPrefs.GetString("LockLevel2") != "true") 
					{	
						lockGui2.gameObject.SetActive (true);
					} 
					if (PlayerPrefs.GetString("LockLevel2") == "true")
					{	
						lockGui2.gameObject.SetActive (false);
					}
					// Level 1 never shows a lock; ButtonAction likewise lets index 1 through
					// whatever its key holds.
					lockGui1.gameObject.SetActive (false);

						break;
				case 2:
					iTween.FadeTo (l1gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2,"delay", 0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l2gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l3gui.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l4gui.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l5gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l6gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					CheckLock (3, 4);
				    break;
			    case 3:
					iTween.FadeTo (l3gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l4gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l5gui.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l6gui.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l7gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l8gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					CheckLock (5, 6);
					break;
			    case 4:
					iTween.FadeTo (l5gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l6gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					CheckLock (7, 8);
					iTween.FadeTo (l7gui.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l8gui.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l9gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l10gui.gameObject, iTween.Hash("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));					
					break;
			    case 5:
					iTween.FadeTo (l7gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l8gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					CheckLock (9, 10);
					iTween.FadeTo (l9gui.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l10gui.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l11gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l12gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					break;
			    case 6:
					iTween.FadeTo (l9gui.gameObject,  iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l10gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					CheckLock (11, 12);
					iTween.FadeTo (l11gui.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l12gui.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l13gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l14gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					break;
			    case 7:
					iTween.FadeTo (l11gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l12gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					CheckLock(13, 14);
					iTween.FadeTo (l13gui.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l14gui.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l15gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l16gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					break;
			    case 8:
					iTween.FadeTo (l13gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l14gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					CheckLock(15, 16);
					iTween.FadeTo (l15gui.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l16gui.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l17gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l18gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					break;
				case 9:
					iTween.FadeTo (l15gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l16gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					CheckLock(17, 18);
					iTween.FadeTo (l17gui.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l18gui.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l19gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l20gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					break;
				case 10:
					iTween.FadeTo (l17gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l18gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l19gui.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					iTween.FadeTo (l20gui.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));
					CheckLock(19, 20);
					iTween.FadeTo (l1gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.7, "easetype", "easeOutQuint"));
					iTween.FadeTo (l2gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay",0.70, "easetype", "easeOutQuint"));

					break;
			}
			// Set after any page, so repeated calls do nothing until an arrow handler clears it.
			loadIndex = true;
		}		
	}

	/// <summary>
	/// Hit tests run against each widget's screen rect, so a click lands only when the pointer is
	/// inside that rect on the frame the button goes down.
	/// </summary>
	void  Update ()
	{
		if (leftarrow.GetScreenRect ().Contains (Input.mousePosition)) 
		{
			if (Input.GetMouseButtonDown (0)) 
			{
				leftarrow.color = clickColor;
				currentClickBtn = leftarrow;
				// Clamped right after, so stepping left from page 1 stays on page 1 but the page
				// is still redrawn.
				currentIndex--;
				AudioSource.PlayClipAtPoint (Resources.Load ("BUTTONSEL") as AudioClip, 
				                             GameObject.FindWithTag ("MainCamera").transform.position);
				
				if (currentIndex < 1)
				{
					currentIndex = 1;
				}

				// loadIndex is already true from the last redraw, so this call returns at once;
				// the reset on the next line lets the second call draw the new page.
				CheckIndex ();

				loadIndex = false;
				CheckIndex ();
			}
		}

		if (rightarrow.GetScreenRect ().Contains (Input.mousePosition)) 
		{
			if (Input.GetMouseButtonDown (0)) 
			{
				rightarrow.color = clickColor;
				currentClickBtn = rightarrow;
				currentIndex++;
				AudioSource.PlayClipAtPoint (Resources.Load ("BUTTONSEL") as AudioClip, 
				                             GameObject.FindWithTag ("MainCamera").transform.position);

				// Keeps the page within 10, so the right overlay never asks for a level above 20.
				if (currentIndex > 10)
				{
					currentIndex = 10;
				}

				CheckIndex ();

				loadIndex = false;
				CheckIndex ();
			}
		}

		if (homeGui.GetScreenRect ().Contains (Input.mousePosition))
		{
			if(Input.GetMouseButtonDown (0))
			{
				homeGui.color = clickColor;
				currentClickBtn = homeGui;
				AudioSource.PlayClipAtPoint (Resources.Load ("BUTTONSEL") as AudioClip, 
				                             GameObject.FindWithTag ("MainCamera").transform.position);
				// Loads the "Menu" scene straight away; the colour reset in ButtonAction has no
				// effect once the scene changes.
				Application.LoadLevel ("Menu");

			}	
		}
		if (moregameGUi.GetScreenRect ().Contains (Input.mousePosition)) 
		{
			if (Input.GetMouseButtonDown (0)) 
			{
				moregameGUi.color = clickColor;
				currentClickBtn = moregameGUi;
				AudioSource.PlayClipAtPoint (Resources.Load ("BUTTONSEL") as AudioClip, 
				                             GameObject.FindWithTag ("MainCamera").transform.position);
				// Hands off to gameConfigs.moreGames; this screen keeps running afterwards.
				gameConfigs.moreGames();
			}
		}
	  	//Call Buttons Index
				ButtonAction ();				
	}


	/// <summary>
	/// Resets the pressed widget's colour on release, then turns a click on either slot overlay
	/// into a level number for the current page and starts that level if it is unlocked.
	/// </summary>
	void ButtonAction ()
	{
		if (Input.GetMouseButtonUp (0)) 
		{
			if (currentClickBtn != null) 
			{
				// Overlays go back to alpha 0, hidden, while the other widgets go back to the
				// normal grey tint.
				if (currentClickBtn == selectionBtn1 || currentClickBtn == selectionBtn2)
				{
					currentClickBtn.color = levelClickDf;
				}
				else{
					currentClickBtn.color = defaultColor;
				}
			}			
		}
		
		if (selectionBtn1.GetScreenRect ().Contains (Input.mousePosition))
		{
			if(Input.GetMouseButtonDown (0))
			{						
				selectionBtn1.color = levelClickCf;
				currentClickBtn = selectionBtn1;

				AudioSource.PlayClipAtPoint (Resources.Load ("BUTTONSEL") as AudioClip,
				                             GameObject.FindWithTag ("MainCamera").transform.position);				
				
				// Left slot level is 2*page-1; for example page 3 gives 3+(3-1) = 5.
				int index         =    currentIndex+(currentIndex-1);

				// Level 1 bypasses the key check, so it starts even on a fresh install where no
				// "LockLevel" key exists yet.
				if(PlayerPrefs.GetString("LockLevel"+index) == "true" || index == 1)
				{
					 Debug.Log ("Level is " + index);
					 Debug.Log (PlayerPrefs.GetString("LockLevel"+index));
					 // The chosen level is passed to the "InGame" scene through the "Level"
					 // PlayerPrefs int.
					 PlayerPrefs.SetInt("Level",index);
					 Application.LoadLevel ("InGame");
				}
				else{ 
					 Debug.Log (PlayerPrefs.GetString("LockLevel"+index));
					 Debug.Log ("locked");
				}		

			}
		}
		
		if (selectionBtn2.GetScreenRect ().Contains (Input.mousePosition)) 
		{
			if(Input.GetMouseButtonDown (0))
			{                                          
				selectionBtn2.color = levelClickCf;
				currentClickBtn = selectionBtn2;
				
				AudioSource.PlayClipAtPoint (Resources.Load ("BUTTONSEL") as AudioClip,
				                             GameObject.FindWithTag ("MainCamera").transform.position);

				// Right slot level is 2*page; for example page 3 gives 6, and page 10 gives 20.
				int index = 2*currentIndex;
				
				// Unlike the left slot there is no bypass here, so level 2 needs "LockLevel2" to
				// be "true".
				if(PlayerPrefs.GetString("LockLevel"+index) == "true")
				{
					Debug.Log (PlayerPrefs.GetString("LockLevel"+index));
					 Debug.Log ("Level is " + index);
					 PlayerPrefs.SetInt("Level",index);
					 Application.LoadLevel ("InGame");
				}
				else{
					 Debug.Log (PlayerPrefs.GetString("LockLevel"+index));
					 Debug.Log ("locked");
				}
			}
		}
	}
		
	/// <summary>
	/// Scales a reference pixel size to the current screen and sets it as the texture's pixel inset
	/// anchored at its position.
	/// </summary>
	void  GuiTextureSizer (GUITexture guitextureName, int textureWidth, int textureHeight)
	{
		// Dividing by the float fields keeps the ratio fractional; for example 85 wide on a
		// 1920-pixel screen gives 1920*85/1366, about 119.5 pixels.
		guitextureName.pixelInset = new Rect (0.0f, 0.0f, (Screen.width * (textureWidth / buildTexPageWidth)), 
		                                     (Screen.height * (textureHeight / buildTexPageHeight)));
	}	

}
