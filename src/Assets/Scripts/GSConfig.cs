/*
 * On mobile builds, starts Play Game Services when the component starts and listens for a
 * successful sign-in, which sets the shared static isSignG flag; the listener is removed again on
 * disable. Other code reports a round count to checkAchievments, which unlocks one of five
 * achievements at fixed milestones.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour {

	public static bool isSignG = false;

	// Use this for initialization
	void Start () {
	
		if (gameConfigs.ForMobile) {

			PlayGameServices.init("YOUR_PLAY_GAMES_APP_ID", true, true, true);
			GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
		
	void OnDisable(){

		if (gameConfigs.ForMobile) {

			GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		}
	}

	public static string LB_1 = "YOUR_LEADERBOARD_ID_1";
	public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
	public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
	public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
	public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
	public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";

	/// <summary>
	/// Runs only after a successful sign-in. Nothing in this class sets the flag back to false.
	/// </summary>
	void authenticationSucceededEvent (string param){

		isSignG = true;
	}

	/// <summary>
	/// A match needs exactly 1, 5, 10, 15 or 20 rounds, so 7 unlocks nothing. The unlock for a
	/// milestone is sent again on every call with that count.
	/// </summary>
	public static void checkAchievments(int rounds){

		if (gameConfigs.ForMobile) {

			if (rounds == 1) {

				PlayGameServices.unlockAchievement (ACH_1, true);

			}
			if (rounds == 5) {

				PlayGameServices.unlockAchievement (ACH_2, true);
			}
			if (rounds == 10) {

				PlayGameServices.unlockAchievement (ACH_3, true);
			}
			if (rounds == 15) {

				PlayGameServices.unlockAchievement (ACH_4, true);
			}
			if (rounds == 20) {

				PlayGameServices.unlockAchievement (ACH_5, true);
			}
		}
	}
}
