// Player: blocks of objects that several scenes hold (new-cat popup, story, map rows, collection).
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the object trees that several scenes share and wires their scripts' fields. Each method
/// returns the objects its caller still has to reach, or fills them in itself.
/// </summary>
public static class Blocks
{
	/// <summary>
	/// NewNecoPop (off) > Canvas > PopImage, NecoNameText, OkButton. ok is the OK button's action
	/// (null: NewNecoGetPop.OkButtonAction).
	/// </summary>
	public static GameObject NewNecoPop (GameObject parent, GameObject necoDataDb, UnityAction ok = null)
	{
		GameObject pop = Build.Obj ("NewNecoPop", parent, 0f, 0.5f);
		NewNecoGetPop script = pop.AddComponent<NewNecoGetPop> ();
		script.NecoDataDb = necoDataDb;
		GameObject canvas = Build.Obj ("Canvas", pop);
		canvas.AddComponent<Canvas> ();
		Build.Img (canvas, "PopImage", "common_pp_newneco");
		Build.Txt (canvas, "NecoNameText", 0f, -1f);
		// A caller's action replaces the popup's own OK handler rather than adding to it, so when
		// ok is given, NewNecoGetPop.OkButtonAction is not attached to this button.
		Build.Btn (canvas, "OkButton", ok ?? new UnityAction (script.OkButtonAction), 0f, -2f);
		// The whole popup is inactive at load, so whatever shows it must turn it on.
		return Build.Off (pop);
	}

	public class Story
	{
		/// <summary>
		/// These are handed back so that the caller can wire the same objects into its own script,
		/// as the game scene's map does.
		/// </summary>
		public GameObject screen, buttonCanvas, pageNumber, descriptionAll;
	}

	/// <summary>
	/// StoryScreen (off) > DescriptionAll (pages 6.4 apart), ButtonCanvas (off) > StoryLeft,
	/// StoryRight; StoryPageNumber (off); StoryClose (close).
	/// </summary>
	public static Story StoryBlock (GameObject parent, GameObject storyDb, GameObject necoDataDb, UnityAction close)
	{
		Story story = new Story ();
		story.screen = Build.Obj ("StoryScreen", parent);
		StoryScreen script = story.screen.AddComponent<StoryScreen> ();

		story.descriptionAll = Build.Obj ("DescriptionAll", story.screen);
		ScrollStory scroll = story.descriptionAll.AddComponent<ScrollStory> ();
		Image[] images = new Image[4];
		Text[] texts = new Text[3];
		// Pages sit 6.4 apart, so the images are at x 0, 6.4, 12.8 and 19.2. Texts go only on the
		// first three pages, which leaves the fourth page with a picture and no text.
		for (int i = 0; i < 4; i++) {
			images [i] = Build.Img (story.descriptionAll, "StoryImage" + (i + 1), null, i * 6.4f, 1.5f);
			if (i < 3) {
				texts [i] = Build.Txt (story.descriptionAll, "StoryText" + (i + 1), i * 6.4f, -2f);
			}
		}

		story.buttonCanvas = Build.Obj ("ButtonCanvas", story.screen);
		story.buttonCanvas.AddComponent<Canvas> ();
		// The arrows call the ScrollStory added above, so that component must exist before these
		// buttons are built.
		Build.Btn (story.buttonCanvas, "StoryLeft", scroll.moveLeft, -2.3f, 0f);
		Build.Btn (story.buttonCanvas, "StoryRight", scroll.moveRight, 2.3f, 0f);
		// The arrow canvas and the page label are turned off one by one. They stay hidden even
		// after the story screen is turned on, until some script activates them.
		Build.Off (story.buttonCanvas);

		story.pageNumber = Build.Obj ("StoryPageNumber", story.screen, 0f, -4f);
		story.pageNumber.AddComponent<PageFont> ();
		Build.Off (story.pageNumber);

		Build.Btn (story.screen, "StoryClose", close, 2.3f, 4.3f);

		scroll.PageNumber = story.pageNumber;
		script.storyDb = storyDb;
		script.NecoData = necoDataDb;
		script.storyImage1 = images [0].gameObject;
		script.storyImage2 = images [1].gameObject;
		script.storyImage3 = images [2].gameObject;
		script.storyImage4 = images [3].gameObject;
		script.storyText1 = texts [0].gameObject;
		script.storyText2 = texts [1].gameObject;
		script.storyText3 = texts [2].gameObject;
		script.StoryScroll = story.descriptionAll;
		script.ButtonCanvas = story.buttonCanvas;
		script.PageNumber = story.pageNumber;
		Build.Off (story.screen);
		return story;
	}

