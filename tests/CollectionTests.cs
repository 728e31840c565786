/*
 * Drives the collection screens through scripted Play runs and one in-process check. Play.Run
 * takes a semicolon-separated command script, and each assertion reads back what a given show
 * command printed. Rows written with Play.Sql into an earlier run's Folder are in place when a
 * later Run is handed that Play, which is how cats are marked found before the screens open. Each
 * scripted test ends with play.Clean. The last test calls the rare pager's methods directly and
 * reads its index and arrow objects.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The collection in the game and in its scene (jobs 16 to 19); the rare pager's bounds.</summary>
public class CollectionTests
{
	/// <summary>
	/// Passes through to Play.Shown. k picks among repeated runs of the same command, 0 for the
	/// first, as Job16 reads its three shows of CollectionScreen with 0, 1 and 2.
	/// </summary>
	static string S (Play play, string command, int k = 0) { return Shown (play, command, k); }

	/// <summary>
	/// Builds the expected printout of a pager: the label, then three SpriteChar children with
	/// sprite numbers page, 10 and pages. Page ("PageNumber", 1, 4) therefore ends in ..._1],
	/// ..._10], ..._4].
	/// </summary>
	static string Page (string label, int page, int pages)
	{
		string n = "\n  SpriteChar(Clone)  [common_paging_count_number_";
		return label + n + page + "]" + n + "10]" + n + pages + "]";
	}

	[Fact]
	public void Job16_GameCollectionOpensSwitchesNormalRareAndCloses ()
	{
		// The screen is opened from a paused game, switched from normal to rare and back, then
		// closed, with a show after each step.
		Play play = Play.Run (Game + "tap Pause; wait 2; press CollectionButton; wait 1; show CollectionScreen; press ToRare; wait 1; show RareCollectionScreen; press ToNormal; wait 1; show CollectionScreen; press CollectionClose; wait 1; show CollectionScreen");

		Assert.Contains ("SpriteCharOrder4(Clone)  [common_paging_count_number_4]", S (play, "show CollectionScreen"));
		Assert.Contains ("rare_text_neco_name_1  \"Ozeki\"", S (play, "show RareCollectionScreen"));
		Assert.Contains ("text_neco_name_1  \"Sally\"", S (play, "show CollectionScreen", 1));
		// The third show comes after CollectionClose, so the screen is no longer active.
		Assert.StartsWith ("error: no active object", S (play, "show CollectionScreen", 2));
		play.Clean ();
	}

	[Fact]
	public void Job17_NormalCatsShowNameRarityFoundTheNextWayToGetAndPage ()
	{
		// Started from the title. Three presses of right_button take the pager from page 1 to the
		// last of four.
		Play play = Play.Run ("wait 1; press CollectionButton; wait 1; show ScrollView; show PageNumber; press right_button; press right_button; press right_button; show PageNumber; show CollectionCanvas; press left_button; show PageNumber");

		string list = S (play, "show ScrollView");
		// Cat 1 is found, so it shows its name, rarity, new mark, its own butt sprite and a detail
		// button.
		Assert.Contains ("_1  \"Sally\"\n  rare_level_1  [collection_common_rare_level01]\n  new_image_1  [collection_common_new]\n  neko_ketuneko_1  [common_neco_butt_001_01]\n  detail_button_1\n", list);
		// Cat 2 is not found. It shows its getting rule and the getnotneko sprite, with no rarity,
		// new mark or detail button before cat 3's name.
		Assert.Contains ("_2  \"Wan\"\n  text_get_rule_2  \"Reach 165 cats in one game\"\n  neko_ketuneko_2  [getnotneko_ketuneko]\n  text_neco_name_3  \"Maru\"\n  text_get_rule_3\n", list);
		Assert.Equal (Page ("PageNumber", 1, 4), S (play, "show PageNumber"));
		Assert.Equal (Page ("PageNumber", 4, 4), S (play, "show PageNumber", 1));
		// On the last page only the left arrow stays active under the canvas.
		Assert.Equal ("CollectionCanvas\n  left_button", S (play, "show CollectionCanvas"));
		// One left press from page 4 goes back to page 3.
		Assert.Equal (Page ("PageNumber", 3, 4), S (play, "show PageNumber", 2));
		play.Clean ();
	}

	[Fact]
	public void Job18_RareCatsShowTheSameOverThreePages ()
	{
		// A first run creates the databases in its folder, so the row for cat 18 can be changed
		// before the second run reads it.
		Play play = Play.Run ("wait 1");
		Play.Sql (play.Folder, "neco.db", "UPDATE appear SET appearFlg = 1, newVal = 1 WHERE id = $0", 18);	// as a pause share gives it
		play = Play.Run ("wait 1; press CollectionButton; wait 1; tap collection_rare_button; wait 1; show RareScrollView; show RarePageNumber; press right_button; press right_button; show RarePageNumber; show RareCollectionCanvas", play);

		string list = S (play, "show RareScrollView");
		// With cat 18 found, the first rare slot shows Ozeki with butt sprite 018 and the new
		// mark.
		Assert.Contains ("_1  \"Ozeki\"\n  rare_rare_level_1  [collection_common_rare_level04]\n  rare_new_image_1  [collection_common_new]\n  rare_neko_ketuneko_1  [common_neco_butt_018_01]\n  rare_detail_button_1\n", list);
		Assert.Contains ("_2  \"Blues\"\n  rare_text_get_rule_2  \"Share from the result screen and come back\"\n  rare_neko_ketuneko_2  [getnotneko_ketuneko]\n  rare_text_neco_name_3  \"Sasami and Ginji\"\n  rare_text_get_rule_3\n", list);
		// Two right presses reach the last of the three rare pages.
		Assert.Equal (Page ("RarePageNumber", 1, 3), S (play, "show RarePageNumber"));
		Assert.Equal (Page ("RarePageNumber", 3, 3), S (play, "show RarePageNumber", 1));
		Assert.Equal ("RareCollectionCanvas\n  left_button", S (play, "show RareCollectionCanvas"));
		play.Clean ();
	}

	[Fact]
	public void Job19_CatDetailShowsItsProfileClearsNewPagesClosesAndTheTabsAndBackWork ()
	{
		Play play = Play.Run ("wait 1");
		Play.Sql (play.Folder, "neco.db", "UPDATE appear SET appearFlg = 1, newVal = 1 WHERE id = $0", 5);	// as the 777 total line gives it
		// Cat 5 is made found so that its detail button exists. DetailRight turns the profile to
		// its second page before DetailClose.
		play = Play.Run ("wait 1; press CollectionButton; wait 1; press detail_button_5; wait 1; show detailAll; press DetailRight; wait 1; show PagingImage; press DetailClose; wait 1; show ScrollView; "
			+ "tap collection_rare_button; wait 1; show RareCollectionScreen; tap collection_nomal_button; wait 1; show CollectionScreen; tap back_button; wait 1", play);

		Assert.Equal ("detailAll\n  Profile_bg  [collection_common_prof_bg_06]\n  text_neco_name  \"Nana\"\n  text_type  \"Calico\"\n  text_memo  \"Has seven favourite nap spots.\\n出現条件：Reach 777 cats in total\"\n"
			+ "  rare_level  [collection_common_rare_level02]\n  ketsu_neco\n  front_neco\n  neco100_neco\n  nige_neco_l\n  nige_neco_r", S (play, "show detailAll"));
		Assert.Equal ("PagingImage  [collection_cassette_common_paging_02]", S (play, "show PagingImage"));
		Assert.Contains ("rare_level_5  [collection_common_rare_level02]\n  neko_ketuneko_5", S (play, "show ScrollView"));	// no new_image_5
		// Opening the detail moves newVal from the 1 written above to 2, and with that the list no
		// longer shows cat 5's new mark.
		Assert.Equal (2, play.Value ("neco.db", "SELECT newVal FROM appear WHERE id = 5"));
		Assert.StartsWith ("RareCollectionScreen\n", S (play, "show RareCollectionScreen"));
		Assert.StartsWith ("CollectionScreen\n", S (play, "show CollectionScreen"));
		// back_button leads to scene 0, the title.
		Assert.Contains ("[scene 0 TitleScene]", S (play, "tap back_button"));
		play.Clean ();	// also: its five animations loaded
	}

	[Fact]
	public void RarePagerStaysWithinPagesOneToThreeAndHidesTheArrowAtEachEnd ()
	{
		InProcess (() => {
			Application.LoadLevel (Scenes.Collection);
			Host.Run (0.1f);
			// The rare screen is opened through ScreenManager with its Animator, and one frame
			// runs before the pager is read.
			GameObject rare = Object.FindObjectOfType<CollectionSceneController> ().rareCollectionScreen;
			GameObject.Find ("ScreenManager").GetComponent<ScreenManager> ().OpenPanel (rare.GetComponent<Animator> ());
			Host.Frame ();
			ScrollSnapSelectorRare pager = rare.GetComponentInChildren<ScrollSnapSelectorRare> ();

			// hIndex counts from 0, so pages one to three are 0 to 2. A left press on the first
			// page keeps 0 and leaves the left arrow hidden.
			pager.LeftSetTergetPosition ();
			Assert.Equal ((0, false, true), (pager.hIndex, pager.RareleftButton.activeSelf, pager.RarerightButton.activeSelf));
			pager.RightSetTergetPosition ();
			// The third right press would go past the last page, but hIndex stays at 2 and the
			// right arrow is hidden.
			pager.RightSetTergetPosition ();
			pager.RightSetTergetPosition ();
			Assert.Equal ((2, true, false), (pager.hIndex, pager.RareleftButton.activeSelf, pager.RarerightButton.activeSelf));
			pager.LeftSetTergetPosition ();
			Assert.Equal ((1, true, true), (pager.hIndex, pager.RareleftButton.activeSelf, pager.RarerightButton.activeSelf));

			// A drag from the last page straight to the first shows the right arrow again.
			pager.RightSetTergetPosition ();
			pager.OnBeginDrag (new UnityEngine.EventSystems.PointerEventData ());
			pager.normalizedPosition = Vector2.zero;
			pager.OnEndDrag (new UnityEngine.EventSystems.PointerEventData ());
			Assert.Equal ((0, false, true), (pager.hIndex, pager.RareleftButton.activeSelf, pager.RarerightButton.activeSelf));
		});
	}
}
