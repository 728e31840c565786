/*
 * Runs the game's own classes through the Host loop, one frame or a span of seconds at a time, and
 * checks sound, saved data and screens by name. The constructor points PERSISTENT_DATA_PATH and
 * the working directory at a fresh temporary folder and sends Console output to a StringWriter,
 * and Dispose undoes these in reverse order. Most tests end by asserting that this captured log
 * holds no "Error". Press and ToGame are the shared steps: a button's onClick is invoked directly,
 * then a frame runs so the click's effects land before the next assertion.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Sound, and the calls no scene makes: run in this process through the game's own classes in a
/// scene loaded here, each test in a fresh PERSISTENT_DATA_PATH (also the working directory, where
/// screenshots go), with the engine's log captured.
/// </summary>
public class CallerTests : IDisposable
{
	readonly string folder = Directory.CreateTempSubdirectory ("callers-").FullName;
	readonly string cwd = Directory.GetCurrentDirectory ();
	readonly TextWriter console = Console.Out;
	readonly StringWriter log = new StringWriter ();

	public CallerTests ()
	{
		// Set before Scenes.Register and any database is opened, so every file the game saves
		// lands in this test's own folder.
		Environment.SetEnvironmentVariable ("PERSISTENT_DATA_PATH", folder);
		Directory.SetCurrentDirectory (folder);
		// Everything written to Console from here on is kept in log, which the tests search for
		// "Error".
		Console.SetOut (log);
		Scenes.Register ();
	}

	public void Dispose ()
	{
		Host.Reset ();
		Console.SetOut (console);
		// The working directory is moved back out of the folder before the folder is deleted;
		// Windows refuses to delete a directory that is still current.
		Directory.SetCurrentDirectory (cwd);
		Directory.Delete (folder, true);
	}

	static void Press (string name)
	{
		GameObject.Find (name).GetComponent<Button> ().onClick.Invoke ();
		// One frame after the click, so whatever the click set going has run before the caller
		// looks.
		Host.Frame ();
	}

	/// <summary>Launch, start a game (the first: how-to-play shows).</summary>
	static void ToGame ()
	{
		Host.Start (Scenes.Title);
		Host.Run (1f);
		Press ("StartButton");
		Host.Run (1f);
	}

	[Fact]
	public void Job24_TunesAndEffectsPlayAtTheStoredVolumesAndTheFeverTuneFades ()
	{
		// Stored volumes 7 and 3 (tenths), written before the first launch.
		new SqliteDatabase ("userData.db").ExecuteNonQuery ("INSERT INTO state values(7, 3, 1, 0, 0)");
		Host.Start (Scenes.Title);
		Host.Run (1f);
		AudioSource[] sources = GameObject.Find ("SoundManager").GetComponents<AudioSource> ();
		AudioSource bgm = sources [0];
		Assert.Equal ("bgm_main", bgm.clip.name);
		Assert.True (bgm.isPlaying && bgm.loop);
		// A stored 7 gives the looping tune 0.7.
		Assert.Equal (0.7f, bgm.volume);
		Assert.Equal (0.1f, GameObject.Find ("SoundManager").GetComponent<SoundManager> ().volume.Voice);	// voice_val, not bgm_val

		Press ("StartButton");
		// Checked right after the press's single frame: the start effect se_16 plays at 0.3, from
		// the stored 3.
		Assert.Contains (sources, s => s.isPlaying && s.clip.name == "se_16" && s.volume == 0.3f);
		Host.Run (1f);
		Press ("HowToPlayClose");

		// 22 taps in time: the 20th combo starts the 3-second fever, then play resumes.
		string track = "bgm_main";
		// Runs one frame and appends the tune's state only when it differs from the last one
		// recorded, so a run of identical frames adds nothing; "fading" marks any volume below the
		// stored 0.7.
		Action step = () => {
			Host.Frame ();
			string now = bgm.clip.name + (bgm.volume < 0.7f ? " fading" : "");
			if (!track.EndsWith (now)) {
				track += " > " + now;
			}
		};
		for (int i = 0; i < 22; i++) {
			Play.TapInTime (step);
		}
		// The 360 further frames must cover the rest of the fever and both fades, or the trace
		// stops short of the final bgm_main.
		for (int i = 0; i < 360; i++) {
			step ();
		}
		Assert.Equal ("bgm_main > bgm_main fading > bgm_fever > bgm_fever fading > bgm_main", track);
		Assert.True (bgm.isPlaying);
		Assert.DoesNotContain ("Error", log.ToString ());
	}

	[Fact]
	public void Job27_TestManagerHidesEveryObjectTaggedTestScreen ()
	{
		Host.Start (Scenes.Title);
		GameObject first = new GameObject ("TestScreen1") { tag = "TestScreen" };
		GameObject second = new GameObject ("TestScreen2") { tag = "TestScreen" };
		GameObject other = new GameObject ("Other");
		new GameObject ("TestManager").AddComponent<TestManager> ();
		// One frame is enough for TestManager to hide both tagged objects while leaving the
		// untagged one alone.
		Host.Frame ();
		Assert.False (first.activeSelf || second.activeSelf);
		Assert.True (other.activeSelf);

		first.SetActive (true);
		// Switched back on, first is hidden again by the next frame, so the hiding is not a
		// one-time step at start.
		Host.Frame ();
		Assert.False (first.activeSelf);
		Assert.DoesNotContain ("Error", log.ToString ());
	}

	[Fact]
	public void Job28_InstanceAsyncBuildsOneAFrameUnderAHiddenParent ()
	{
		Host.Start (Scenes.Title);
		new GameObject ("InstantateAsyncManager").AddComponent<InstantateAsyncManager> ();
		GameObject parent = new GameObject ("Parent");
		GameObject piece = Host.MakeAsset (new GameObject ("Piece"));

		InstantateAsyncManager.InstanceAsync (new[] { piece, piece, piece }, parent.transform);
		// The first clone already exists when InstanceAsync returns, and each frame adds one: 1,
		// 2, then 3 children, with the parent hidden throughout; it shows only after the frame
		// that follows the third.
		for (int built = 1; built <= 3; built++) {
			Assert.False (parent.activeSelf);
			Assert.Equal (built, parent.transform.childCount);
			Host.Frame ();
		}
		Assert.True (parent.activeSelf);
		Assert.Equal (3, parent.transform.childCount);
		// Clones take their source's name with "(Clone)" appended.
		Assert.Equal ("Piece(Clone)", parent.transform.GetChild (2).name);
		Assert.DoesNotContain ("Error", log.ToString ());
	}

	[Fact]
	public void Job29_CtrlPluginsInitCallsTheNativeInit ()
	{
		Host.Start (Scenes.Title);
		IntPtr library = NativeLibrary.Load (Path.Combine (AppContext.BaseDirectory, "libinternal.so"));
		IntPtr count = NativeLibrary.GetExport (library, "init_count");
		// The library's exported init_count is read before and after, so the test needs
		// CtrlPlugins.Init to raise it by exactly one.
		int before = Marshal.ReadInt32 (count);

		CtrlPlugins.Init ();

		Assert.Equal (before + 1, Marshal.ReadInt32 (count));
	}

	[Fact]
	public void Job30_DataClassesResetUnlockSetAndSeed ()
	{
		Host.Start (Scenes.Title);
		GameObject reviewDb = new GameObject ("ReviewDb");
		ReviewDataSqlite review = reviewDb.AddComponent<ReviewDataSqlite> ();
		StoryDataSqlite story = new GameObject ("StoryDb").AddComponent<StoryDataSqlite> ();
		Host.Frame ();

		// Cats: reset hides the listed normal cats again (found stays stored); debug finds all.
		NecoDataSqlite neco = GameObject.Find ("NecoDataDb").GetComponent<NecoDataSqlite> ();
		neco.updateNecoAppear (2);
		neco.updateNecoAppear (18);
		neco.resetNeco ();
		// After the two updates and the reset, ids 1 and 18 are still listed and 2 is not.
		Assert.Equal (new[] { 1, 18 }, neco.getNecoAppearOk ().Rows.Select (r => (int)r ["id"]).OrderBy (id => id));
		Assert.False (neco.CheckNewNeco (2));
		Assert.True (neco.CheckNewNeco (3));
		neco.testAppAppear ();
		Assert.Empty (neco.checkComp ().Rows);

		// User data: the setters (the total adds up), the play count, the raw SQL helpers.
		UserDataSqlite user = GameObject.Find ("UserDataDb").GetComponent<UserDataSqlite> ();
		user.setNowScore (120);
		user.setBestScore (300);
		user.setTotalScore (50);
		// Two calls of 50 leave total_score at 100, so setTotalScore adds rather than overwrites.
		user.setTotalScore (50);
		user.setMapLv (3);
		user.setCompFlg (3);
		user.setSoundState (7, 2);
		user.updatePlayCount ();
		DataRow score = user.GetScore () [0];
		Assert.Equal (new object[] { 120, 300, 100, 3, 3 }, new[] { score ["now_score"], score ["best_score"], score ["total_score"], score ["map_lv"], score ["comp_flg"] });
		Assert.Equal (new object[] { 7, 2 }, new[] { user.GetState () [0] ["bgm_val"], user.GetState () [0] ["se_val"] });
		// The folder is new for each test, so one updatePlayCount gives a count of 1.
		Assert.Equal (1, user.getPlayStartCount () [0] ["play_count"]);
		user.InsertSql ("INSERT INTO score values(1, 2, 3, 4, 5, 6, 7)");
		// The update picks the raw row by now_score = 1 and the select finds it again by
		// best_score = 2, showing the two helpers act on the same row.
		user.UpdateSql ("UPDATE score set fever_count = 9 WHERE now_score = 1");
		Assert.Equal (9, user.SelectSql ("SELECT fever_count FROM score WHERE best_score = 2") [0] ["fever_count"]);
		user.deleteScore ();
		user.deleteState ();
		Assert.Empty (user.GetScore ().Rows);
		Assert.Empty (user.GetState ().Rows);

		// Review: one row, seeded once, both columns rewritten.
		reviewDb.SendMessage ("Start");
		review.updateReview (1, 500);
		DataTable reviews = review.getReviewData ();
		Assert.Single (reviews.Rows);
		Assert.Equal (new object[] { 1, 500 }, new[] { reviews [0] ["reviewVal"], reviews [0] ["reviewScore"] });

		// Story: seeded from Text/story, found by id; rewritten with a quote kept.
		int chapters = File.ReadAllLines (Path.Combine (AppContext.BaseDirectory, "Resources/Text/story.txt")).Length;
		// One story row is expected for each line of Resources/Text/story.txt.
		Assert.Equal (chapters, story.getStoryAll ().Rows.Count);
		Assert.StartsWith ("Sally lives", (string)story.getStoryFindById (1) [0] ["story"]);
		story.deleteStory ();
		// The apostrophe must survive the insert and come back unchanged.
		story.insertStory (1, "It's the end.");
		Assert.Single (story.getStoryAll ().Rows);
		Assert.Equal ("It's the end.", story.getStoryFindById (1) [0] ["story"]);
		Assert.DoesNotContain ("Error", log.ToString ());
	}

	[Fact]
	public void Job31_NecojarashiNewSwingsInTempoWithItsOwnSound ()
	{
		Host.Start (Scenes.Title);
		GameObject go = new GameObject ("necojarashiNew");
		SpriteRenderer sprite = go.AddComponent<SpriteRenderer> ();
		AudioSource audio = go.AddComponent<AudioSource> ();
		NecojarashiNew teaser = go.AddComponent<NecojarashiNew> ();
		teaser.tempo = 60f;
		teaser.necojarashi_01 = Build.Blank ("one");
		teaser.necojarashi_02 = Build.Blank ("two");
		teaser.necoronomeSE = Build.Sound ("tick");

		// Tempo 60: one swing a second, to -45 degrees first, each with its sound.
		Host.Run (0.9f);
		Assert.Equal ("two", sprite.sprite.name);
		// After 0.9 s at tempo 60 the first swing is near -45 degrees, which the Transform stores
		// wrapped to 0..360 as about 315.
		Assert.InRange (go.transform.eulerAngles.z, 310f, 320f);
		Assert.Same (teaser.necoronomeSE, audio.lastOneShot);
		Host.Run (0.2f);
		// At 1.1 s the second swing has begun and the first sprite is back.
		Assert.Equal ("one", sprite.sprite.name);
		Assert.DoesNotContain ("Error", log.ToString ());
	}

	[Fact]
	public void Job31_TitleAdCatAndOtherAppsBack ()
	{
		Host.Start (Scenes.Title);
		Host.Frame ();
		AdManager ads = GameObject.Find ("AdManager").GetComponent<AdManager> ();
		ads.ShowTitleAdNeco ();
		// The XOR holds only when exactly one of the two ad cats exists.
		Assert.True (GameObject.Find ("adNeco04") == null ^ GameObject.Find ("adNecoMant") == null);

		// The other-apps screen's back button leads to the options.
		GameObject back = Build.Target (null, "back_button", 0f, 3f);
		new GameObject ("OtherAppsController").AddComponent<OtherAppsController> ();
		Host.Frame ();
		// The touch lands at the back button's screen point, found by mapping its world position
		// through the main camera.
		Host.Touch (Camera.main.WorldToScreenPoint (back.transform.position));
		Host.Run (0.5f);
		Assert.Equal ("OptionScene", Host.SceneName);
		Assert.DoesNotContain ("Error", log.ToString ());
	}

	[Fact]
	public void Job31_SecondGaugeCallsGameReadyAndResultOpensWithAScreenshot ()
	{
		ToGame ();
		Press ("HowToPlayClose");
		Necoronome main = GameObject.Find ("necoronome").GetComponent<Necoronome> ();
		main.HideNecoronome ();
		Host.Run (0.6f);

		// Shown, the second gauge slides in and calls GameReady, which shows the hidden main gauge.
		GameObject gauge = new GameObject ("necoronome02");
		Necoronome02 necoronome02 = gauge.AddComponent<Necoronome02> ();
		necoronome02.gameManager = GameObject.Find ("GameManager");
		necoronome02.ShowNecoronome ();
		Host.Run (0.6f);
		Assert.Equal (1f, gauge.transform.position.y, 3);
		// The second gauge reaches y = 1 within 0.6 s, and by then GameReady has already started
		// showing the main gauge.
		Assert.True (main.isShowing);
		Host.Run (0.6f);
		Assert.Equal (1f, main.transform.position.y, 3);

		// Any screenshot left over is removed first, so the file asserted below must come from
		// GameResult.
		File.Delete ("screenshot.png");
		GameObject.Find ("GameManager").GetComponent<GameManager> ().GameResult ();
		Host.Run (1f);
		// The working directory is this test's folder, so the screenshot is written there.
		Assert.True (File.Exists ("screenshot.png"));
		Assert.NotNull (GameObject.Find ("ResultScreen"));
		Assert.DoesNotContain ("Error", log.ToString ());
	}
}
