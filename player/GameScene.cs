// Player: scene 1, the game (teaser over the gauge, HUD, pause/continue/result panels, map, collection).
using UnityEngine;
using static Build;

/// <summary>
/// Builds the game scene's whole object tree, then hands each piece to GameManager's fields.
/// </summary>
public static class GameScene
{
	// The teaser turns about its own position (PivotY under the gauge's origin) between -45 and
	// +45 degrees; its trigger sits at its tip, Reach above the pivot. The zones lie on that arc.
	public const float PivotY = -1.5f, Reach = 2.5f;
	/// <summary>
	/// Zone is the side of each zone's square trigger, and Tip is the side of the teaser's trigger.
	/// </summary>
	public const float Zone = 0.4f, Tip = 0.2f;

	public static void Create ()
	{
		// Data first: their Start runs before the others'.
		GameObject userDataDb = Obj ("UserDataDb");
		// The component references from these two are kept for GameManager below. The other
		// databases are passed on as GameObjects.
		UserDataSqlite userData = userDataDb.AddComponent<UserDataSqlite> ();
		GameObject necoDataDb = Obj ("NecoDataDb");
		NecoDataSqlite necoData = necoDataDb.AddComponent<NecoDataSqlite> ();
		GameObject reviewDb = Obj ("ReviewDb");
		reviewDb.AddComponent<ReviewDataSqlite> ();
		GameObject storyDb = Obj ("StoryDb");
		storyDb.AddComponent<StoryDataSqlite> ();

		GameObject gmObj = Obj ("GameManager");
		GameManager gm = gmObj.AddComponent<GameManager> ();
		GameObject necoManagerObj = Obj ("NecoManager");
		NecoManager necoManager = necoManagerObj.AddComponent<NecoManager> ();
		necoManager.NecoData = necoDataDb;
		GameObject screenManager = Obj ("ScreenManager");
		screenManager.AddComponent<ScreenManager> ();
		Obj ("SnsManager").AddComponent<SnsManager> ();
		AdManager adManager = Obj ("AdManager").AddComponent<AdManager> ();
		GameObject sceneController = Obj ("GameSceneController");
		sceneController.AddComponent<GameSceneController> ();

		// Stage.
		GameObject background = Obj ("background");
		SR (background, "game_bg_01");
		BackGround bg = background.AddComponent<BackGround> ();
		GameObject bgTitle = Obj ("bgTitle", null, 0f, 3f);
		SR (bgTitle, "game_bgtitle_01");
		bg.bgTitle = bgTitle;
		// Sprites are set for levels 2 to 10 only, and the renderer starts with game_bg_01.
		bg.BackGroundlevel2 = Blank ("game_bg_02");
		bg.BackGroundlevel3 = Blank ("game_bg_03");
		bg.BackGroundlevel4 = Blank ("game_bg_04");
		bg.BackGroundlevel5 = Blank ("game_bg_05");
		bg.BackGroundlevel6 = Blank ("game_bg_06");
		bg.BackGroundlevel7 = Blank ("game_bg_07");
		bg.BackGroundlevel8 = Blank ("game_bg_08");
		bg.BackGroundlevel9 = Blank ("game_bg_09");
		bg.BackGroundlevel10 = Blank ("game_bg_10");
		SR (Obj ("Fevertime", null, 0f, 2.5f), "game_fevertime");

		// The gauge: the teaser and the three zone canvases.
		GameObject necoronome = Obj ("necoronome", null, 0f, -3f);
		necoronome.AddComponent<Necoronome> ().gameManager = gmObj;
		// The teaser's pivot is at local (0, -1.5), which puts it at world y -4.5, under the gauge
		// at y -3.
		GameObject necojarashi = Obj ("necojarashi", necoronome, 0f, PivotY);
		SR (necojarashi, "game_necojarashi_01");
		Necojarashi teaser = necojarashi.AddComponent<Necojarashi> ();
		teaser.gameManager = gmObj;
		teaser.necojarashi_01 = Blank ("game_necojarashi_01");
		teaser.necojarashi_02 = Blank ("game_necojarashi_02");
		// The trigger is offset Reach above the pivot, so turning the teaser swings it along the
		// arc that Arc describes. At 0 degrees it sits at gauge-local (0, 1.0).
		Box (necojarashi, Tip, Tip, true, 0f, Reach);
		// Canvas 01 holds set A and stays on, while 02 and 03 hold set B and start off.
		// GameManager's fields below take objects from 01 and 02 only.
		GameObject canvas01 = ZoneCanvas (necoronome, "necoronomeCanvas01", false, gmObj);
		GameObject canvas02 = ZoneCanvas (necoronome, "necoronomeCanvas02", true, gmObj);
		GameObject canvas03 = ZoneCanvas (necoronome, "necoronomeCanvas03", true, gmObj);
		Off (canvas02);
		Off (canvas03);

		GameObject fever = Obj ("necoronomeFever", null, 0f, -4f);
		// Alpha 0 makes the fever sign invisible at start, while the object itself stays active.
		SR (fever, "game_necoronome_fever").color = new Color (1f, 1f, 1f, 0f);
		NecoronomeFever feverScript = fever.AddComponent<NecoronomeFever> ();
		feverScript.gameManager = gmObj;
		GameObject feverOn = Obj ("feverOn", fever);
		SR (feverOn, "game_fever_on");
		GameObject feverOff = Obj ("feverOff", fever);
		SR (feverOff, "game_fever_off");
		feverScript.feverOn = feverOn;
		feverScript.feverOff = feverOff;
		GameObject countGuage = Obj ("countGuage", fever, 0f, -0.8f);
		SR (countGuage, "game_fever_gauge");
		// An x scale of 0 starts the fever gauge at zero width.
		countGuage.transform.localScale = new Vector3 (0f, 1f, 1f);

		GameObject lifeGauge = Obj ("lifeGauge", null, -2f, 4.4f);
		SR (lifeGauge, "game_life_03");
		lifeGauge.AddComponent<Life> ().gameManager = gmObj;

		GameObject feverHuman = Obj ("feverHuman", null, -1.71f, -4.74f);
		SR (feverHuman, "game_fever_human01_1");
		Anim (feverHuman, "game_fever_human");
		FeverHuman human = feverHuman.AddComponent<FeverHuman> ();
		human.gameManager = gmObj;
		human.feverHumanSprite01_1 = Blank ("game_fever_human01_1");
		human.feverHumanSprite01_2 = Blank ("game_fever_human01_2");
		human.feverHumanSprite02_1 = Blank ("game_fever_human02_1");
		human.feverHumanSprite02_2 = Blank ("game_fever_human02_2");
		human.feverHumanSprite03_1 = Blank ("game_fever_human03_1");
		human.feverHumanSprite03_2 = Blank ("game_fever_human03_2");

		GameObject feverHuman2 = Obj ("feverHuman2", null, 5f, -2.5f);
		SR (feverHuman2, "game_fever_human2");
		feverHuman2.AddComponent<FeverHuman2> ().gameManager = gmObj;
		GameObject count = Obj ("Count", feverHuman2, 0f, 0.8f);
		// The counter starts on game_count_5, and count0 to count5 below are handed to
		// NecoAppearCount.
		SR (count, "game_count_5");
		NecoAppearCount counter = count.AddComponent<NecoAppearCount> ();
		counter.count0 = Blank ("game_count_0");
		counter.count1 = Blank ("game_count_1");
		counter.count2 = Blank ("game_count_2");
		counter.count3 = Blank ("game_count_3");
		counter.count4 = Blank ("game_count_4");
		counter.count5 = Blank ("game_count_5");

		GameObject feverHuman3 = Obj ("feverHuman3", null, 5f, -1f);
		SR (feverHuman3, "game_fever_human3");
		feverHuman3.AddComponent<FeverHuman3> ().gameManager = gmObj;

		// The 100-cat logo: its clip runs the show, so it starts off.
		GameObject logo100neco = Obj ("logo100neco", null, 0f, 1f);
		SR (logo100neco, "game_100neco_logo");
		// The clip is four seconds long, with events at 0, 1.5, 2.5 and 3.5 seconds. The events
		// name their methods as plain strings, so these strings must stay in step with those
		// method names.
		AnimationClip show = Clip ("game_100neco_logo", 4f);
		Event (show, 0f, "Run100necoAnimationStart");
		Event (show, 1.5f, "Run100necoAnimationEnd");
		Event (show, 2.5f, "ScoreCountAnimation");
		Event (show, 3.5f, "End100neco");
		// Passing show makes it the controller's default clip, in place of Ctrl's blank one-second
		// clip.
		logo100neco.AddComponent<Animator> ().runtimeAnimatorController = Ctrl ("game_100neco_logo", show);
		logo100neco.AddComponent<Comp100neco> ();
		Off (logo100neco);

		// HUD: the pause button and the counters.
		GameObject hud = Obj ("HUD");
		// Pause has a box collider but no Button, so no onClick is wired here.
		GameObject pause = Obj ("Pause", hud, 2.2f, 4.4f);
		SR (pause, "game_pause");
		Box (pause, 0.8f, 0.8f);
		GameObject scoreImage = Obj ("ScoreImage", hud, 0.3f, 4.4f);
		GameScoreTotal scoreText = scoreImage.AddComponent<GameScoreTotal> ();
		scoreText.GameSpriteChar = Scenes.GameSpriteChar;
		GameObject necoCountImage = Obj ("NecoCountImage", hud, 0.3f, 3.6f);
		GameNecoCount necoCountText = necoCountImage.AddComponent<GameNecoCount> ();
		necoCountText.GameSpriteChar = Scenes.GameSpriteChar;
		GameObject neco100CountImage = Obj ("neco100CountImage", hud, -1.6f, 3.6f);
		neco100CountImage.AddComponent<neco100Count> ();
		GameObject icon100neco = Obj ("100necoIconObj", hud, -2.3f, 3.6f);
		SR (icon100neco, "game_100neco_icon");
		Anim (icon100neco, "game_100neco_icon");
		icon100neco.AddComponent<Icon100neco> ();
		GameObject combo = Obj ("combo", hud, 1.6f, 2.8f);
		SR (combo, "game_combo");
		GameObject comboCountImage = Obj ("comboCountImage", combo, -0.6f, 0f);
		ComboCount comboText = comboCountImage.AddComponent<ComboCount> ();
		comboText.GameSpriteChar = Scenes.GameSpriteChar;

		// A 5.6 × 0.6 box along the bottom edge, with no sprite or script.
		GameObject ad = Obj ("ad", null, 0f, -4.7f);
		Box (ad, 5.6f, 0.6f);

		GameObject howToPlay = Obj ("howToPlay");
		SR (howToPlay, "game_howtoplay");
		Btn (howToPlay, "HowToPlayClose", gm.HowToPlayClose, 0f, -3.5f);
		Off (howToPlay);

		// One popup, using its own OK handler, is shared by the pause panel, the result panel and
		// the map.
		GameObject pop = Blocks.NewNecoPop (null, necoDataDb);

		// Panels (off), opened by ScreenManager.
		GameObject pauseScreen = Panel ("PauseScreen");
		PauseScreen pauseScript = pauseScreen.AddComponent<PauseScreen> ();
		pauseScript.NewNecoPop = pop;
		GameObject pauseScore = Obj ("pauseScore", pauseScreen, 0f, 3f);
		pauseScore.AddComponent<PauseScore> ().UserDataDb = userDataDb;
		GameObject pauseScreenShot = Obj ("PauseScreenShot", pauseScreen, 0f, 0.5f);
		SR (pauseScreenShot);
		pauseScreenShot.AddComponent<PauseScreenShot> ();
		Btn (pauseScreen, "ResumeButton", gm.GamePause, 0f, -2f);
		Btn (pauseScreen, "QuitButton", pauseScript.quitButtonAciton, -1.5f, -3f);
		Btn (pauseScreen, "CollectionButton", gm.ShowCollection, 1.5f, -3f);
		Blocks.Share (pauseScreen, "Pause", pauseScript.ShereTwitterButtonAction, pauseScript.ShereFaceBookButtonAction,
			pauseScript.ShereLineButtonAction, pauseScript.ShereTestButtonAction);
		Off (pauseScreen);

		GameObject continueScreen = Panel ("ContinueScreen");
		ContinueScreen continueScript = continueScreen.AddComponent<ContinueScreen> ();
		// ContinueScreen gets the ScreenManager's GameObject, not the component.
		continueScript.screenManager = screenManager;
		GameObject nowScore = Obj ("now_score", continueScreen, 0f, 2f);
		nowScore.AddComponent<ContinueScore> ().UserDataDb = userDataDb;
		Btn (continueScreen, "AdButton", adManager.ShowUnityAds, 0f, -1f);
		Btn (continueScreen, "ResultButton", continueScript.GoToResult, 0f, -2.5f);
		Blocks.Share (continueScreen, "Continue", continueScript.ShereTwitterButtonAction, continueScript.ShereFaceBookButtonAction,
			continueScript.ShereLineButtonAction, continueScript.ShereTestButtonAction);
		Off (continueScreen);

		GameObject resultScreen = Panel ("ResultScreen");
		ResultScreen result = resultScreen.AddComponent<ResultScreen> ();
		Obj ("ResultScore", resultScreen, 0f, 4f).AddComponent<ResultScore> ().UserDataDb = userDataDb;
		Obj ("ResultBestScore", resultScreen, 0f, 3.4f).AddComponent<ResultBestScore> ().UserDataDb = userDataDb;
		GameObject hightScore = Obj ("hightScore", resultScreen, 1.8f, 3.4f);
		SR (hightScore, "result_high_score");
		// Both badges start off, and ResultScreen receives them below.
		Off (hightScore);
		GameObject newNeco = Obj ("newNeco", resultScreen, -1.8f, 3.4f);
		SR (newNeco, "result_new_neco");
		Off (newNeco);
		GameObject reviewPop = Obj ("ReviewPop", resultScreen);
		reviewPop.AddComponent<ReviewPop> ();
		Btn (reviewPop, "ReviewYes", result.ReviewYesButtonAction, -1.5f, -1f);
		Btn (reviewPop, "ReviewLater", result.ReviewLaterButtonAction, 0f, -1f);
		Btn (reviewPop, "ReviewNo", result.ReviewNoButtonAction, 1.5f, -1f);
		Off (reviewPop);
		Blocks.Share (resultScreen, "Result", result.ShereTwitterButtonAction, result.ShereFaceBookButtonAction,
			result.ShereLineButtonAction, result.ShereTestButtonAction);
		result.UserDataDb = userDataDb;
		result.NecoAppearDataDb = necoDataDb;
		result.hightScore = hightScore;
		result.newNeco = newNeco;
		result.NewNecoPop = pop;
		result.ReveiwDb = reviewDb;
		result.ReviewPop = reviewPop;
		continueScript.ResultScreen = resultScreen;

		// The map after the result (part of the result panel).
		GameObject mapScreen = Obj ("MapScreen", resultScreen);
		MapScreen map = mapScreen.AddComponent<MapScreen> ();
		// Each level's icon calls StoryShow with its own level, from 2 to 10.
		Blocks.MapRows (mapScreen, lv => map.StoryShow (lv));
		for (int i = 2; i <= 10; i++) {
			// These use the same rows as MapRows (y = -4 + 0.8i, so level 2 is at -2.4) in a
			// fourth column at x 2.3. Each level's _on marker starts off.
			GameObject mapLv = Obj ("MapLv" + i, mapScreen, 2.3f, -4f + i * 0.8f);
			GameObject on = Obj ("map_lv_" + i.ToString ("00") + "_on", mapLv);
			SR (on, "map_lv_" + i.ToString ("00") + "_on");
			Off (on);
		}
		GameObject lastMap = Obj ("LastMap", mapScreen, 0f, 4.4f);
		SR (lastMap, "map_lv_11");
		GameObject lastOn = Obj ("map_lv_11_on", lastMap);
		SR (lastOn, "map_lv_11_on");
		Off (lastOn);
		// LastMap and its _on marker start off, and LastMap is passed to MapScreen below.
		Off (lastMap);
		Btn (mapScreen, "RetryButton", gm.GameRestart, -1.2f, -3.6f);
		// The kept SceneManager is looked up by name only when the button is clicked. An object
		// named SceneManager must exist by then, or the call fails on a null reference.
		Btn (mapScreen, "TitleBackButton", () => KeptSceneManager ().GoToTitleScene (), 1.2f, -3.6f);
		// Closing the story calls MapScreen.StoryHide, and the block's arrow canvas and page label
		// also go to the map.
		Blocks.Story story = Blocks.StoryBlock (mapScreen, storyDb, necoDataDb, map.StoryHide);
		map.UserDataDb = userDataDb;
		map.NecoData = necoDataDb;
		map.storyScreen = story.screen;
		map.LastMap = lastMap;
		map.ButtonCanvas = story.buttonCanvas;
		map.PageNumber = story.pageNumber;
		map.NewNecoPop = pop;
		Off (resultScreen);

		// The collection inside the game.
		Blocks.Collection collection = Blocks.CollectionBlock (null, necoDataDb, gm);
		Off (collection.normal);
		Off (collection.rare);

		// GameManager's fields.
		gm.SceneController = sceneController;
		gm.background = background;
		gm.bgTitle = bgTitle;
		gm.nekojarashi = necojarashi;
		gm.necoronome = necoronome;
		gm.necoronomeFever = fever;
		gm.countGuage = countGuage;
		// These are looked up by child name, so the names must match those ZoneCanvas gives.
		// karikari_on02 and necoronome_now2 exist only in set-B canvases.
		gm.karikari = canvas01.transform.Find ("karikari_on").gameObject;
		gm.lifeminus = canvas01.transform.Find ("lifeminus_on").gameObject;
		gm.nige1 = canvas01.transform.Find ("5nige_on").gameObject;
		gm.nige2 = canvas01.transform.Find ("10nige_on").gameObject;
		gm.necoronomeNow = canvas01.transform.Find ("necoronome_now").gameObject;
		gm.karikari2 = canvas02.transform.Find ("karikari_on02").gameObject;
		gm.necoronomeNow02 = canvas02.transform.Find ("necoronome_now2").gameObject;
		gm.lifeGauge = lifeGauge;
		gm.feverHuman = feverHuman;
		gm.feverHuman2 = feverHuman2;
		gm.feverHuman3 = feverHuman3;
		gm.logo100neco = logo100neco;
		gm.combo = combo;
		gm.comboCountImage = comboCountImage;
		gm.ComboCountImageText = comboText;
		gm.neco100CountImage = neco100CountImage;
		gm.NecoCountImage = necoCountImage;
		gm.NecoCountImageText = necoCountText;
		gm.ScoreImageText = scoreText;
		gm.howToPlay = howToPlay;
		gm.screenManager = screenManager;
		gm.pauseScreen = pauseScreen;
		gm.pauseScreenShot = pauseScreenShot;
		gm.pauseScore = pauseScore;
		gm.continueScreen = continueScreen;
		gm.continueScore = nowScore;
		gm.resultScreen = resultScreen;
		gm.NecoManagerScript = necoManager;
		gm.UserDataDbSqlite = userData;
		gm.NecoAppearDataDb = necoDataDb;
		gm.NecoAppearDataDbSqlite = necoData;
		gm.CollectionScene = collection.normal;
		gm.RareCollectionScene = collection.rare;
		gm.karikariFood = Scenes.KarikariFood;
		gm.FeverBg = Scenes.FeverBg;
		// Fields necoPrefab1 to necoPrefab32 are set by name through reflection. Set throws
		// MissingMemberException if GameManager lacks one, and NecoPrefabs[0] is never read.
		for (int id = 1; id <= 32; id++) {
			Set (gm, "necoPrefab" + id, Scenes.NecoPrefabs [id]);
		}
	}

