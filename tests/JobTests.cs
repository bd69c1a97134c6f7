/*
 * Each test joins a player's commands into one string and runs it through Play.Run. It then checks
 * the printed sections by index: o[n] is what the nth show printed, and o[0] is everything before
 * the first show. Where a test gives no show command, or only needs a log line, it reads o[0] or
 * the joined output. Runs start over unless goOn is true, in which case they carry on from the
 * state the previous run left.
 */
using UnityEngine;
using Xunit;

// One test a job of the game, each driving the example host with a player's touches.
public class JobTests
{
	[Fact]
	public void Start_opens_the_menu_with_its_buttons_tweened_in_and_sound_on()
	{
		// The first show comes before the two-second wait and the second after it, so playGui is
		// missing at first and present once its tween ends.
		string[] o = Play.Run("show; wait 2; show");
		Assert.StartsWith("Menu", o[1]);
		Assert.DoesNotContain("texture playGui", o[1]);
		Assert.Contains("texture playGui 846.92 138.24 283 114 playGui", o[2]);
		Assert.Contains("pref Sound On", o[2]);
		Assert.Contains("\nvolume 1\n", o[2]);
		Assert.Contains("ads: MENU_page", string.Concat(o));
	}

	[Fact]
	public void Play_opens_the_level_selection()
	{
		// The second command string ends in show, so the LevelSelection header lands in o[1].
		Assert.StartsWith("LevelSelection", Play.Run(Play.Menu + "click playGui; show")[1]);
	}

	[Fact]
	public void Settings_switch_the_sound_off_and_on_and_close_back_to_the_menu()
	{
		// There are three shows, one after each soundP click and one after closing, so o[1] holds
		// sound off, o[2] sound back on and o[3] the menu again.
		string[] o = Play.Run(Play.Menu + "click settGui; wait 2.5; click soundP; show; click soundP; show; click closeGui; wait 2.5; show");
		Assert.Contains("texture soundP 829.162 92.16 85 85 soundOffGui", o[1]);
		Assert.Contains("pref Sound Off", o[1]);
		Assert.Contains("\nvolume 0\n", o[1]);
		Assert.Contains("texture soundP 829.162 92.16 85 85 onGUi", o[2]);
		Assert.Contains("pref Sound On", o[2]);
		Assert.Contains("\nvolume 1\n", o[2]);
		Assert.Contains("texture playGui", o[3]);
		Assert.DoesNotContain("texture closeGui", o[3]);
	}

	[Fact]
	public void Store_shows_both_buy_buttons_and_goes_home()
	{
		string[] o = Play.Run(Play.Menu + "click storeGui; wait 3; show; click homeStore; wait 3; show");
		Assert.Contains("texture buy1Gui", o[1]);
		Assert.Contains("texture buy2Gui", o[1]);
		Assert.DoesNotContain("texture playGui", o[1]);
		Assert.Contains("texture playGui", o[2]);
		Assert.DoesNotContain("texture storeBoard", o[2]);
	}

	[Fact]
	public void More_games_is_asked_for_from_the_menu_and_the_level_selection()
	{
		// Split on the phrase gives one more part than the number of hits: two requests give three
		// parts, and 3 - 1 = 2.
		string o = string.Join("", Play.Run(Play.Menu + "click mgGui; click playGui; wait 1; click moregameGUi"));
		Assert.Equal(2, o.Split("more games page asked for").Length - 1);
	}

	[Fact]
	public void Leaderboard_signs_in_first_then_shows_and_achievements_show()
	{
		// With no show, the whole log is in o[0]. The pattern checks order: the first lbGui click
		// signs in, the second shows the board, and acheGui comes after both.
		string o = Play.Run(Play.Menu + "click lbGui; click lbGui; click acheGui")[0];
		Assert.Matches("signed in(.|\n)*leaderboard YOUR_LEADERBOARD_ID_1(.|\n)*achievements", o);
	}

	[Fact]
	public void Level_selection_pages_lock_and_start_unlocked_levels()
	{
		// Page one shows lockGui2 but not lockGui1, and page two shows lockGui1. Clicking
		// selectionBtn1 on page two stays in LevelSelection, while on page one it starts level 1.
		string[] o = Play.Run("wait 2; click playGui; wait 1; show; click rightarrow; wait 1; show; click selectionBtn1; show; click leftarrow; wait 1; click selectionBtn1; show");
		Assert.Contains("texture lockGui2", o[1]);
		Assert.DoesNotContain("texture lockGui1", o[1]);
		Assert.Contains("texture lockGui1", o[2]);
		Assert.StartsWith("LevelSelection", o[3]);
		Assert.Contains("locked", o[2]);
		Assert.StartsWith("InGame", o[4]);
		Assert.Contains("pref Level 1", o[4]);
		Assert.StartsWith("Menu", Play.Run("wait 2; click playGui; wait 1; click homeGui; show")[1]);
	}