	/// <summary>Line_i, LvTitle_i, IconLv_i (its Button off) for the levels 2..10.</summary>
	public static void MapRows (GameObject parent, Action<int> show)
	{
		for (int i = 2; i <= 10; i++) {
			// Each row is 0.8 higher than the one before, so level 2 is at y -2.4 and level 10 at
			// y 4.0. The "00" format gives sprite names such as map_line_02 and map_line_10.
			float y = -4f + i * 0.8f;
			Build.SR (Build.Obj ("Line_" + i, parent, -1.5f, y), "map_line_" + i.ToString ("00"));
			Build.SR (Build.Obj ("LvTitle_" + i, parent, 1.5f, y), "map_title_" + i.ToString ("00"));
			// The for loop has one variable for the whole loop, and it ends at 11. This copy gives
			// each button's lambda its own level.
			int lv = i;
			Button icon = Build.Btn (parent, "IconLv_" + i, () => show (lv), 0f, y);
			icon.gameObject.AddComponent<Image> ();
			// Only the Button component is disabled, so a tap does nothing until some script
			// enables it. The Image added above stays enabled.
			icon.enabled = false;
		}
	}

	public class Collection
	{
		public GameObject normal, rare;
	}

	/// <summary>
	/// At six slots a page, 23 normal cats fill pages 0 to 3, with 5 on the last page. At three a
	/// page, 9 rare cats fill pages 0 to 2.
	/// </summary>
	const int NormalCount = 23, RareCount = 9;

