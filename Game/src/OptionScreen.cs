/*
 * Shows the option scene. Start loads the saved volumes into the sliders, and two handlers open
 * and close the how-to-play panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OptionScreen : MonoBehaviour
{

	public GameObject howtoplayScreen;

	void Start ()
	{
		if (GoogleAnalyticsV3.instance) {
			GoogleAnalyticsV3.instance.LogScreen ("OptionScene");
		}

		DataTable stateResult = UserData.GetComponent<UserDataSqlite> ().GetState ();
		int bgm_val = (int)stateResult [0] ["bgm_val"];
		// Volumes are stored as integers in tenths, so a saved 7 puts the slider at 0.7.
		BGM_slider.value = bgm_val / 10f;

		int se_val = (int)stateResult [0] ["se_val"];
		SE_slider.value = se_val / 10f;
		// The SoundManager flag is cleared after both slider values are set from storage.
		SoundManager._isChangeSEVolume = false;
	}

	// Update is called once per frame
	void Update ()
	{
		
	}

	[SerializeField]
	private Slider BGM_slider;

	[SerializeField]
	private Slider SE_slider;

	public GameObject UserData;
	
	public void ShowHowToPlay ()
	{
		SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
		howtoplayScreen.SetActive (true);
		iTween.FadeTo (howtoplayScreen, iTween.Hash ("alpha", 1, "time", 0f));
	}
	
	public void HideHowToPlay ()
	{
		SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
		howtoplayScreen.SetActive (false);
		iTween.FadeTo (howtoplayScreen, iTween.Hash ("alpha", 0, "time", 0.5f));
	}




}
