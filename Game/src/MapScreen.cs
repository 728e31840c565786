/*
 * Shows the map after a game, using the now score, best score, shown chapter level (map_lv) and
 * completion flag read from the user database. Levels reached by this score get coloured lines,
 * titles, clickable icons and stamps, while levels reached only by the best score get clickable
 * icons alone. When this score's level passes map_lv, Start schedules the parameterless StoryShow,
 * and each StoryHide opens the next chapter until mapLv catches up with nowLv, with StoryShow(int)
 * saving each new level. The completion flag is stored as 2 or 3 along the way, and closing the
 * completion popup moves to the story scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Result map after a game: highlights levels reached by this score, auto-plays story chapters for
/// newly reached levels, and handles the completion popup.
/// </summary>
public class MapScreen : MonoBehaviour
{

	public GameObject UserDataDb;
	public GameObject NecoData;
	private DataTable scoreData;
	public GameObject storyScreen;
	/// <summary>
	/// Highest chapter already shown; compared with nowLv to decide whether more chapters remain.
	/// </summary>
	private int mapLv;
	private int nowLv;
	/// <summary>
	/// True while chapters play in sequence from Start; StoryHide chains only while it is set.
	/// </summary>
	public bool autoFlg;
	/// <summary>
	/// Set when the collection is found complete; StoryHide shows the completion popup after the
	/// last chained chapter, then clears it.
	/// </summary>
	public bool endingFlg;

	public GameObject LastMap;
	public GameObject ButtonCanvas;
	public GameObject PageNumber;

	public GameObject NewNecoPop;
	

	// Use this for initialization
	void Start ()
	{

		scoreData = UserDataDb.gameObject.GetComponent<UserDataSqlite> ().GetScore ();
		int getScore = (int)scoreData [0] ["now_score"];
		int bestScore = (int)scoreData [0] ["best_score"];
		// map_lv is the highest chapter already shown; chapters between it and nowLv play one
		// after another.
		mapLv = (int)scoreData [0] ["map_lv"];
		int compFlg = (int)scoreData [0] ["comp_flg"];

		//カウントコンプフラグがなかったら
		if(compFlg == 0){
			// An empty checkComp result counts as completion; the value 1 exists only in this
			// local and is saved later as 2 or 3.
			DataTable necoCompResult = NecoData.GetComponent<NecoDataSqlite>().checkComp();
			if(necoCompResult.Rows.Count == 0){
				compFlg=1;
			}
		}

		nowLv = getLv (getScore);

		for(int i=2; i<=nowLv; i++){
			GameObject mapObj = GameObject.Find("Line_"+i);
			mapObj.GetComponent<SpriteRenderer>().color = new Color(255f, 228f, 0f, 1);

			GameObject mapTitleObj = GameObject.Find("LvTitle_"+i);
			mapTitleObj.GetComponent<SpriteRenderer>().color = new Color(255f, 228f, 0f, 1);

			GameObject mapIconObj = GameObject.Find("IconLv_"+i);
			mapIconObj.GetComponent<Image>().sprite  = Resources.Load<Sprite> ("Sprite/Map/map_lv_"+i.ToString("00")+"_off");
			mapIconObj.GetComponent<Button> ().enabled = true;

			GameObject mapTkkObj = GameObject.Find("MapLv"+i);
			// Each reached level needs a MapLv<n> object with a map_lv_<nn>_on child, e.g.
			// MapLv3/map_lv_03_on, or .gameObject throws.
			GameObject mapTkkLvObj = mapTkkObj.transform.Find("map_lv_"+i.ToString("00")+"_on").gameObject;
			mapTkkLvObj.SetActive(true);
		}

		if (compFlg == 1) {
			endingFlg = true;
		}
		//２、	最後にクリアしたステージからベストスコアレベルまで青色設定する

		int bestMapLv = getLv (bestScore);
		
		// Levels reached by the best score but not by this run become buttons without the stamp.
		for(int i=nowLv+1; i<=bestMapLv; i++){
			GameObject mapIconObj = GameObject.Find("IconLv_"+i);
			mapIconObj.GetComponent<Image>().sprite  = Resources.Load<Sprite> ("Sprite/Map/map_lv_"+i.ToString("00")+"_off");
			
			mapIconObj.GetComponent<Button> ().enabled = true;
		}

		// Includes the in-memory flag 1, so a completion found in this run already shows the final
		// stamp at level 10.
		if(nowLv == 10 && compFlg != 0){
			GameObject mapTkkLastObj = LastMap.transform.Find("map_lv_11_on").gameObject;
			mapTkkLastObj.SetActive(true);
			LastMap.SetActive(true);
		}


		//３、	今Aクリアした場合だけレベルアップ画面が二重になるから演出がある場合演出から移動するしない

		if(mapLv < nowLv){
			if(endingFlg){
				GameObject mapTkkLastObj = LastMap.transform.Find("map_lv_11_on").gameObject;
				mapTkkLastObj.SetActive(true);
				// Stored as 2 before the chapters play; the popup itself comes later from
				// StoryHide through endingFlg.
				UserDataDb.gameObject.GetComponent<UserDataSqlite>().setCompFlg(2);
			}

			autoFlg=true;
			// e.g. nowLv 4 waits 1.0 s, 0.2 s more for each further level.
			float delay = 0.2f*nowLv+0.2f;
			Invoke("StoryShow",delay);
		}else 	if(nowLv == 10 && compFlg == 2){
						GameObject mapTkkLastObj = LastMap.transform.Find("map_lv_11_on").gameObject;
						mapTkkLastObj.SetActive(true);
						LastMap.SetActive(true);
				}else{
						// Reached when no chapter plays, so a completion without a level-up shows
						// the popup at once.
						if(compFlg == 1){
								ShowCompPop();
								UserDataDb.gameObject.GetComponent<UserDataSqlite>().setCompFlg(3);
						}
				}
	}
	
	// Update is called once per frame
	void Update ()
	{

	}


	private void StoryShow(){
		// Increments the field before the call, so the chapter played is always the next unseen
		// one.
		StoryShow (mapLv += 1);
	}

	/// <summary>
	/// e.g. score 2500 tests 2501, which passes 2200 but not 3200, giving level 6.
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

		GameObject retryBtn = GameObject.Find("RetryButton");
		GameObject titleBackBtn = GameObject.Find("TitleBackButton");
		retryBtn.GetComponent<Button>().enabled = false;
		titleBackBtn.GetComponent<Button>().enabled = false;

		// Saves the new level and reloads it from the database so the field matches what was
		// stored.
		if(mapLv <= lv){
			UserDataDb.gameObject.GetComponent<UserDataSqlite>().setMapLv(lv);
			scoreData = UserDataDb.gameObject.GetComponent<UserDataSqlite> ().GetScore ();
			mapLv = (int)scoreData [0] ["map_lv"];
		}
		
		storyScreen.SetActive (true);
		storyScreen.GetComponent<StoryScreen>().setStory(lv);
		iTween.FadeTo (storyScreen, iTween.Hash ("alpha", 1, "time", 0f));

	}
	
	public void StoryHide ()
	{
		SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
		GameObject retryBtn = GameObject.Find("RetryButton");
		GameObject titleBackBtn = GameObject.Find("TitleBackButton");
		retryBtn.GetComponent<Button>().enabled = true;
		titleBackBtn.GetComponent<Button>().enabled = true;

		GameObject descriptionAll = GameObject.Find("DescriptionAll");
		descriptionAll.GetComponent<ScrollStory>().reset();
		
		ButtonCanvas.SetActive(false);
		PageNumber.SetActive(false);

		storyScreen.SetActive (false);

		// Keeps playing chapters until mapLv reaches nowLv, then shows the completion popup once
		// if it was earned.
		if(mapLv < nowLv && autoFlg){
			StoryShow (mapLv += 1);
		}else{
			// The completion popup is skipped once mapLv has reached 11.
			if(endingFlg && mapLv != 11){
				ShowCompPop();
				UserDataDb.gameObject.GetComponent<UserDataSqlite>().setCompFlg(3);

				endingFlg = false;
			}else{
				// Ends the sequence, so stories opened later by hand do not chain.
				autoFlg = false;
			}
		}

	}

	#region ネココンプ
	public void ShowCompPop(){
		SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);

		GameObject canvasObj = NewNecoPop.transform.FindChild("Canvas").gameObject;
		GameObject popImageObj = canvasObj.transform.FindChild("PopImage").gameObject;
		GameObject newNecoNameObj = canvasObj.transform.FindChild("NecoNameText").gameObject;
		GameObject newNecoOkButtonObj = canvasObj.transform.FindChild("OkButton").gameObject;
		
		Button newNecoOkButton = newNecoOkButtonObj.GetComponent<Button> ();
		// The OK button closes the popup through HideCompPop.
		newNecoOkButton.onClick.AddListener (() => {
			HideCompPop ();
		});
		
		newNecoNameObj.SetActive(false);
		popImageObj.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Sprite/comp/common_pp_comp");
		
		NewNecoPop.SetActive (true);
		
	}
	
	public void HideCompPop(){
		SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
		NewNecoPop.SetActive (false);
		iTween.FadeTo(NewNecoPop, iTween.Hash("alpha", 0, "time", 0.5f));
		
		GameObject sceneObj = GameObject.Find("SceneManager");
		// Uses the SceneManager component on the scene object of that name.
		sceneObj.GetComponent<SceneManager> ().GoToStoryScene();
		
		UserDataDb.gameObject.GetComponent<UserDataSqlite>().setCompFlg(3);
	}
	#endregion

	public void stampSound(){
		SoundManager.Instance.PlaySE(15);
	}

}
