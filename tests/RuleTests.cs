/*
 * Checks each rule the game keeps through long runs built by Play.Through, which shows once per
 * level won, so o[n] is level n's complete screen and the next show lands at o[last + 1]. Some
 * tests carry on with goOn to read state the previous run left.
 */
using System.Linq;
using Xunit;

// The rules the jobs rest on, as the game's scripts have them, each path once.
public class RuleTests
{
	[Fact]
	public void Level_selection_pages_stop_at_1_and_10_and_their_buttons_start_levels_2p_and_2p_minus_1()
	{
		// On page one, leftarrow changes nothing and selectionBtn2 starts level 2. Ten rightarrow
		// clicks stop at page 10, where nothing is locked and selectionBtn1 starts level 19, since
		// 2 × 10 - 1 = 19.
		string[] o = Play.Run(Play.Through(19) + "wait 1.5; click homeGui; wait 2; click playGui; wait 1; click leftarrow; click selectionBtn2; show;"
			+ "click pauseGui; click homeGui; wait 2; click playGui; wait 1;" + string.Concat(Enumerable.Repeat("click rightarrow;", 10)) + "wait 1; show; click selectionBtn1; show");
		Assert.Contains("pref Level 2\n", o[20]);
		Assert.DoesNotContain("texture lockGui", o[21]);
		Assert.StartsWith("InGame", o[22]);
		Assert.Contains("pref Level 19\n", o[22]);
	}

	[Fact]
	public void A_ball_counts_only_while_playing_and_level_7_needs_three()
	{
		// A ball entering DPoint before helpText is clicked does not count, so the level stays
		// InGame. After the click, one ball completes it.
		string[] o = Play.Run("wait 2; click playGui; wait 1; click selectionBtn1; wait 0.1; enter DPoint; wait 4; show; click helpText; enter DPoint; wait 4; show");
		Assert.StartsWith("InGame", o[1]);
		Assert.StartsWith("LevelComplete", o[2]);
		// In level 7, two balls still leave the game at o[7]; the third completes it at o[8].
		o = Play.Run(Play.Through(6) + "wait 1.5; click plBtnGui; enter DPoint; enter DPoint; wait 4; show; enter DPoint; wait 4; show");
		Assert.StartsWith("InGame", o[7]);
		Assert.StartsWith("LevelComplete", o[8]);
	}

	[Fact]
	public void Score_follows_the_time_left_stars_follow_the_score_and_the_total_adds_up_to_the_leaderboard()
	{
		// Level 1 won at once scores 3000. Level 2, after 25 seconds, scores 2000 and lights
		// star3Gui but not startBoard4.
		string[] o = Play.Run(Play.Level1 + "enter DPoint; wait 4; wait 1.5; click plBtnGui; wait 25; enter DPoint; enter DPoint; wait 4; wait 1.5; show");
		Assert.Contains("pref Score 2000\n", o[1]);
		Assert.Equal(1, Play.Alpha("star3Gui"));
		Assert.NotEqual(1, Play.Alpha("startBoard4"));
		// Level 3, after 45 seconds, scores 1000, so the total is 3000 + 2000 + 1000 = 6000, the
		// best score the leaderboard then reports.
		o = Play.Run("click plBtnGui; wait 45; enter DPoint; enter DPoint; wait 4; wait 1.5; show", true);
		Assert.Contains("pref Score 1000\n", o[1]);
		Assert.Contains("pref TotalScore 6000\n", o[1]);
		Assert.Equal(1, Play.Alpha("star2Gui"));
		Assert.NotEqual(1, Play.Alpha("starBoard3"));
		o = Play.Run("click homeGui; wait 2; click lbGui; click lbGui", true);
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID_1 ALLTIME: local player 6000", o[0]);
	}

	[Fact]
	public void The_timer_gives_60_seconds_up_to_level_8_and_100_beyond()
	{
		// o[8] is level 8 just started, at 00:59 of 60 seconds; o[9] is level 9, at 01:39 of 100.
		string[] o = Play.Run(Play.Through(7) + "wait 1.5; click plBtnGui; show; enter DPoint; enter DPoint; wait 5.5; click plBtnGui; show");
		Assert.Contains("pref Level 8\n", o[8]);
		Assert.Contains("text 00:59\n", o[8]);
		Assert.Contains("pref Level 9\n", o[9]);
		Assert.Contains("text 01:39\n", o[9]);
	}

