/*
 * Plays the game scene through scripted Play runs and, in the last tests, in process. The helpers
 * turn Play output into numbers. Shown cuts out the text printed by the i-th show, and Score,
 * Cats, Combo and Swings read sprite names from that text, so asserting a score means reading its
 * digit sprites in order. Expand lets long scripts use FOODSn and TAPSn and writes them out before
 * the run. The in-process tests start a game through InGame, then step frames with Host and While
 * to time taps against the teaser.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The game scene (jobs 5 to 12): play as a user does, from the title's StartButton.</summary>
public class GameTests
{
	/// <summary>
	/// Example: Repeat ("tap; ", 3) gives "tap; tap; tap; ".
	/// </summary>
	static string Repeat (string commands, int n)
	{
		return string.Concat (Enumerable.Repeat (commands, n));
	}

	/// <summary>FOODSn / TAPSn written out.</summary>
	static string Expand (string commands)
	{
		// The trailing space is part of the match and is dropped. FOODSn becomes Play.Foods (n)
		// and TAPSn becomes n copies of "tap; ", so "TAPS2 wait 5; " turns into "tap; tap; wait 5;
		// ". A token with no space after it is left as it is.
		return Regex.Replace (commands, @"(FOODS|TAPS)(\d+) ", m => m.Groups [1].Value == "FOODS" ? Foods (int.Parse (m.Groups [2].Value)) : Repeat ("tap; ", int.Parse (m.Groups [2].Value)));
	}

	/// <summary>What the i-th "show" printed (1-based).</summary>
	static string Shown (Play play, int i)
	{
		// Element 0 is the text before the first show, so index i is the i-th show. Its text runs
		// up to the next prompt, which begins a line with "> ".
		return Regex.Split (play.Output, "^> show", RegexOptions.Multiline) [i].Split ("\n> ") [0];
	}

	static int Score (string shown)
	{
		// Joins the score digit sprites in the order printed, so _1, _6, _4 read as 164.
		return int.Parse (string.Concat (Regex.Matches (shown, @"necoronome_score_count_(\d)\]").Select (m => m.Groups [1].Value)));
	}

	static int Cats (string shown)
	{
		// Each clone with a game_neco_ sprite counts as one cat in play.
		return Regex.Matches (shown, @"\(Clone\)  \[game_neco_\d+\]").Count;
	}

	/// <summary>The combo digits (ComboCount fills its children from the last one backwards).</summary>
	static string Combo (string shown)
	{
		// Example: combo_text_2 printed before combo_text_1 reads as 12.
		return string.Concat (Regex.Matches (shown, @"combo_text_(\d)\]").Select (m => m.Groups [1].Value).Reverse ());
	}

	static int Swings (string output)
	{
		// Takes each sampled teaser line in order. The result is the number of adjacent samples
		// whose sprite differs, so A, A, B, B, A gives 2.
		string[] teaser = output.Split ('\n').Where (l => l.StartsWith ("necojarashi  [")).ToArray ();
		return teaser.Zip (teaser.Skip (1), (a, b) => a != b).Count (changed => changed);
	}

	[Fact]
	public void Job05_FirstGameShowsHowToPlayAndClosingStartsPlay ()
	{
		// A tap while the how-to-play is open scores nothing. After HowToPlayClose the same tap
		// scores 1.
		Play play = Play.Run ("wait 1; press StartButton; wait 1; show howToPlay; until karikari_on; tap; show HUD; press HowToPlayClose; wait 1; until karikari_on; tap; show HUD");
		Assert.Contains ("HowToPlayClose", Shown (play, 1));
		Assert.Equal (0, Score (Shown (play, 2)));
		Assert.Equal (1, Score (Shown (play, 3)));
		Assert.Equal (2, play.Value ("userData.db", "SELECT play_count FROM state"));
		play.Clean ();

		// This run is handed the first Play and keeps its data, so the how-to-play stays closed
		// and the play count goes up by one.
		Play second = Play.Run ("wait 1; press StartButton; wait 1; show; until karikari_on; tap; show HUD", play);
		Assert.DoesNotContain ("howToPlay", Shown (second, 1));
		Assert.Equal (1, Score (Shown (second, 2)));
		Assert.Equal (3, second.Value ("userData.db", "SELECT play_count FROM state"));
		second.Clean ();
	}

	[Fact]
	public void Job06_TapsOnTheFoodBringCatsInTimeWithTheTeaser ()
	{
		// 240 samples taken 0.1 seconds apart cover 24 seconds.
		string sample = Repeat ("wait 0.1; show necojarashi; ", 240);
		Play play = Play.Run (Game + sample + "show HUD; " + Foods (10) + "wait 1; show; " + sample);
		// windows[0] holds the first sampling. In windows[1], the part after the bare show is the
		// second sampling, taken after ten foods.
		string[] windows = play.Output.Split ("> show HUD");
		// 24 seconds at tempo 70 is 28 beats; at tempo 80 (after 10 foods) 32.
		Assert.InRange (Swings (windows [0]), 27, 29);
		// Each range leaves about a beat of slack around the count given above.
		Assert.InRange (Swings (windows [1].Split ("> show\n") [1]), 30, 33);
		// Shows 1 to 240 are the samples and 241 is show HUD, so 242 is the bare show after the
		// foods.
		string shown = Shown (play, 242);
		Assert.Equal (10, Score (shown));
		Assert.Equal (10, Cats (shown));
		Assert.Equal ("10", Combo (shown));
		play.Clean ();
	}

	[Fact]
	public void Job07_HazardsCostLivesAndSendCatsAway ()
	{
		// The script feeds twelve foods, then taps 5nige and 10nige. It then feeds five more foods
		// and makes three hazard taps that empty the life gauge.
		Play play = Play.Run (Game + Foods (12) + "wait 1; show HUD; until 5nige_on; tap; wait 1; show; until 10nige_on; tap; wait 1; show; "
			+ Foods (5) + "wait 1; show HUD; until lifeminus_on; tap; show; until lifeminus_on; tap; show lifeGauge; until lifeminus_on; tap; wait 1; show");
		Assert.Equal ("12", Combo (Shown (play, 1)));
		// 5nige sends five of the twelve cats away and clears the combo.
		Assert.Equal (7, Score (Shown (play, 2)));
		Assert.Equal (7, Cats (Shown (play, 2)));
		Assert.Contains ("NecoCountImage\n    GameSpriteChar(Clone)  [game_common_score_count_big_7]\n  neco100", Shown (play, 2));
		Assert.DoesNotContain ("combo", Shown (play, 2));
		// 10nige empties the board: score, cats and the big counter all reach 0.
		Assert.Equal (0, Score (Shown (play, 3)));
		Assert.Equal (0, Cats (Shown (play, 3)));
		Assert.Contains ("NecoCountImage\n    GameSpriteChar(Clone)  [game_common_score_count_big_0]\n  neco100", Shown (play, 3));
		Assert.Equal ("5", Combo (Shown (play, 4)));
		// Each lifeminus tap removes one of the three lives and ends the combo. The continue
		// screen opens only when the gauge reaches 0.
		Assert.Contains ("lifeGauge  [game_life_02]", Shown (play, 5));
		Assert.DoesNotContain ("combo", Shown (play, 5));
		Assert.Contains ("lifeGauge  [game_life_01]", Shown (play, 6));
		Assert.DoesNotContain ("ContinueScreen", Shown (play, 5));
		Assert.Contains ("lifeGauge  [game_life_00]", Shown (play, 7));
		Assert.Contains ("ContinueScreen", Shown (play, 7));
		play.Clean ();
	}

	[Fact]
	public void Job08_FeverEveryTwentiethComboBringsACatPerTap ()
	{
		// The 20th food starts fever with its music, title and background. The ten taps made
		// during fever add ten cats.
		Play play = Play.Run (Game + Foods (20) + "wait 1.2; show; " + Repeat ("tap; ", 10) + "show HUD; wait 4; show; until karikari_on; tap; show HUD");
		string fever = Shown (play, 1);
		Assert.Contains ("playing bgm_fever", fever);
		Assert.Contains ("Fevertime  [game_fevertime]", fever);
		Assert.Contains ("FeverBg(Clone)", fever);
		Assert.Equal (20, Score (fever));
		Assert.Equal (30, Score (Shown (play, 2)));
		// Four seconds later fever is over and the thirty cats stay. The next food then takes the
		// score from 30 to 31.
		string after = Shown (play, 3);
		Assert.Contains ("playing bgm_main", after);
		Assert.DoesNotContain ("Fevertime", after);
		Assert.DoesNotContain ("FeverBg", after);
		Assert.Equal (30, Cats (after));
		Assert.Equal (31, Score (Shown (play, 4)));
		play.Clean ();
	}

	/// <summary>To 99 cats in play: two fevers with 39 and 20 taps (each waited out).</summary>
	const string To99 = "FOODS20 TAPS39 wait 5; FOODS20 TAPS20 wait 5; ";

	[Fact]
	public void Job09_HundredCatsRunTheShowAndClearTheBoard ()
	{
		// To99 leaves the score at 99. One more food makes 100 cats and shows the logo. Four
		// seconds later the board is cleared, the score keeps 100 and the background turns to
		// level 2.
		Play play = Play.Run (Expand (Game + To99 + "show HUD; until karikari_on; tap; wait 0.5; show; wait 4; show; until karikari_on; tap; show HUD"));
		Assert.Equal (99, Score (Shown (play, 1)));
		string show = Shown (play, 2);
		Assert.Contains ("logo100neco  [game_100neco_logo]", show);
		Assert.Equal (100, Cats (show));
		string after = Shown (play, 3);
		Assert.DoesNotContain ("logo100neco", after);
		Assert.Equal (0, Cats (after));
		Assert.Equal (100, Score (after));
		Assert.Contains ("[common_100neco_count_1]", after);
		Assert.Contains ("background  [game_bg_02]", after);
		Assert.Equal (101, Score (Shown (play, 4)));
		play.Clean ();
	}

	/// <summary>The score line 165 counts down five foods to WAN (cat 2), new once.</summary>
	[Fact]
	public void Job10_ScoreLine165CountsDownToANewCatOnce ()
	{
		// 100 cats (show), combo 41; 19 foods to the third fever, 39 taps: 158; 6 foods: 164.
		string to164 = To99 + "until karikari_on; tap; wait 5; FOODS19 TAPS39 wait 5; FOODS6 show; ";
		// From 164, two foods put 4 on the counter. Four more reach 170, with the counter at 0,
		// cat 2's clone and its Kirakira.
		Play play = Play.Run (Expand (Game + to164 + "FOODS2 show feverHuman2; FOODS4 wait 2.5; show"));
		Assert.Equal (164, Score (Shown (play, 1)));
		Assert.Contains ("Count  [game_count_4]", Shown (play, 2));
		string news = Shown (play, 3);
		Assert.Equal (170, Score (news));
		Assert.Contains ("Count  [game_count_0]", news);
		Assert.Contains ("neco002(Clone)", news);
		Assert.Contains ("Kirakira(Clone)", news);
		// Both flags are 1 once cat 2 has come for the first time.
		Assert.Equal (1, play.Value ("neco.db", "SELECT appearFlg FROM appear WHERE id = 2"));
		Assert.Equal (1, play.Value ("neco.db", "SELECT newVal FROM appear WHERE id = 2"));
		play.Clean ();

		// The second run keeps the data and starts from the title button. At 165 cat 2's clone is
		// already there, and at 170 the counter shows 5 with no Kirakira, while both flags stay at
		// 1.
		Play again = Play.Run (Expand ("wait 1; press StartButton; wait 1; " + to164 + "FOODS1 show; FOODS5 show; FOODS1 show HUD"), play);
		Assert.DoesNotContain ("neco002(Clone)", Shown (again, 1));
		Assert.Contains ("neco002(Clone)", Shown (again, 2));
		Assert.Contains ("Count  [game_count_5]", Shown (again, 3));
		Assert.DoesNotContain ("Kirakira", Shown (again, 3));
		Assert.Equal (171, Score (Shown (again, 4)));
		Assert.Equal (1, again.Value ("neco.db", "SELECT appearFlg FROM appear WHERE id = 2"));
		Assert.Equal (1, again.Value ("neco.db", "SELECT newVal FROM appear WHERE id = 2"));
		again.Clean ();
	}

	[Fact]
	public void Job10_FeverWithoutTapsFortyFeverTapsAndPlay150BringNewCats ()
	{
		// Twenty foods with no taps through the fever bring cat 22. Twenty more foods with forty
		// fever taps bring cat 29.
		Play play = Play.Run (Expand (Game + "FOODS20 wait 8; show; FOODS20 TAPS40 wait 8; show"));
		Assert.Contains ("neco022(Clone)", Shown (play, 1));
		Assert.Contains ("neco029(Clone)", Shown (play, 2));
		foreach (int id in new[] { 22, 29 }) {
			Assert.Equal (1, play.Value ("neco.db", "SELECT newVal FROM appear WHERE id = " + id));
		}
		play.Clean ();

		// 150 plays would take 150 games: the count is set between two launches.
		Play.Sql (play.Folder, "userData.db", "UPDATE state SET play_count = $0", 149);
		// One more start turns 149 plays into 150 and brings cat 23.
		Play plays = Play.Run ("wait 1; press StartButton; wait 4; show", play);
		Assert.Contains ("neco023(Clone)", Shown (plays, 1));
		Assert.Equal (1, plays.Value ("neco.db", "SELECT newVal FROM appear WHERE id = 23"));
		plays.Clean ();
	}

	[Fact]
	public void Job11_PauseStoresTheScoreResumesAndQuitsToTheTitle ()
	{
		// The script feeds three foods, pauses, resumes and feeds one food. It then pauses again
		// and quits through the confirmation dialog.
		Play play = Play.Run (Game + Foods (3) + "tap Pause; wait 1.5; show PauseScreen; press ResumeButton; wait 1; show; until karikari_on; tap; show HUD; "
			+ "tap Pause; wait 1.5; press QuitButton; dialog yes; wait 1");
		string pause = Shown (play, 1);
		Assert.Contains ("pauseScore\n    SpriteChar(Clone)  [common_100neco_count_3]", pause);
		Assert.Contains ("PauseScreenShot  [", pause);
		Assert.DoesNotContain ("PauseScreen", Shown (play, 2));
		Assert.Equal (4, Score (Shown (play, 3)));
		// now_score holds 4, the score at the second pause.
		Assert.Equal (4, play.Value ("userData.db", "SELECT now_score FROM score"));
		Assert.Contains ("Dialog: ゲームを終了して タイトル画面に戻りますか？", play.Output);
		Assert.Contains ("[scene 0 TitleScene]", play.Output.Split ("> dialog yes") [1]);
		play.Clean ();
	}

	[Fact]
	public void Job12_AnAdRestoresThreeLivesOrTheResultOpens ()
	{
		// Three hazard taps take all three lives, and the wait lets the continue screen open.
		string lose = Repeat ("until lifeminus_on; tap; ", 3) + "wait 1; ";
		Play play = Play.Run (Game + Foods (1) + lose + "show ContinueScreen; press AdButton; wait 1; show; until karikari_on; tap; show HUD; "
			+ lose + "press ResultButton; wait 2; show ResultScreen");
		// The continue screen shows a score of 1. The ad restores life 03, play goes on to 2, and
		// the result screen shows 2 after the second loss.
		Assert.Contains ("now_score\n    SpriteChar(Clone)  [common_100neco_count_1]", Shown (play, 1));
		Assert.Contains ("Advertisement.Show", play.Output);
		Assert.Contains ("Dialog: ライフ復活！スタートするよ", play.Output);
		string resumed = Shown (play, 2);
		Assert.Contains ("lifeGauge  [game_life_03]", resumed);
		Assert.DoesNotContain ("ContinueScreen", resumed);
		Assert.Equal (2, Score (Shown (play, 3)));
		Assert.Contains ("ResultScore\n    SpriteChar(Clone)  [game_common_score_count_big_2]", Shown (play, 4));
		play.Clean ();
	}

	/// <summary>BackGround: the level of score + 1 picks the background (kept at level 1) and the title.</summary>
	[Fact]
	public void BackgroundLevelsFollowTheScore ()
	{
		InProcess (Scenes.Game, () => {
			Host.Frame ();
			BackGround background = GameObject.Find ("background").GetComponent<BackGround> ();
			// Scores and levels pair by index. 98 gives level 1 and 99 gives level 2, so the level
			// rises when score + 1 reaches 100. 6199 and above stay at 10.
			int[] scores = { 98, 99, 298, 299, 698, 699, 1199, 2199, 3199, 4199, 5199, 6198, 6199, 99999 };
			int[] levels = { 1, 2, 2, 3, 3, 4, 5, 6, 7, 8, 9, 9, 10, 10 };
			for (int i = 0; i < scores.Length; i++) {
				background.ChangeBackGround (scores [i]);
				Assert.Equal ("game_bg_" + levels [i].ToString ("00"), background.GetComponent<SpriteRenderer> ().sprite.name);
				Assert.Equal ("game_bgtitle_" + levels [i].ToString ("00"), background.bgTitle.GetComponent<SpriteRenderer> ().sprite.name);
			}
		});
	}

	/// <summary>In-process: a game started from the title, its how-to-play closed, then the cases
	/// with its GameManager.</summary>
	static void InGame (System.Action<GameManager> cases)
	{
		// One second after StartButton the game scene is running. Closing the how-to-play here
		// lets the taps made in the cases count.
		InProcess (Scenes.Title, () => {
			Host.Frame ();
			GameObject.Find ("StartButton").GetComponent<UnityEngine.UI.Button> ().onClick.Invoke ();
			Host.Run (1);
			GameManager game = GameObject.Find ("GameManager").GetComponent<GameManager> ();
			game.HowToPlayClose ();
			cases (game);
		});
	}

	/// <summary>Runs frames while the teaser's contact with the zone is (or is not) as asked.</summary>
	static void While (string zone, bool touched)
	{
		Collider2D collider = GameObject.Find (zone).GetComponent<Collider2D> ();
		// The loop stops after at most 300 frames, so a zone the teaser never reaches or never
		// leaves cannot hang the test.
		for (int i = 0; i < 300 && Host.IsTouched (collider) == touched; i++) {
			Host.Frame ();
		}
	}

	/// <summary>Combo 150 gives cat 20 and combo 250 cat 31, on the food that reaches them.</summary>
	[Fact]
	public void ComboLinesGiveTheirCats ()
	{
		InGame (game => {
			NecoDataSqlite necoData = GameObject.Find ("NecoDataDb").GetComponent<NecoDataSqlite> ();
			// comboCount is read and set through reflection with either visibility, so the test
			// works whether the field is public or not.
			System.Reflection.FieldInfo combo = typeof (GameManager).GetField ("comboCount", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
			foreach (int line in new[] { 150, 250 }) {
				// The combo is set one short of the line so the next food lands exactly on it. The
				// five seconds that follow let what the food brings play out.
				combo.SetValue (game, line - 1);
				TapInTime (Host.Frame);
				Assert.Equal (line, (int)combo.GetValue (game));
				Host.Run (5);
			}
			// Once both lines have been reached, the asserts expect CheckNewNeco to answer false
			// for cats 20 and 31.
			Assert.False (necoData.CheckNewNeco (20));
			Assert.False (necoData.CheckNewNeco (31));
		});
	}

	/// <summary>A tap once the teaser has left the food, before it reaches another zone,
	/// opens no food.</summary>
	[Fact]
	public void ATapAfterTheTeaserLeftTheFoodBringsNoCat ()
	{
		InGame (game => {
			// First wait until the teaser reaches the food, then until it leaves.
			While ("karikari_on", false);
			While ("karikari_on", true);
			Assert.False (Host.IsTouched (GameObject.Find ("lifeminus_on").GetComponent<Collider2D> ()));
			Assert.False (Host.IsTouched (GameObject.Find ("5nige_on").GetComponent<Collider2D> ()));
			// The touch at 360, 640 comes while the teaser is on none of the checked zones, and
			// the cat count stays at 0.
			Host.Touch (new Vector3 (360, 640, 0));
			Host.Frame ();
			Assert.Equal (0, game.necoCount);
		});
	}

	/// <summary>The 100-cat show marks only the cat it brings in last.</summary>
	[Fact]
	public void HundredCatShowMarksOneLastCat ()
	{
		InGame (game => {
			// Three foods are given, each followed by waiting until the teaser leaves the food
			// before the next tap.
			for (int i = 0; i < 3; i++) {
				TapInTime (Host.Frame);
				While ("karikari_on", true);
			}
			// Jumping the count to 99 makes the next food the hundredth.
			game.necoCount = 99;
			TapInTime (Host.Frame);
			Host.Run (1);
			Neco[] cats = GameObject.FindGameObjectsWithTag ("Neco").Select (cat => cat.GetComponent<Neco> ()).ToArray ();
			Assert.Equal (4, cats.Length);
			// Of the four tagged cats present after one second, exactly one carries IsLast100neco.
			Assert.Single (cats, cat => cat.IsLast100neco);
		});
	}
}
