// Player: scene 2, the options (volume sliders, how to play, links to the title and the credits).
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The user data object created here is handed to both the controller and the screen at the end, so
/// the two share one instance.
/// </summary>
public static class OptionScene
{
	public static void Create ()
	{
		GameObject userDataDb = Obj ("UserDataDb");
		userDataDb.AddComponent<UserDataSqlite> ();

		OptionSceneController controller = Obj ("OptionSceneController").AddComponent<OptionSceneController> ();
		OptionScreen screen = Obj ("OptionScreen").AddComponent<OptionScreen> ();

		// The sliders drive the kept SoundManager.
		Slider bgm = Obj ("BGM_slider", null, 0f, 3f).AddComponent<Slider> ();
		// SoundManager.Instance is looked up each time the value changes, not when the scene is
		// built, so the slider reaches whichever instance is current at that moment.
		bgm.onValueChanged.AddListener (v => SoundManager.Instance.ChangeBGMVolume (v));
		Slider se = Obj ("SE_slider", null, 0f, 2.2f).AddComponent<Slider> ();
		se.onValueChanged.AddListener (v => SoundManager.Instance.ChangeSEVolume (v));

		Target (null, "back_button", -2.2f, 4.4f);
		// Only the how-to-play target gets a click handler here; the back, apps and credit targets
		// are created without one in this method.
		GameObject howToPlayButton = Target (null, "How-To-Play_button", 0f, 1f);
		Click (howToPlayButton, screen.ShowHowToPlay);
		Target (null, "apps_button", 0f, -0.5f);
		Target (null, "Credit_button", 0f, -2f);

		GameObject howToPlay = Obj ("HowToPlay");
		GameObject pageNumber = Obj ("HowToPlayPageNumber", howToPlay, 0f, -4f);
		pageNumber.AddComponent<PageFont> ();
		GameObject all = Obj ("HowToPlayAll", howToPlay);
		ScrollHowToPlay scroll = all.AddComponent<ScrollHowToPlay> ();
		scroll.PageNumber = pageNumber;
		scroll.maxPage = 5;
		for (int page = 1; page <= 5; page++) {
			// Pages sit side by side 6.4 apart. Page 1 is at x 0, page 3 at x 12.8 and page 5 at x
			// 25.6, with sprites option_howtoplay_01 to _05. The loop bound has to stay in step
			// with maxPage.
			SR (Obj ("HowToPlayPage" + page, all, (page - 1) * 6.4f, 0.5f), "option_howtoplay_0" + page);
		}
		Btn (howToPlay, "HowToPlayLeft", scroll.moveLeft, -2.4f, 0f);
		Btn (howToPlay, "HowToPlayRight", scroll.moveRight, 2.4f, 0f);
		Btn (howToPlay, "HowToPlayClose", screen.HideHowToPlay, 2.3f, 4.3f);
		// The panel is passed to Off only after all its children and buttons exist. The screen
		// reaches it later through howtoplayScreen.
		Off (howToPlay);

		controller.UseDataDb = userDataDb;
		Set (controller, "BGM_slider", bgm);
		Set (controller, "SE_slider", se);
		screen.howtoplayScreen = howToPlay;
		screen.UserData = userDataDb;
		Set (screen, "BGM_slider", bgm);
		Set (screen, "SE_slider", se);
	}
}
