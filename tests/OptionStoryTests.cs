/*
 * Drives the options, how-to-play, credits and story map through scripted Play runs, reading
 * printed objects and stored rows after each run. Rows are written with Play.Sql between two runs
 * to set up states such as every cat but one found, or a best score of 6199. The last test instead
 * loops in process over best scores. For each score it opens and leaves the story scene and checks
 * which level icons light.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>Options (20, 21), credits (22) and the story map (23), and the map's level rule.</summary>
public class OptionStoryTests
{
	[Fact]
	public void Job20_VolumeSlidersShowChangeAndStoreTheVolumes ()
	{
		// Both sliders are moved, the title is visited and the options are reopened. BGM is then
		// moved again before leaving for the credits.
		Play play = Play.Run ("wait 1; press OptionButton; wait 1; show BGM_slider; show SE_slider; slide BGM_slider 0.3; slide SE_slider 0.8; show SoundManager; tap back_button; wait 1; press OptionButton; wait 1; show OptionScene; show BGM_slider; show SE_slider; slide BGM_slider 0.6; tap Credit_button; wait 1");
		// Both sliders start at 0.5.
		Assert.Contains ("> show BGM_slider\nBGM_slider  value 0.5\n> show SE_slider\nSE_slider  value 0.5\n", play.Output);
		// The new volumes reach the playing music and effect right away.
		Assert.Contains ("SoundManager  playing bgm_main at 0.3  playing se_00 at 0.8\n", play.Output);
		// Stored on leaving for the title, shown when the options open again.
		Assert.Contains ("> show BGM_slider\nBGM_slider  value 0.3\n> show SE_slider\nSE_slider  value 0.8\n", play.Output);
		// Stored on leaving for the credits.
		Assert.Contains ("[scene 4 CreditScene]", play.Output);
		// Stored values are tenths: the last BGM slide of 0.6 is stored as 6 and 0.8 as 8, just as
		// the stored default of 5 opens as 0.5.
		Assert.Equal ("6 8", play.Value ("userData.db", "SELECT bgm_val || ' ' || se_val FROM state"));
		play.Clean ();
	}

	[Fact]
	public void Job21_HowToPlayOpensOverTheOptionsPagesAndCloses ()
	{
		Play play = Play.Run ("wait 1; press OptionButton; wait 1; press How-To-Play_button; wait 1; show HowToPlayPageNumber; press HowToPlayRight; wait 1; press HowToPlayRight; wait 1; show HowToPlay; press HowToPlayClose; wait 1; show HowToPlay");
		// Two right presses take the five pages from 1 to 3.
		Assert.Equal ("1/5", Chars (Shown (play, "show HowToPlayPageNumber"), "common_paging_count_number"));
		Assert.Equal ("3/5", Chars (Shown (play, "show HowToPlay"), "common_paging_count_number"));
		Assert.Contains ("HowToPlayPage5  [option_howtoplay_05]", play.Output);
		// After HowToPlayClose the panel is no longer active.
		Assert.EndsWith ("> show HowToPlay\nerror: no active object named HowToPlay\n> quit\n", play.Output);
		play.Clean ();
	}

	[Fact]
	public void Job22_CreditsHiddenButtonGivesCat26OnceThenCompletionLeadsToTheStory ()
	{
		// HiddenButton is pressed twice. The popup is not active after OK or after the second
		// press, which gives the two errors counted below.
		Play play = Play.Run ("wait 1; press OptionButton; wait 1; tap Credit_button; wait 1; press HiddenButton; show NewNecoPop; press OkButton; wait 1; show NewNecoPop; press HiddenButton; show NewNecoPop; show SoundManager; tap back_button; wait 1");
		Assert.Contains ("NecoNameText  \"Panbread ゲット！\"", Shown (play, "show NewNecoPop"));
		Assert.Equal (2, play.Output.Split ("error: no active object named NewNecoPop").Length - 1);
		// The assert is a pattern because the effect playing may be any of se_00 to se_05.
		Assert.Matches ("> show SoundManager\nSoundManager  playing bgm_main at 0.5  playing se_0[0-5] at 0.5\n", play.Output);
		Assert.EndsWith ("[scene 2 OptionScene]\n> wait 1\n> quit\n", play.Output);
		Assert.Equal (1, play.Value ("neco.db", "SELECT newVal FROM appear WHERE id = 26"));
		play.Clean ();

		// Every cat but 26 found: written between the runs.
		Play.Sql (play.Folder, "neco.db", "UPDATE appear SET newVal = (id <> $0)", 26);
		// The comparison sets newVal to 1 for every row except 26, which gets 0. Pressing
		// HiddenButton then brings cat 26, and a completion popup follows the first OK.
		Play last = Play.Run ("wait 1; press OptionButton; wait 1; tap Credit_button; wait 1; press HiddenButton; press OkButton; wait 1; show NewNecoPop; press OkButton; wait 1; show StoryScreen", play);
		Assert.Contains ("PopImage  [common_pp_comp]", Shown (last, "show NewNecoPop"));
		Assert.Contains ("StoryImage1  [map_story_illust_11_a]", Shown (last, "show StoryScreen"));
		// After the story has opened, comp_flg is 2.
		Assert.Equal (2, last.Value ("userData.db", "SELECT comp_flg FROM score"));
		last.Clean ();
	}

	[Fact]
	public void Job23_StoryMapLightsLevelsPlaysChaptersAndTheEndingOnce ()
	{
		Play first = Play.Run ("wait 1");
		// A best score of 6199 and the completion flag: written between the runs.
		Play.Sql (first.Folder, "userData.db", "UPDATE score SET best_score = $0, comp_flg = $1", 6199, 3);
		// With comp_flg at 3, the story opens on its ending first. The map then shows level 3's
		// description and level 10's story, and is left and reopened.
		Play play = Play.Run ("wait 1; press StoryButton; wait 1; show StoryScreen; press StoryClose; wait 1; show MapCollectionScreen; press IconLv_3; wait 1; show DescriptionAll; press StoryClose; wait 1; press IconLv_10; wait 1; show StoryScreen; press StoryClose; wait 1; press BackButton; wait 1; press StoryButton; wait 1; show StoryScreen", first);
		string ending = Shown (play, "show StoryScreen");
		Assert.Contains ("StoryImage4  [map_story_illust_11_d]", ending);
		Assert.Contains ("StoryText3  \"Tomorrow Sally will walk the alley again.\\nThe end.\"", ending);
		// The ending has four pages and opens on the first.
		Assert.Equal ("1/4", Chars (ending, "common_paging_count_number"));
		string map = Shown (play, "show MapCollectionScreen");
		Assert.Contains ("IconLv_10  [map_lv_10_on]", map);
		Assert.Contains ("LastMap  [map_lv_11_on]", map);
		Assert.Contains ("StoryImage1  [map_story_illust_03]\n  StoryText1  \"At the fishing port", Shown (play, "show DescriptionAll"));
		Assert.Contains ("StoryText2  \"The shrine is waiting for more friends.\\n31 cats are still out there.\"", play.Output);
		// The ending played once: the map opens again without it.
		Assert.EndsWith ("> show StoryScreen\nerror: no active object named StoryScreen\n> quit\n", play.Output);
		// The flag moves from the 3 written above to 2.
		Assert.Equal (2, play.Value ("userData.db", "SELECT comp_flg FROM score"));
		play.Clean ();
	}

	/// <summary>MapCollectionScreen.getLv: a level lights when best score + 1 reaches 100, 300, 700,
	/// 1200, 2200, ... 6200. In-process: a title-story round a score.</summary>
	[Fact]
	public void MapLevelsLightForTheBestScore ()
	{
		InProcess (() => {
			// best score, highest level lit
			int[,] cases = { { 0, 1 }, { 98, 1 }, { 99, 2 }, { 299, 3 }, { 698, 3 }, { 1199, 5 }, { 3199, 7 }, { 6198, 9 }, { 6199, 10 }, { 99999, 10 } };
			for (int c = 0; c < cases.GetLength (0); c++) {
				// The score is written into the running game's database before StoryButton opens
				// the story scene.
				Play.Sql (Application.persistentDataPath, "userData.db", "UPDATE score SET best_score = $0", cases [c, 0]);
				GameObject.Find ("StoryButton").GetComponent<Button> ().onClick.Invoke ();
				Host.Run (0.5f);
				Assert.Equal ("StoryScene", Host.SceneName);
				for (int lv = 2; lv <= 10; lv++) {
					GameObject icon = GameObject.Find ("IconLv_" + lv);
					bool lit = lv <= cases [c, 1];
					// Lit levels show their numbered _on sprite and an enabled button. Unlit
					// levels show no sprite and a disabled button.
					Assert.Equal (lit ? "map_lv_" + lv.ToString ("00") + "_on" : null, icon.GetComponent<Image> ().sprite?.name);
					Assert.Equal (lit, icon.GetComponent<Button> ().enabled);
					// A path line counts as lit when its blue channel is 0.
					Assert.Equal (lit, GameObject.Find ("Line_" + lv).GetComponent<SpriteRenderer> ().color.b == 0f);
				}
				// Going back lets the next case open the story scene again.
				GameObject.Find ("BackButton").GetComponent<Button> ().onClick.Invoke ();
				Host.Run (0.5f);
			}
		});
	}
}
