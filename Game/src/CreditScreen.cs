/*
 * Runs the credit scene's hidden button, which can unlock neco 26, and the completion popup that
 * may follow it. The OK handler asks NecoDataSqlite.checkComp for rows. When none come back, it
 * reuses the same NewNecoPop as a completion popup whose OK writes comp flag 3 and moves to the
 * story scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CreditScreen : MonoBehaviour {

	public GameObject NewNecoPop;
	public GameObject NecoDataDb;
	public GameObject UserDataDb;
	
	void Start () {
		if (GoogleAnalyticsV3.instance) {
			GoogleAnalyticsV3.instance.LogScreen ("CreditScene");
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void HiddenButtonAction () {
		if(NecoDataDb.GetComponent<NecoDataSqlite>().updateNecoAppear(26)){
			NewNecoPop.SetActive (true);
			NewNecoPop.GetComponent<NewNecoGetPop>().setNecoName(26);
			iTween.FadeTo (NewNecoPop, iTween.Hash("alpha", 1, "time", 0f));
		}else{
			// When neco 26 is not newly unlocked, a random sound index from 0 to 5 plays, because
			// Random.Range with ints excludes the upper bound.
			int getSeNo = UnityEngine.Random.Range(0, 6);
			SoundManager.Instance.PlaySE(getSeNo);
		}
	}

	public void NewNecoOkButtonAction () {
		NewNecoPop.SetActive (false);
		iTween.FadeTo(NewNecoPop, iTween.Hash("alpha", 0, "time", 0f));

		DataTable necoCompResult = NecoDataDb.GetComponent<NecoDataSqlite>().checkComp();
		// An empty result from checkComp is treated as a completed collection.
		if(necoCompResult.Rows.Count == 0){
			Invoke ("ShowCompPop", 0.5f);
		}
	}

	public void ShowCompPop(){
		GameObject canvasObj = NewNecoPop.transform.FindChild("Canvas").gameObject;
		GameObject popImageObj = canvasObj.transform.FindChild("PopImage").gameObject;
		GameObject newNecoNameObj = canvasObj.transform.FindChild("NecoNameText").gameObject;
		GameObject newNecoOkButtonObj = canvasObj.transform.FindChild("OkButton").gameObject;

		Button newNecoOkButton = newNecoOkButtonObj.GetComponent<Button> ();
		newNecoOkButton.onClick.AddListener (() => {
			HideCompPop ();
		});

		newNecoNameObj.SetActive(false);
		// The new-neco popup is repurposed by hiding its name text and swapping in the completion
		// image.
		popImageObj.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Sprite/comp/common_pp_comp");
		
		NewNecoPop.SetActive (true);
		
	}

	public void HideCompPop(){
		NewNecoPop.SetActive (false);
		iTween.FadeTo(NewNecoPop, iTween.Hash("alpha", 0, "time", 0.5f));

		GameObject sceneObj = GameObject.Find("SceneManager");
		sceneObj.GetComponent<SceneManager> ().GoToStoryScene();

		// The map screen's Start reads flag 3, lowers it to 2 and plays story 11.
		UserDataDb.gameObject.GetComponent<UserDataSqlite>().setCompFlg(3);
	}

}