	/// <summary>A panel (off at load): an object with an Animator for ScreenManager.</summary>
	static GameObject Panel (string name)
	{
		// The controller takes the panel's name, and the caller turns each panel off after
		// building it.
		GameObject panel = Obj (name);
		Anim (panel, name);
		return panel;
	}

	/// <summary>Where the teaser's tip is at angle z (degrees), local to the gauge.</summary>
	public static Vector2 Arc (float z)
	{
		float rad = z * Mathf.Deg2Rad;
		// A positive angle moves the tip to the left. z = 0 gives (0, 1.0), z = 18 gives about
		// (-0.77, 0.88), and z = -36 gives about (1.47, 0.52).
		return new Vector2 (-Reach * Mathf.Sin (rad), PivotY + Reach * Mathf.Cos (rad));
	}

	/// <summary>
	/// A gauge canvas: karikari_on at 0 degrees, lifeminus_on at -18, 10nige_on at -36,
	/// 5nige_on at +18 and, in set B, karikari_on02 at +36; necoronome_now(2) below them.
	/// </summary>
	static GameObject ZoneCanvas (GameObject necoronome, string name, bool setB, GameObject gm)
	{
		GameObject canvas = Obj (name, necoronome);
		canvas.AddComponent<Canvas> ();
		ZoneObj (canvas, "karikari_on", "Karikari", 0f).AddComponent<Karikari> ().gameManager = gm;
		ZoneObj (canvas, "lifeminus_on", "lifeminus", -18f).AddComponent<LifeMinus> ().gameManager = gm;
		ZoneObj (canvas, "5nige_on", "5nige", 18f).AddComponent<RunAway> ().gameManager = gm;
		ZoneObj (canvas, "10nige_on", "10nige", -36f).AddComponent<RunAway> ().gameManager = gm;
		// The marker sits 0.6 under the tip at 0 degrees, at (0, 0.4).
		GameObject now = Obj ("necoronome_now", canvas, 0f, PivotY + Reach - 0.6f);
		SR (now, "game_necoronome_now");
		now.AddComponent<NecoronomeNow> ();
		if (setB) {
			ZoneObj (canvas, "karikari_on02", "karikari2", 36f).AddComponent<Karikari02> ().gameManager = gm;
			// Set B's second marker sits under the +36 zone, at x = -2.5 × sin 36° ≈ -1.47 and y =
			// 0.1.
			GameObject now2 = Obj ("necoronome_now2", canvas, Arc (36f).x, PivotY + Reach - 0.9f);
			SR (now2, "game_necoronome_now2");
			now2.AddComponent<NecoronomeNow02> ();
		}
		return canvas;
	}

	static GameObject ZoneObj (GameObject canvas, string name, string tag, float z)
	{
		Vector2 at = Arc (z);
		GameObject zone = Obj (name, canvas, at.x, at.y);
		// Unity accepts only tags defined in the project's tag list. The zones use Karikari,
		// lifeminus, 5nige, 10nige and karikari2.
		zone.tag = tag;
		// The sprite name is game_ plus the object name, such as game_karikari_on.
		SR (zone, "game_" + name);
		// A trigger of side Zone (0.4), centred on the zone's point of the arc.
		Box (zone, Zone, Zone, true);
		return zone;
	}
}
