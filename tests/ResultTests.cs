/*
 * Drives the result, map and sharing flows through the built player with Play.Run, using Play.Sql
 * between runs where a state would take too long to reach, then checks printed output and stored
 * rows. The last two tests run in process instead: OpenResult seeds the score row, reloads the
 * game scene and opens its result panel directly, so each table case is checked against the live
 * ResultScreen, score row and map buttons.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The result, its map and sharing (jobs 13 to 15); the rules of the result and the map.</summary>
public class ResultTests
{
	/// <summary>
	/// Three taps, each made once lifeminus_on shows, then two seconds; every test that uses it
	/// then presses ResultButton, so it ends the round.
	/// </summary>
	const string Lose = "until lifeminus_on; tap; until lifeminus_on; tap; until lifeminus_on; tap; wait 2; ";

	[Fact]
	public void Job13_ResultShowsScoresGivesTotalLineCatsOneByOneAndAsksForAReview ()
	{
		// This first run only creates the data folder and its databases, so the next line has a
		// score row to update.
		Play play = Play.Run ("wait 1");
		Play.Sql (play.Folder, "userData.db", "UPDATE score SET total_score = $0", 2499);	// just under the 2500 line
		// Two foods score 2, which takes the total from 2499 to 2501 across the line, so the
		// result gives two cats with one pop each and shows a review pop that ReviewLater
		// dismisses.
		play = Play.Run (Game + Foods (2) + Lose + "press ResultButton; wait 2; show ResultScreen; show NewNecoPop; press OkButton; wait 1; show NewNecoPop; press OkButton; wait 1; press ReviewLater; show ResultScreen", play);

		string result = Shown (play, "show ResultScreen");
		Assert.Contains ("ResultBestScore\n    SpriteChar(Clone)  [common_100neco_count_2]\n  hightScore  [result_high_score]\n  newNeco  [result_new_neco]\n  ReviewPop", result);
		Assert.Contains ("\"Nana ゲット！\"", Shown (play, "show NewNecoPop"));
		Assert.Contains ("\"Oreo ゲット！\"", Shown (play, "show NewNecoPop", 1));
		Assert.DoesNotContain ("ReviewPop", Shown (play, "show ResultScreen", 1));
		// best_score takes this round's 2 and total_score becomes 2499 + 2 = 2501; the review row
		// keeps the total it was asked at, and cats 5 and 6 end up marked appeared.
		Assert.Equal ("2,2501", play.Value ("userData.db", "SELECT best_score || ',' || total_score FROM score"));
		Assert.Equal ("1,2501", play.Value ("review.db", "SELECT reviewVal || ',' || reviewScore FROM review"));
		Assert.Equal (2, play.Value ("neco.db", "SELECT count(*) FROM appear WHERE appearFlg = 1 AND id IN (5, 6)"));
		play.Clean ();
	}

	[Fact]
	public void Job14_MapLightsLevelsPlaysNewChaptersEndsThenRetriesAndGoesBack ()
	{
		Play play = Play.Run ("wait 1");
		Play.Sql (play.Folder, "neco.db", "UPDATE appear SET appearFlg = 1, newVal = 2");	// every cat found: the completion
		// 110 foods and five seconds raise the score far enough to stamp map level 2; after the
		// map, story and completion pop, BackButton, a retry and a return to the title each load
		// their scene.
		play = Play.Run (Game + Foods (110) + "wait 5; " + Lose + "press ResultButton; wait 1; show MapScreen; press StoryClose; wait 1; show StoryScreen; press StoryClose; wait 1; show NewNecoPop; press OkButton; wait 1; show StoryScreen; press StoryClose; "
			+ "press BackButton; wait 1; press StartButton; wait 1; " + Lose + "press ResultButton; wait 1; press RetryButton; wait 1; " + Lose + "press ResultButton; wait 1; press TitleBackButton; wait 1", play);

		string map = Shown (play, "show MapScreen");
		Assert.Contains ("IconLv_2  [map_lv_02_off]\n", map);
		Assert.Contains ("MapLv2\n    map_lv_02_on", map);
		Assert.Contains ("StoryImage1  [map_story_illust_01]", map);
		Assert.Contains ("StoryImage1  [map_story_illust_02]", Shown (play, "show StoryScreen"));
		Assert.Contains ("PopImage  [common_pp_comp]", Shown (play, "show NewNecoPop"));
		Assert.Contains ("[scene 5 StoryScene]", Shown (play, "press OkButton"));
		Assert.Contains ("StoryImage1  [map_story_illust_11_a]", Shown (play, "show StoryScreen", 1));
		Assert.Contains ("[scene 1 GameScene]", Shown (play, "press RetryButton"));
		Assert.Contains ("[scene 0 TitleScene]", Shown (play, "press TitleBackButton"));
		// comp_flg 3 after the pop, 2 once the ending played; play_count: 2 starts, the how-to-play, the retry
		Assert.Equal ("2,2,4", play.Value ("userData.db", "SELECT map_lv || ',' || comp_flg || ',' || play_count FROM score, state"));
		play.Clean ();
	}

	[Fact]
	public void Job15_SharesPostTextAddressImageAndTheTestShareGivesCatsAndAContinue ()
	{
		Play play = Play.Run (Game + Foods (1) + "tap Pause; wait 2; press PauseTest; wait 2; show NewNecoPop; press OkButton; press PauseTwitter; press ResumeButton; wait 5; " + Foods (1) + Lose
			+ "press ContinueTest; wait 1; show lifeGauge; " + Lose + "press ContinueLine; press ResultButton; wait 2; press ResultLine; press ResultTest; wait 2; show NewNecoPop; press OkButton; press StoryClose; "
			+ "press TitleBackButton; wait 1; press CollectionButton; wait 1; press detail_button_1; wait 1; press DetailFacebook; wait 1");
		// Expected prefix and suffix of each post: every share but the detail one ends with the
		// same hashtag, link and a screenshot path inside the player's data folder.
		string post = "SocialConnector.PostMessage ", shot = " # 100ねこ url=https://app.example/overview image=" + play.Folder + "/screenshot.png";

		// Each test share reads the score it is given (1, then 2), not the last share's.
		Assert.Contains ("【現在のねこ数】1ねこ", Shown (play, "press PauseTest"));
		Assert.Contains ("【現在のねこ数】2ねこ", Shown (play, "press ContinueTest"));
		Assert.Contains (post + "Twitter text=【現在のねこ数】1ねこ 来てる最中だよ！" + shot, Shown (play, "press PauseTwitter"));
		Assert.True (File.Exists (Path.Combine (play.Folder, "screenshot.png")));
		Assert.Contains ("\"Ozeki ゲット！\"", Shown (play, "show NewNecoPop"));
		Assert.Contains (post + "Line text=【現在のねこ数】2ねこ 来てる最中だよ！" + shot, Shown (play, "press ContinueLine"));
		Assert.Equal ("lifeGauge  [game_life_03]", Shown (play, "show lifeGauge"));
		Assert.Contains (post + "Line text=【今回のねこ数】2ねこ 来たよ！！" + shot, Shown (play, "press ResultLine"));
		Assert.Contains ("\"Blues ゲット！\"", Shown (play, "show NewNecoPop", 1));
		// The expected text ends at the image path followed by a newline, so the detail share
		// posts no text and no link.
		Assert.Contains (post + "Facebook text= url= image=" + play.Folder + "/collection.png\n", play.Output);	// the image is written before the post
		Assert.True (File.Exists (Path.Combine (play.Folder, "collection.png")));
		Assert.Equal (2, play.Value ("neco.db", "SELECT count(*) FROM appear WHERE appearFlg = 1 AND id IN (18, 19)"));
		play.Clean ();
	}

	/// <summary>
	/// Seeds the score row, reloads the game scene, runs a tenth of a second so its managers exist,
	/// opens the GameManager's result screen through ScreenManager, then runs one frame before a
	/// case is checked. Both callers run it inside InProcess.
	/// </summary>
	static void OpenResult (string sql, params object[] values)
	{
		Play.Sql (Application.persistentDataPath, "userData.db", sql, values);
		Application.LoadLevel (Scenes.Game);
		Host.Run (0.1f);
		GameObject result = GameObject.Find ("GameManager").GetComponent<GameManager> ().resultScreen;
		GameObject.Find ("ScreenManager").GetComponent<ScreenManager> ().OpenPanel (result.GetComponent<Animator> ());
		Host.Frame ();
	}

	[Fact]
	public void ResultScreenTotalLinesGiveTheirCatsOnce ()
	{
		// total before, this round, a cat found before, the cats given
		var cases = new (int, int, int, int[])[] {
			(776, 0, 0, new int[0]), (776, 1, 0, new[] { 5 }), (2001, 499, 0, new[] { 5, 6 }), (2499, 1, 5, new[] { 6 }),
			(4999, 1, 0, new[] { 5, 6, 7 }), (9999, 1, 0, new[] { 5, 6, 7, 15 }), (19999, 1, 0, new[] { 5, 6, 7, 15, 17 }),
			(49999, 1, 0, new[] { 5, 6, 7, 15, 17, 25 }), (69999, 1, 0, new[] { 5, 6, 7, 15, 17, 25, 27 }),
			(99999, 1, 0, new[] { 5, 6, 7, 15, 17, 25, 27, 28 }), (100000, 500, 0, new int[0]) };
		// Traced from the table: 776 + 1 = 777 gives cat 5; 2001 + 499 = 2500 gives 5 and 6
		// together; with cat 5 already found, 2499 + 1 gives only 6; 100000 + 500 gives none.
		InProcess (() => {
			foreach (var (total, now, found, given) in cases) {
				// Before each case only cat 1 and the case's found cat are marked appeared and
				// new, so earlier cases leave nothing behind.
				Play.Sql (Application.persistentDataPath, "neco.db", "UPDATE appear SET appearFlg = (id IN (1, $0)), newVal = (id IN (1, $0))", found);
				OpenResult ("UPDATE score SET now_score = $0, total_score = $1", now, total);
				Assert.Equal (given, UnityEngine.Object.FindObjectOfType<ResultScreen> ().myArrayList.Cast<int> ());
				// Whatever cats are given, the stored total becomes the old total plus this round.
				Assert.Equal (total + now, (int)GameObject.Find ("UserDataDb").GetComponent<UserDataSqlite> ().GetScore () [0] ["total_score"]);
			}
		});
	}

	[Fact]
	public void MapScreenStampsTheRoundsLevelsAndOpensTheBestScoresLevels ()
	{
		// this round, best score, the last level stamped, the last level open (map_lv 10: no chapter plays)
		var cases = new (int, int, int, int)[] { (98, 98, 1, 1), (99, 299, 2, 3), (1199, 6198, 5, 9), (6199, 6199, 10, 10) };
		// For (99, 299, 2, 3), level 2 is stamped and levels up to 3 have enabled buttons: the
		// stamps follow the round's score, the open levels the best score.
		InProcess (() => {
			foreach (var (now, best, stamped, open) in cases) {
				OpenResult ("UPDATE score SET now_score = $0, best_score = $1, map_lv = 10", now, best);
				for (int i = 2; i <= 10; i++) {
					Assert.Equal (i <= stamped, GameObject.Find ("MapLv" + i).transform.Find ("map_lv_" + i.ToString ("00") + "_on").gameObject.activeSelf);
					Assert.Equal (i <= open, GameObject.Find ("IconLv_" + i).GetComponent<UnityEngine.UI.Button> ().enabled);
				}
			}
		});
	}
}
