/*
 * Draws the story map, unlocking levels from the saved best score and opening each unlocked
 * level's story. Start reads the first row of UserDataSqlite.GetScore and turns best_score into a
 * map level with getLv. It then lights levels 2 up to that level, leaving level 1 as placed in the
 * scene. StoryShow and StoryHide open and close the story popup, and the back button is disabled
 * while it is open.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MapCollectionScreen : MonoBehaviour
{

	public GameObject UserDataDb;
	private DataTable scoreData;
	public GameObject storyScreen;
	public GameObject ButtonCanvas;
	public GameObject PageNumber;

	public GameObject lastMap;
	

	// Use this for initialization
	void Start ()
	{
		if (GoogleAnalyticsV3.instance) {
			GoogleAnalyticsV3.instance.LogScreen ("StoryScene");
		}

		scoreData = UserDataDb.gameObject.GetComponent<UserDataSqlite> ().GetScore ();
		int getScore = (int)scoreData [0] ["best_score"];
		int compFlg = (int)scoreData [0] ["comp_flg"];

		int bestMapLv = getLv (getScore);

		// Only levels 2 and above are touched, so a best level of 1 skips the loop entirely.
		for (int i = 2; i <= bestMapLv; i++) {
			GameObject mapObj = GameObject.Find ("Line_" + i);
			mapObj.GetComponent<SpriteRenderer> ().color = new Color (255f, 228f, 0f, 1);

			GameObject mapTitleObj = GameObject.Find ("LvTitle_" + i);
			mapTitleObj.GetComponent<SpriteRenderer> ().color = new Color (255f, 228f, 0f, 1);

			GameObject mapIconObj = GameObject.Find ("IconLv_" + i);
			// Icon sprites use the level padded to two digits, so level 4 loads map_lv_04_on. The
			// icon's button becomes clickable as well.
			mapIconObj.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Sprite/Map/map_lv_" + i.ToString ("00") + "_on");
			mapIconObj.GetComponent<Button> ().enabled = true;
		}

		// Any nonzero comp_flg reveals the last map. The credit screen sets flag 3, and it is
		// stepped down to 2 before story 11 plays, so that story opens by itself only once.
		if (compFlg != 0) {
			lastMap.SetActive (true);

			if (compFlg == 3) {
				UserDataDb.gameObject.GetComponent<UserDataSqlite> ().setCompFlg (2);
				StoryShow (11);
			}
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Returns the highest level whose threshold score+1 reaches, from 1 to 10. A score of 98 gives
	/// 1, 99 gives 2, and 1199 gives 5.
	/// </summary>
	private int getLv(int score){
		int mapLv=1;
		if(score+1>=100){
			mapLv = 2;
		}
		if(score+1>=300){
			mapLv = 3;
		}
		if(score+1>=700){
			mapLv = 4;
		}
		if(score+1>=1200){
			mapLv = 5;
		}
		if(score+1>=2200){
			mapLv = 6;
		}
		if(score+1>=3200){
			mapLv = 7;
		}
		if(score+1>=4200){
			mapLv = 8;
		}
		if(score+1>=5200){
			mapLv = 9;
		}
		if(score+1>=6200){
			mapLv = 10;
		}
		return mapLv;
	}
		
	public void StoryShow (int lv){
		
		
		SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
		
		GameObject backBtn = GameObject.Find("BackButton");
		// The back button stays disabled while a story is open and is re-enabled in StoryHide.
		backBtn.GetComponent<Button>().enabled = false;
		
		storyScreen.SetActive (true);
		storyScreen.GetComponent<StoryScreen>().setStory(lv);
		iTween.FadeTo (storyScreen, iTween.Hash ("alpha", 1, "time", 0f));
	}
	
	public void StoryHide ()
	{
		SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
		GameObject backBtn = GameObject.Find("BackButton");
		backBtn.GetComponent<Button>().enabled = true;
		
		GameObject descriptionAll = GameObject.Find("DescriptionAll");
		// The story scroll is reset, and the button canvas and page number are hidden, before the
		// popup closes.
		descriptionAll.GetComponent<ScrollStory>().reset();
		
		ButtonCanvas.SetActive(false);
		PageNumber.SetActive(false);
		
		storyScreen.SetActive (false);
		storyScreen.SetActive (false);
		iTween.FadeTo (storyScreen, iTween.Hash ("alpha", 0, "time", 0.5f));
	}
}