	/// <summary>
	/// The normal and rare collection roots with their slots, pagers and detail screens. inGame:
	/// the game scene's copy (page labels GameCollectionFont, tab and close buttons on gm).
	/// </summary>
	public static Collection CollectionBlock (GameObject parent, GameObject necoDataDb, GameManager gm)
	{
		// A null gm builds the collection scene's own copy, which has PageFont labels and no tab
		// or close buttons.
		bool inGame = gm != null;
		Collection c = new Collection ();

		// Normal root.
		c.normal = Build.Obj ("CollectionScreen", parent);
		CollectionScreen normal = c.normal.AddComponent<CollectionScreen> ();

		GameObject scrollView = Build.Obj ("ScrollView", c.normal);
		ScrollSnapSelector snap = scrollView.AddComponent<ScrollSnapSelector> ();
		snap.horizontal = true;
		snap.vertical = false;
		snap.hIndex = 0;
		// Four pages fits 23 slots at six per page. ScrollSnapSelector.Awake also sets four, so
		// the two values must change together.
		snap.horizontalPages = 4;
		for (int n = 1; n <= NormalCount; n++) {
			Slot (scrollView, "", n, 6, normal.ShowDetail);
		}

		// ScrollSnapSelector.Awake finds this canvas, its left_button and right_button, and the
		// PageNumber label by name, so none of these names may change.
		GameObject canvas = Build.Obj ("CollectionCanvas", c.normal);
		canvas.AddComponent<Canvas> ();
		Build.Btn (canvas, "left_button", snap.LeftSetTergetPosition, -2.4f, 0f);
		Build.Btn (canvas, "right_button", snap.RightSetTergetPosition, 2.4f, 0f);

		// UpdateIndex expects GameCollectionFont on this label in the scene named GameScene and
		// PageFont in any other scene, so inGame must agree with the scene that builds this block.
		GameObject pageNumber = PageLabel (c.normal, "PageNumber", inGame);

		GameObject detail = Build.Obj ("DetailScreen", c.normal);
		DetailScreen detailScript = detail.AddComponent<DetailScreen> ();
		DetailParts (detail, "", "", normal.HideDetail);
		Share (detail, "Detail", detailScript.ShereTwitterButtonAction, detailScript.ShereFaceBookButtonAction,
			detailScript.ShereLineButtonAction, detailScript.ShereTestButtonAction);
		Build.Off (detail);

		normal.detailScreen = detail;
		normal.ScrollView = scrollView;
		normal.pageNumber = pageNumber;
		normal.necoData = necoDataDb;

		// Rare root.
		c.rare = Build.Obj ("RareCollectionScreen", parent);
		RareCollectionScreen rare = c.rare.AddComponent<RareCollectionScreen> ();

		GameObject rareCanvas = Build.Obj ("RareCollectionCanvas", c.rare);
		rareCanvas.AddComponent<Canvas> ();
		GameObject rarePageNumber = PageLabel (c.rare, "RarePageNumber", inGame);

		GameObject rareScrollView = Build.Obj ("RareScrollView", c.rare);
		ScrollSnapSelectorRare rareSnap = rareScrollView.AddComponent<ScrollSnapSelectorRare> ();
		rareSnap.horizontal = true;
		rareSnap.vertical = false;
		for (int i = 1; i <= RareCount; i++) {
			// Rare slot names carry the rare_ prefix, as in rare_text_neco_name_4, which keeps
			// them apart from the normal list's names.
			Slot (rareScrollView, "rare_", i, 3, rare.ShowDetail);
		}
		Build.Btn (rareCanvas, "left_button", rareSnap.LeftSetTergetPosition, -2.4f, 0f);
		Build.Btn (rareCanvas, "right_button", rareSnap.RightSetTergetPosition, 2.4f, 0f);

		GameObject rareDetail = Build.Obj ("RareDetailScreen", c.rare);
		DetailScreenRare rareDetailScript = rareDetail.AddComponent<DetailScreenRare> ();
		DetailParts (rareDetail, "Rare", "rare_", rare.HideDetail);
		Share (rareDetail, "RareDetail", rareDetailScript.ShereTwitterButtonAction, rareDetailScript.ShereFaceBookButtonAction,
			rareDetailScript.ShereLineButtonAction, rareDetailScript.ShereTestButtonAction);
		Build.Off (rareDetail);

		rare.rareDetailScreen = rareDetail;
		rare.rareScrollView = rareScrollView;
		rare.RarePageNumber = rarePageNumber;
		rare.necoData = necoDataDb;

		if (inGame) {
			// Only the game scene gets these buttons. The tab buttons pass 1 and 2 to
			// ChangeCollection, and both close buttons call HideCollection.
			Build.Btn (c.normal, "ToRare", () => gm.ChangeCollection (1), 1f, 4.3f);
			Build.Btn (c.normal, "CollectionClose", gm.HideCollection, -2.3f, 4.3f);
			Build.Btn (c.rare, "ToNormal", () => gm.ChangeCollection (2), -1f, 4.3f);
			Build.Btn (c.rare, "RareCollectionClose", gm.HideCollection, -2.3f, 4.3f);
		}
		return c;
	}

	static GameObject PageLabel (GameObject parent, string name, bool inGame)
	{
		GameObject label = Build.Obj (name, parent, 0f, -3.6f);
		if (inGame) {
			label.AddComponent<GameCollectionFont> ();
		} else {
			label.AddComponent<PageFont> ();
		}
		return label;
	}

	/// <summary>One slot of a list: name, rule, rarity, NEW mark, picture, detail button.</summary>
	static void Slot (GameObject scrollView, string prefix, int n, int perPage, Action<int> show)
	{
		// Worked example at six per page: n = 8 gives page 1, index 1, so x = 6.4 + 2.4 - 1.2 =
		// 7.6 and y = 2.5. n = 5 gives page 0, index 4, so x = -1.2 and y = 2.5 - 2 × 2.2 = -1.9.
		// The two columns are 2.4 apart, rows are 2.2 apart and pages are 6.4 wide.
		int page = (n - 1) / perPage, index = (n - 1) % perPage;
		float x = page * 6.4f + (index % 2) * 2.4f - 1.2f;
		float y = 2.5f - (index / 2) * 2.2f;
		// The name, rule line, rarity and picture stack downward from the slot's (x, y). The NEW
		// mark sits 0.8 to the left of the name, and the detail button shares the picture's spot.
		Build.Txt (scrollView, prefix + "text_neco_name_" + n, x, y);
		Build.Txt (scrollView, prefix + "text_get_rule_" + n, x, y - 0.3f);
		Build.SR (Build.Obj (prefix + "rare_level_" + n, scrollView, x, y - 0.6f));
		Build.SR (Build.Obj (prefix + "new_image_" + n, scrollView, x - 0.8f, y), "collection_common_new");
		Build.SR (Build.Obj (prefix + "neko_ketuneko_" + n, scrollView, x, y - 1f));
		int id = n;
		Build.Btn (scrollView, prefix + "detail_button_" + n, () => show (id), x, y - 1f);
	}