	[Fact]
	public void A_level_holds_for_its_help_counts_down_tilts_and_completes()
	{
		// Shows that name an object print into the section of the show before them, so o[1] holds
		// both tables and o[2] holds every check made after help closes.
		string[] o = Play.Run(Play.Menu + "click playGui; wait 1; click selectionBtn1; wait 2; show; show tableL1; show tableL2; click helpText; wait 2; show;"
			+ "tilt -0.5 0; wait 0.5; show tableL1; tilt 0 0; click TiltY; show tableL1;"
			+ "enter ForceXP; wait 1; show ball1; enter pit; show ball1; enter DPoint; wait 4; show");
		Assert.Contains("texture helpText", o[1]);
		Assert.DoesNotContain("text 00:", o[1]);
		Assert.Contains("object tableL1 active true", o[1]);
		Assert.Contains("object tableL2 active false", o[1]);
		Assert.Contains("text 00:57", o[2]);
		// Tilting for half a second turns tableL1 to about ten degrees; clicking TiltY with no
		// tilt brings it back to zero.
		Assert.Matches("object tableL1 active true position 0 0 0 angles 0 0 10\\.", o[2]);
		Assert.Contains("object tableL1 active true position 0 0 0 angles 0 0 0\n", o[2]);
		Assert.Contains("object ball1 active true position -1 0 4 angles 0 0 0\nvelocity 2 6 0\n", o[2]);
		// Entering the pit puts ball1 back at rest, replacing the velocity ForceXP gave it.
		Assert.Contains("object ball1 active true position -1.5 0.5 0 angles 0 0 0\nvelocity 0 0 0\n", o[2]);
		Assert.DoesNotContain("error", string.Concat(o));
		Assert.StartsWith("LevelComplete", o[3]);
		Assert.Contains("text 3000", o[3]);
	}

	[Fact]
	public void Pause_freezes_time_and_resumes_retries_goes_home_and_to_more_games()
	{
		// While backgrounded, the clock stays at 00:58 through the two-second wait. It has reached
		// 00:57 once playGui resumes the level and a second passes.
		string[] o = Play.Run(Play.Level1 + "wait 1; background; wait 2; show; click moreGui; click playGui; wait 1; show;"
			+ "click pauseGui; click retryGui; show; click pauseGui; click homeGui; show");
		Assert.Contains("texture pauseBoard", o[1]);
		Assert.Contains("text 00:58", o[1]);
		Assert.Contains("more games page asked for", o[1]);
		Assert.DoesNotContain("texture pauseBoard", o[2]);
		Assert.Contains("text 00:57", o[2]);
		Assert.StartsWith("InGame", o[3]);
		Assert.Contains("texture helpText", o[3]);
		Assert.StartsWith("Menu", o[4]);
	}

	[Fact]
	public void Time_out_shows_the_fail_panel_with_score_0_and_its_buttons()
	{
		// Sixty-two seconds runs past the 60-second limit, so the fail panel shows a zero score.
		// The faceGui, mgGUi and plBtnGui clicks then share, ask for more games and replay.
		string[] o = Play.Run(Play.Level1 + "wait 62; show; click faceGui; click mgGUi; click plBtnGui; show");
		Assert.Contains("text 00:00\ntext 0\n", o[1]);
		Assert.Contains("pref Time 00:00", o[1]);
		Assert.Contains("pref Score 0", o[1]);
		Assert.Contains("ads: LEVELFAIL_page", string.Concat(o));
		Assert.Contains("share: 3D BALL IN LINE", o[1]);
		Assert.Contains("more games page asked for", o[1]);
		Assert.StartsWith("InGame", o[2]);
		Assert.Contains("texture helpText", o[2]);
	}

	[Fact]
	public void Level_complete_shows_time_and_scores_three_stars_unlocks_and_goes_on()
	{
		// Winning within the first second leaves 00:59 on the clock and scores 3000, which is also
		// the total after one level.
		string[] o = Play.Run(Play.Level1 + "enter DPoint; wait 6; show");
		Assert.Contains("text TIME\ntext LEVEL SCORE\ntext TOTAL SCORE\ntext 00:59\ntext 3000\ntext 3000\n", o[1]);
		Assert.Contains("pref LockLevel2 true", o[1]);
		Assert.Contains("ads: LEVELCOMPLETE_page", string.Concat(o));
		Assert.Equal(1, Play.Alpha("startBoard4"));
		// goOn carries on from the level-complete screen of the run above, so plBtnGui moves on to
		// level 2.
		Assert.Contains("pref Level 2", Play.Run("click plBtnGui; show", true)[1]);
	}

	[Fact]
	public void Play_games_sign_in_marks_it_and_level_1_unlocks_the_first_achievement()
	{
		// The flag is cleared first, so the assertion afterwards can only pass if this run's
		// acheGui click signed in.
		GSConfig.isSignG = false;
		string o = Play.Run(Play.Menu + "click acheGui; click playGui; wait 1; click selectionBtn1; wait 0.1; click helpText; enter DPoint; wait 4")[0];
		Assert.True(GSConfig.isSignG);
		Assert.Contains("achievement unlocked YOUR_ACHIEVEMENT_ID_1", o);
	}
}