	[Fact]
	public void After_level_20_the_win_panel_shows_and_not_the_complete_panel()
	{
		string[] o = Play.Run(Play.Through(20) + "show levelWin; show levelComplete");
		Assert.Contains("pref levelStatus w\n", o[20]);
		Assert.Contains("object levelWin active true", o[20]);
		Assert.Contains("object levelComplete active false", o[20]);
	}

	[Fact]
	public void Achievements_unlock_only_at_levels_1_5_10_15_and_20()
	{
		// The unlock is logged before that level's show, so it lands in the section before it,
		// o[level - 1].
		string[] o = Play.Run(Play.Through(20));
		int[] unlocked = Enumerable.Range(1, 20).Where(level => o[level - 1].Contains("achievement unlocked")).ToArray();
		Assert.Equal(new[] { 1, 5, 10, 15, 20 }, unlocked);
		Assert.Contains("achievement unlocked YOUR_ACHIEVEMENT_ID_5", o[19]);
	}

	[Fact]
	public void Sound_off_lasts_through_a_level_and_its_pause_and_on_restores_it()
	{
		// Each pass turns the sound off or on in settings, plays level 1, then pauses and resumes
		// before its show, so the volume must hold through both.
		const string Level = "click closeGui; wait 2.5; click playGui; wait 1; click selectionBtn1; wait 0.1; click helpText; click pauseGui; click playGui; show;";
		string[] o = Play.Run(Play.Menu + "click settGui; wait 2.5; click soundP;" + Level + "click pauseGui; click homeGui; wait 2; click settGui; wait 2.5; click soundP;" + Level);
		Assert.Contains("\nvolume 0\n", o[1]);
		Assert.Contains("\nvolume 1\n", o[2]);
	}

	[Fact]
	public void The_store_no_longer_offers_unlock_all_once_level_20_is_unlocked()
	{
		// Through(19) ends by unlocking level 20, so the store's second buy button is gone.
		string[] o = Play.Run(Play.Through(19) + "wait 1.5; click homeGui; wait 2; click storeGui; wait 3; show");
		Assert.Contains("texture buy1Gui", o[20]);
		Assert.DoesNotContain("texture buy2Gui", o[20]);
	}

	[Theory]
	[InlineData(Play.Menu, "playGui")]
	[InlineData(Play.Level1, "pauseGui")]
	[InlineData(Play.Level1 + "enter DPoint; wait 6", "plBtnGui")]
	[InlineData(Play.Level1 + "wait 62", "plBtnGui")]
	public void While_more_games_shows_the_screens_ignore_their_buttons(string before, string button)
	{
		string shown = Play.Run(before + "; show")[1];
		try
		{
			WebViewTest.ismoreGamesShowing = true;
			// The flag is static, so the finally block puts it back even when this assertion
			// fails.
			Assert.Equal(shown, Play.Run("click " + button + "; show", true)[1]);
		}
		finally
		{
			WebViewTest.ismoreGamesShowing = false;
		}
	}

	[Fact]
	public void Tilt_markers_stop_at_their_bounds_and_TiltY_puts_them_back()
	{
		string o = Play.Run(Play.Level1 + "tilt 0.5 0.5; wait 2; show tiltX; show tiltZ; tilt -0.5 -0.5; wait 3; show tiltX; show tiltZ; tilt 0 0; click TiltY; show tiltX; show tiltZ")[0];
		// In a line such as "object tiltX active true position a b c", word [6] is b, the marker's
		// second coordinate.
		string[] positions = o.Split('\n').Where(line => line.StartsWith("object tilt")).Select(line => line.Split(' ')[6]).ToArray();
		Assert.Equal(new[] { "-1.8", "1", "1.8", "-1.8", "0", "0" }, positions);
	}
}