	/// <summary>
	/// A detail screen's (prefix)PagingImage, detailAll (its objects named with slotPrefix) and
	/// (prefix)DetailClose (close), (prefix)DetailLeft, (prefix)DetailRight.
	/// </summary>
	static void DetailParts (GameObject detail, string prefix, string slotPrefix, UnityAction close)
	{
		Image paging = Build.Img (detail, prefix + "PagingImage", "collection_cassette_common_paging_01", 0f, -4f);
		// The scroll is built before the buttons because the arrows call its moveLeft and
		// moveRight. It also receives the paging image.
		ScrollCollectionDetail scroll = DetailAll (detail, slotPrefix, paging.gameObject);
		Build.Btn (detail, prefix + "DetailClose", close, 2.3f, 4.3f);
		Build.Btn (detail, prefix + "DetailLeft", scroll.moveLeft, -2.4f, 0f);
		Build.Btn (detail, prefix + "DetailRight", scroll.moveRight, 2.4f, 0f);
	}

	/// <summary>detailAll (local x 0): profile, texts, rarity and the five animated cats.</summary>
	static ScrollCollectionDetail DetailAll (GameObject detail, string prefix, GameObject pagingImage)
	{
		GameObject all = Build.Obj ("detailAll", detail);
		ScrollCollectionDetail scroll = all.AddComponent<ScrollCollectionDetail> ();
		scroll.pagingImage = pagingImage;
		// Four pages, one for each cat position built below.
		scroll.maxPage = 4;
		Build.Img (all, prefix + "Profile_bg", "collection_common_prof_bg_01", 0f, 1.5f);
		Build.Txt (all, prefix + "text_neco_name", 0f, 3.5f);
		Build.Txt (all, prefix + "text_type", 0f, 3f);
		Build.Txt (all, prefix + "text_memo", 0f, -2f);
		Build.SR (Build.Obj (prefix + "rare_level", all, 1.8f, 3.5f));
		string[] cats = { "ketsu_neco", "front_neco", "neco100_neco", "nige_neco_l", "nige_neco_r" };
		for (int i = 0; i < cats.Length; i++) {
			// Cats are 8 apart per page, but the index is capped at 3. That puts ketsu_neco at x
			// 0, front_neco at 8, neco100_neco at 16, and both nige_neco_l and nige_neco_r at 24.
			GameObject cat = Build.Obj (prefix + cats [i], all, (i < 4 ? i : 3) * 8f, 1.5f);
			Build.SR (cat);
			cat.AddComponent<Animator> ();
		}
		return scroll;
	}

	/// <summary>Share buttons prefixTwitter, prefixFacebook, prefixLine, prefixTest.</summary>
	public static void Share (GameObject parent, string prefix, UnityAction twitter, UnityAction facebook, UnityAction line, UnityAction test)
	{
		// Four buttons 1.2 apart along y -4.3. Each name is the prefix plus Twitter, Facebook,
		// Line or Test, such as PauseTwitter.
		Build.Btn (parent, prefix + "Twitter", twitter, -1.8f, -4.3f);
		Build.Btn (parent, prefix + "Facebook", facebook, -0.6f, -4.3f);
		Build.Btn (parent, prefix + "Line", line, 0.6f, -4.3f);
		Build.Btn (parent, prefix + "Test", test, 1.8f, -4.3f);
	}
}
