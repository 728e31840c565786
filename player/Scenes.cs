// Player: registers the six scenes, the prefabs and the Resources assets with the engine's host.
using System;
using UnityEngine;

/// <summary>
/// What Unity's build holds: the scenes by build index (SceneEnum's order), the prefabs the
/// scenes' fields point at, and the assets under Resources (blank placeholder art, animator
/// controllers). Register again after Host.Reset.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Each constant is a SceneEnum member cast to int, so the build indexes follow that enum's
	/// order. Program starts the host with Title.
	/// </summary>
	public const int Title = (int)SceneEnum.SceneTitle;
	public const int Game = (int)SceneEnum.SceneGame;
	public const int Option = (int)SceneEnum.SceneOprion;
	public const int Collection = (int)SceneEnum.SceneCollection;
	public const int Credit = (int)SceneEnum.SceneCredit;
	public const int Story = (int)SceneEnum.SceneStory;

	// Prefabs (assets out of every scene).
	public static GameObject[] NecoPrefabs;	// 1..32
	/// <summary>
	/// These are assigned in AddPrefabs. Mokumoku and Kirakira are also placed on every cat
	/// prefab's Neco script.
	/// </summary>
	public static GameObject Mokumoku, Kirakira, KarikariFood, FeverBg;
	public static GameObject SpriteChar, GameSpriteChar, SpriteCharOrder4;

	/// <summary>How many scenes have been built (a load happened when it changes).</summary>
	public static int Loads;

	/// <summary>
	/// Each scene builder increments Loads before calling Create, and Program compares Loads with
	/// its last copy to detect a load. Program calls Register before Host.Start, so the prefabs and
	/// resources added below are in place before any scene builder runs.
	/// </summary>
	public static void Register ()
	{
		Build.Reset ();

		Host.AddScene (Title, "TitleScene", () => { Loads++; TitleScene.Create (); });
		Host.AddScene (Game, "GameScene", () => { Loads++; GameScene.Create (); });
		Host.AddScene (Option, "OptionScene", () => { Loads++; OptionScene.Create (); });
		Host.AddScene (Collection, "CollectionScene", () => { Loads++; CollectionScene.Create (); });
		Host.AddScene (Credit, "CreditScene", () => { Loads++; CreditScene.Create (); });
		Host.AddScene (Story, "StoryScene", () => { Loads++; StoryScene.Create (); });

		AddPrefabs ();
		AddSprites ();
		AddControllers ();
	}

	/// <summary>
	/// Only NecoPrefabs keeps the object MakeAsset returns. The effect prefabs and KarikariFood
	/// keep the object that was passed in.
	/// </summary>
	static GameObject Prefab (GameObject go)
	{
		return Host.MakeAsset (go);
	}

	static void AddPrefabs ()
	{
		// The three character prefabs differ only in name and sorting order (0, 0, 4). Each is
		// also registered under a Prefab/ path so it can be looked up by path.
		SpriteChar = CharPrefab ("SpriteChar", 0);
		GameSpriteChar = CharPrefab ("GameSpriteChar", 0);
		SpriteCharOrder4 = CharPrefab ("SpriteCharOrder4", 4);
		Host.AddResource ("Prefab/SpriteChar", SpriteChar);
		Host.AddResource ("Prefab/GameSpriteChar", GameSpriteChar);
		Host.AddResource ("Prefab/SpriteCharOrder4", SpriteCharOrder4);

		Mokumoku = new GameObject ("Mokumoku");
		Build.SR (Mokumoku, "game_mokumoku");
		Prefab (Mokumoku);

		Kirakira = new GameObject ("Kirakira");
		Build.SR (Kirakira, "game_kirakira");
		Prefab (Kirakira);

		FeverBg = new GameObject ("FeverBg");
		Build.SR (FeverBg, "game_fever_bg");
		Prefab (FeverBg);

		KarikariFood = new GameObject ("karikariFood");
		KarikariFood.AddComponent<KarikariFood> ();
		for (int i = 1; i <= 3; i++) {
			// Foods are spaced 0.5 apart around the centre: food01 at x -0.5, food02 at 0, food03
			// at 0.5.
			GameObject food = Build.Obj ("food0" + i, KarikariFood, (i - 2) * 0.5f, 0f);
			Build.SR (food, "game_food0" + i);
			Build.Anim (food, "game_food0" + i);
		}
		Prefab (KarikariFood);

		// The cat's controller: a default clip, and clips for its three bools; "isNew" ends in
		// Neco.NewNecoAnimationEnd.
		NecoPrefabs = new GameObject[33];
		for (int id = 1; id <= 32; id++) {
			// The "000" format zero-pads the id, so id 7 gives neco007, sprite game_neco_007 and
			// clips neco_007_normal and so on.
			string n = id.ToString ("000");
			GameObject neco = new GameObject ("neco" + n);
			neco.tag = "Neco";
			Build.SR (neco, "game_neco_" + n);
			Animator animator = neco.AddComponent<Animator> ();
			RuntimeAnimatorController controller = Build.Ctrl ("game_neco_" + n, Build.Clip ("neco_" + n + "_normal", 1f));
			// The new clip lasts 2 seconds and its event is also at 2 seconds, so the event fires
			// at the clip's very end.
			controller.boolClips ["isNew"] = Build.Event (Build.Clip ("neco_" + n + "_new", 2f), 2f, "NewNecoAnimationEnd");
			controller.boolClips ["isFuri"] = Build.Clip ("neco_" + n + "_furi", 1f);
			controller.boolClips ["is100neco"] = Build.Clip ("neco_" + n + "_100neco", 1f);
			animator.runtimeAnimatorController = controller;
			Neco script = neco.AddComponent<Neco> ();
			script.neconige = Build.Blank ("game_neco_" + n + "_nige");
			script.mokumoku = Mokumoku;
			script.kirakira = Kirakira;
			// The ketsu_gb child sits 0.3 below the cat's origin.
			GameObject ketsu = Build.Obj ("ketsu_gb", neco, 0f, -0.3f);
			Build.SR (ketsu, "game_ketsu_gb");
			NecoPrefabs [id] = Prefab (neco);
		}
	}

	static GameObject CharPrefab (string name, int sortingOrder)
	{
		GameObject go = new GameObject (name);
		SpriteRenderer sr = Build.SR (go);
		sr.sortingOrder = sortingOrder;
		// The global:: prefix is needed because this class's static field SpriteChar would
		// otherwise hide the component type of the same name.
		go.AddComponent<global::SpriteChar> ();
		return go;
	}

	static void Sprite (string path)
	{
		// The blank's name is the path's last segment, so "Sprite/life/game_life_00" gives
		// game_life_00. A path without a slash yields LastIndexOf -1, giving start 0 and the whole
		// path as the name.
		Host.AddResource (path, Build.Blank (path.Substring (path.LastIndexOf ('/') + 1)));
	}

	/// <summary>A sliced sheet: one path, its slices named sheet_0..sheet_last.</summary>
	static void Sheet (string path, int last)
	{
		string sheet = path.Substring (path.LastIndexOf ('/') + 1);
		for (int i = 0; i <= last; i++) {
			// Every slice is added under the same path, so one path receives last+1 entries. For
			// example, last 9 gives common_100neco_count_0 to _9.
			Host.AddResource (path, Build.Blank (sheet + "_" + i));
		}
	}

	static void AddSprites ()
	{
		Sheet ("Sprite/number/common_100neco_count", 9);
		Sheet ("Sprite/number/game_necoronome_score_count", 9);
		Sheet ("Sprite/number/game_common_score_count_big", 9);
		Sheet ("Sprite/number/game_combo_text", 9);
		// This sheet passes 10, so it gets eleven slices, _0 to _10.
		Sheet ("Sprite/number/common_paging_count_number", 10);

		for (int i = 0; i <= 3; i++) {
			Sprite ("Sprite/life/game_life_" + i.ToString ("00"));
		}
		for (int i = 1; i <= 10; i++) {
			Sprite ("Sprite/bgtitle/game_bgtitle_" + i.ToString ("00"));
			Sprite ("Sprite/collection_prof_bg/collection_common_prof_bg_" + i.ToString ("00"));
		}
		Sprite ("Sprite/comp/common_pp_comp");
		for (int rare = 1; rare <= 5; rare++) {
			Sprite ("Sprite/rare_level/collection_common_rare_level0" + rare);
		}
		Sprite ("Sprite/neco/getnotneko_ketuneko");
		for (int id = 1; id <= 32; id++) {
			Sprite ("Sprite/neco/common_neco_butt_" + id.ToString ("000") + "_01");
		}
		for (int i = 1; i <= 4; i++) {
			Sprite ("Sprite/CollectionPaging/collection_cassette_common_paging_0" + i);
		}
		for (int i = 2; i <= 10; i++) {
			// Map levels start at 2, giving map_lv_02 to map_lv_10, each with an _off and an _on
			// sprite.
			Sprite ("Sprite/Map/map_lv_" + i.ToString ("00") + "_off");
			Sprite ("Sprite/Map/map_lv_" + i.ToString ("00") + "_on");
		}
		for (int i = 1; i <= 9; i++) {
			Sprite ("Sprite/Story/map_story_illust_" + i.ToString ("00"));
		}
		// Illustrations 1 to 9 have no letter suffix. Chapter 10 has one lettered page, and
		// chapter 11 has four, a to d.
		Sprite ("Sprite/Story/map_story_illust_10_a");
		foreach (string page in new[] { "a", "b", "c", "d" }) {
			Sprite ("Sprite/Story/map_story_illust_11_" + page);
		}
	}

	/// <summary>The collection detail's controllers: blank, one a cat and an animation.</summary>
	static void AddControllers ()
	{
		// Each cat gets five controllers, 160 in total, named by the last path segment.
		const string root = "Animations/collection_pp_neco/";
		for (int id = 1; id <= 32; id++) {
			string n = id.ToString ("000");
			Controller (root + "butt/Controller/collection_pp_neco_butt_" + n);
			Controller (root + "front/Controller/collection_pp_neco_front_" + n);
			Controller (root + "100neco/Controller/collection_pp_neco_100neco_" + n);
			Controller (root + "runaway/Controller/collection_pp_neco_runawaysub_l_" + n);
			Controller (root + "runaway/Controller/collection_pp_neco_runawaysub_r_" + n);
		}
	}

	static void Controller (string path)
	{
		// Unlike the cat controllers, these are built from a name alone with no default clip.
		Host.AddResource (path, Build.Ctrl (path.Substring (path.LastIndexOf ('/') + 1)));
	}
}
