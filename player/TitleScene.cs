// Player: scene 0, the title (and the objects kept across loads: SceneManager, SoundManager, analytics).
using UnityEngine;
using static Build;

public static class TitleScene
{
	public static void Create ()
	{
		// Data first: their Start runs before the others'.
		GameObject userDataDb = Obj ("UserDataDb");
		userDataDb.AddComponent<UserDataSqlite> ();
		GameObject necoDataDb = Obj ("NecoDataDb");
		necoDataDb.AddComponent<NecoDataSqlite> ();
		// Sounds receives the user data object and stores it in the sound volume's userData.
		Sounds (userDataDb);

		Obj ("SceneManager").AddComponent<global::SceneManager> ();
		Obj ("GoogleAnalyticsV3").AddComponent<GoogleAnalyticsV3> ();

		GameObject necoManager = Obj ("NecoManager");
		// NecoManager gets the cat data object built above, the same one NewNecoPop is built from.
		necoManager.AddComponent<NecoManager> ().NecoData = necoDataDb;
		GameObject adManagerObj = Obj ("AdManager");
		AdManager adManager = adManagerObj.AddComponent<AdManager> ();

		Obj ("AppStart").AddComponent<AppStart> ();
		TitleSceneController controller = Obj ("TitleSceneController").AddComponent<TitleSceneController> ();
		Obj ("NotificationManager").AddComponent<NotificationManager> ();

		GameObject pop = Blocks.NewNecoPop (null, necoDataDb);
		// The pop from NewNecoPop is handed to TitleScreen.
		Obj ("TitleScreen").AddComponent<TitleScreen> ().NewNecoPop = pop;
		Obj ("TitleScore", null, 0f, 2f).AddComponent<TitleScoreFont> ().UserDataDb = userDataDb;

		GameObject adNeco04 = Obj ("adNeco04", null, -1.8f, -3f);
		SR (adNeco04, "title_ad_neco04");
		// Both ad cats share the same AdManager click action.
		Click (adNeco04, adManager.AdNecoClickAction);
		GameObject adNecoMant = Obj ("adNecoMant", null, 1.8f, -3f);
		SR (adNecoMant, "title_ad_neco_mant");
		Click (adNecoMant, adManager.AdNecoClickAction);

		// Each button calls a method on the one TitleSceneController created above.
		Btn (null, "StartButton", controller.GoToGameScene, 0f, 0f);
		Btn (null, "CollectionButton", controller.GoToCollectionScene, 0f, -1f);
		Btn (null, "OptionButton", controller.GoToOptionScene, -1.5f, -2f);
		Btn (null, "StoryButton", controller.GoToStoryScene, 1.5f, -2f);
	}

	/// <summary>SoundManager, tag SoundManager: BGM 0 main, 1 fever; SE 0-17; no voices.</summary>
	static void Sounds (GameObject userDataDb)
	{
		GameObject go = Obj ("SoundManager");
		go.tag = "SoundManager";
		SoundManager sound = go.AddComponent<SoundManager> ();
		// There are at least two BGM slots, 0 and 1, extended to cover BGM_TITLE. For example, if
		// BGM_TITLE were 3, the four clips would be bgm_main, bgm_fever, bgm_main_2 and
		// bgm_main_3.
		int bgmCount = Mathf.Max (2, SoundDefine.BGM_LABEL.BGM_TITLE + 1);
		sound.BGM = new AudioClip[bgmCount];
		for (int i = 0; i < bgmCount; i++) {
			sound.BGM [i] = Sound (i == 1 ? "bgm_fever" : "bgm_main" + (i == 0 ? "" : "_" + i));
		}
		// The array length drives the loop, so the names run se_00 to se_17.
		sound.SE = new AudioClip[18];
		for (int i = 0; i < sound.SE.Length; i++) {
			sound.SE [i] = Sound ("se_" + i.ToString ("00"));
		}
		// Voice is set to an empty array rather than left unset.
		sound.Voice = new AudioClip[0];
		sound.volume.userData = userDataDb;
	}
}
