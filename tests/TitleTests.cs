/*
 * Checks the title scene by running the built player, often twice on one data folder: a first run
 * creates the databases, Play.Sql writes a state too long to reach by playing, and the second
 * run's output and rows are asserted. The tests cover first-launch defaults and counters, the
 * total drawn in sprite font, the title buttons' scenes and page sound, the hundredth-launch cat
 * and completion, screen logging, and background events.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Play;

/// <summary>The title scene's jobs (1-4), analytics (25) and the app's background/foreground (26).</summary>
public class TitleTests
{
	[Fact]
	public void Job01_LaunchMakesTheRowsCountsStartsAndStartsAdsTuneAndBanners ()
	{
		// A first launch leaves one state row with both volumes at 5 and no plays, and one score
		// row at zero.
		Play first = Play.Run ("wait 1; show SoundManager");
		Assert.Contains ("Advertisement.Initialize", first.Output);
		Assert.Contains ("BannerView.LoadAd", first.Output);
		Assert.Contains ("SoundManager  playing bgm_main at 0.5\n", first.Output);
		Assert.Equal ("1 5 5 0", first.Value ("userData.db", "SELECT COUNT(*) || ' ' || bgm_val || ' ' || se_val || ' ' || play_count FROM state"));
		Assert.Equal ("1 0 0", first.Value ("userData.db", "SELECT COUNT(*) || ' ' || total_score || ' ' || best_score FROM score"));
		int starts = (int)first.Value ("userData.db", "SELECT start_count FROM state");

		// Same folder, so the launch counter goes up by one.
		Play second = Play.Run ("wait 1", first);
		Assert.Equal (starts + 1, second.Value ("userData.db", "SELECT start_count FROM state"));
		first.Clean ();
		second.Clean ();
	}

	[Fact]
	public void Job02_TitleShowsTheTotalScore ()
	{
		Play first = Play.Run ("wait 1");
		// A total of 1234 takes many games: written between the runs.
		Play.Sql (first.Folder, "userData.db", "UPDATE score SET total_score = $0", 1234);
		Play play = Play.Run ("wait 1; show TitleScore", first);
		// Chars turns the sprite-font slices into digits, so "1234" means the stored total is
		// drawn.
		Assert.Equal ("1234", Chars (Shown (play, "show TitleScore"), "common_100neco_count"));
		play.Clean ();
	}

	[Fact]
	public void Job03_TitleButtonsOpenTheirScenesWithThePageSound ()
	{
		Play play = Play.Run ("wait 1; press CollectionButton; show SoundManager; tap back_button; wait 1; press OptionButton; show SoundManager; tap back_button; wait 1; press StoryButton; show SoundManager; press BackButton; wait 1; press StartButton; show SoundManager; wait 1");
		foreach (string go in new[] { "Collection 3 Collection", "Option 2 Option", "Story 5 Story", "Start 1 Game" }) {
			string[] w = go.Split (' ');
			// Each press must load its scene, with any lines between that do not start a prompt,
			// and the next show finds the main music still at 0.5 plus se_16 started.
			Assert.Matches ("> press " + w [0] + "Button\n([^>].*\n)*\\[scene " + w [1] + " " + w [2] + "Scene]\n> show SoundManager\nSoundManager  playing bgm_main at 0.5  playing se_16 at 0.5", play.Output);
		}
		// Only the start button counts a play.
		Assert.Equal (1, play.Value ("userData.db", "SELECT play_count FROM state"));
		play.Clean ();
	}

	[Fact]
	public void Job04_HundredthLaunchGivesCat24ThenCompletionOpensTheEnding ()
	{
		Play first = Play.Run ("wait 1");
		// 100 launches and every other cat found: written between the runs.
		Play.Sql (first.Folder, "userData.db", "UPDATE state SET start_count = $0", 99);
		// With 99 launches stored this run is the 100th, and every cat except 24 is already marked
		// new.
		Play.Sql (first.Folder, "neco.db", "UPDATE appear SET newVal = 1 WHERE id <> $0", 24);
		Play play = Play.Run ("wait 1; show NewNecoPop; press OkButton; show NewNecoPop; wait 1; show NewNecoPop; press OkButton; wait 1; show StoryScreen", first);
		Assert.Contains ("NecoNameText  \"Nyanfith ゲット！\"", Shown (play, "show NewNecoPop"));
		// Right after OK the first pop is gone; the completion pop checked next shows only after a
		// wait.
		Assert.Contains ("> press OkButton\n> show NewNecoPop\nerror: no active object named NewNecoPop", play.Output);
		Assert.Contains ("PopImage  [common_pp_comp]", play.Output);
		Assert.Contains ("[scene 5 StoryScene]\n> wait 1\n> show StoryScreen\nStoryScreen\n  DescriptionAll\n    StoryImage1  [map_story_illust_11_a]", play.Output);
		Assert.Equal (1, play.Value ("neco.db", "SELECT newVal FROM appear WHERE id = 24"));
		// Set to 3, then lowered to 2 by the story map as the ending plays.
		Assert.Equal (2, play.Value ("userData.db", "SELECT comp_flg FROM score"));
		play.Clean ();
	}

	[Fact]
	public void Job25_EveryScreenIsLoggedOnceItOpens ()
	{
		Play play = Play.Run ("wait 1; press CollectionButton; wait 1; tap back_button; wait 1; press OptionButton; wait 1; tap Credit_button; wait 1; tap back_button; wait 1; tap back_button; wait 1; press StoryButton; wait 1; press BackButton; wait 1; press StartButton; wait 1");
		// Joins the logged screen names in order, so each return to the title counts again.
		string logged = string.Join (" ", Regex.Matches (play.Output, "GoogleAnalyticsV3.LogScreen (\\w+)").Select (m => m.Groups [1].Value));
		Assert.Equal ("TitleScene CollectionScene TitleScene OptionScene CreditScene OptionScene TitleScene StoryScene TitleScene GameScene", logged);
		play.Clean ();
	}

	[Fact]
	public void Job26_AppGoingToTheBackgroundAndBackIsLogged ()
	{
		Play play = Play.Run ("wait 1; app pause; app resume");
		// Each event's message must follow its command directly.
		Assert.Contains ("> app pause\napplicationWillResignActive or onPause\n> app resume\napplicationDidBecomeActive or onResume\n", play.Output);
		play.Clean ();
	}
}
