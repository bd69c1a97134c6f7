/*
 * Shows a countdown in minutes and seconds for the level and reports a failed level when it runs
 * out. Its time values are static, so ResetTimer can restart the count without a reference to an
 * instance. The count is paused while the PlayerPrefs "HelpShowing" flag is "true". It stops for
 * good once TimerFalse is called or the time runs out.
 */
using UnityEngine;
using System;
public class TimeManager : MonoBehaviour
{
    public GUISkin TimeSkin;
    GameObject GameM;
    //timer--------------------------------
    public static float startTime;   // Store the starting time
    public static float restSeconds; // Store the counter value
    public static int roundedRestSeconds;
    public static bool isnotReset = true;
    /// <summary>
    /// Seconds left, counted down in OnGUI.
    /// </summary>
    public static float guiTime = 60;
    int displaySeconds, displayMinutes;
    int countDownSeconds;

    public static string text;

    Font myFont;
    GUIStyle myStyle = new GUIStyle();
    bool start = false;

    float timePos = 0;

    bool timerfalse = false;
    //-------------------------------

    // Use this for initialization
    void Start()
    {
        ResetTimer();
        ControlFontSize(TimeSkin);
        GameM = GameObject.FindWithTag("GameManager");
    }

    // Update is called once per frame

    void Update()
    {

    }
    /// <summary>
    /// Restarts the count at 100 seconds for levels above 8 and at 60 seconds otherwise.
    /// </summary>
    public static void ResetTimer()
    {
        startTime = Time.time;

        if (PlayerPrefs.GetInt("Level") > 8)
        {
            guiTime = 100;
        }
        else
        {
            guiTime = 60;
        }
    }


    void TimerFalse()
    {
        timerfalse = true;
    }

    void OnGUI()
    {
        GUI.skin = TimeSkin;

        if (!timerfalse)
        {
            if (PlayerPrefs.GetString("HelpShowing") != "true")
            {
                // Unity can call OnGUI more than once per frame, once per GUI event, so the drop
                // per frame depends on how many events arrive.
                guiTime -= Time.deltaTime / 2f;
                // countDownSeconds is never set above 0 here, so restSeconds is -guiTime and the
                // message below fires on the call where the time falls to 60 seconds or below.
                restSeconds = countDownSeconds - guiTime;
                if (restSeconds >= -60 && restSeconds - Time.deltaTime / 2f < -60)
                {
                    print("One Minute Left");
                }

                // For example, guiTime 75.3 gives restSeconds -75.3, which rounds up to -75,
                // giving 15 seconds and 1 minute, shown as "01:15".
                roundedRestSeconds = Mathf.CeilToInt(restSeconds);
                displaySeconds = Math.Abs(roundedRestSeconds % 60);
                displayMinutes = Math.Abs(roundedRestSeconds / 60);

                GUI.color = Color.white;
                text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
                GUI.Label(new Rect(Screen.width / 2.1f, timePos, Screen.width / 3, Screen.height / 3), text);
                GUI.Label(new Rect(Screen.width / 2.1f, timePos, Screen.width / 3, Screen.height / 3), text);

                // When time is up, the display is set to zero, the countdown stops, and LevelFails
                // is sent to the object tagged GameManager that was found in Start.
                if (guiTime <= 0)
                {
                    countDownSeconds = 0;
                    restSeconds = 0;
                    guiTime = 0;
                    text = "00:00";
                    timerfalse = true;
                    GameM.SendMessage("LevelFails");
                }

            }
        }
    }
    /// <summary>
    /// The font size is a 48th of the screen width, so a screen 1920 pixels wide gets 40-point
    /// text.
    /// </summary>
    void ControlFontSize(GUISkin gSkin)
    {
        if (Screen.width > 1024)
        {
            gSkin.label.fontSize = Screen.width / 48;
            gSkin.box.fontSize = Screen.width / 48;
        }
        else
        {
            gSkin.label.fontSize = Screen.width / 48;
            gSkin.box.fontSize = Screen.width / 48;
        }
    }
}
