/*
 * Runs the post-game result screen. Start reads the current, best and total score from the first
 * score row. It records a new best, unlocks cats by cumulative score tiers, and queues each newly
 * unlocked id in myArrayList. It then decides whether to offer the review popup and passes the
 * current score to setTotalScore. The queue is drained one entry at a time: showNewNecoCheck shows
 * the popup for the head, and the registered OK callback removes the head and schedules the next.
 * Share buttons hand the cached scores to SnsManager, and a successful share can add another id to
 * the same queue. The review buttons record a choice together with the cumulative score.
 */
using UnityEngine;
using System.Collections;

public class ResultScreen : MonoBehaviour {

	public GameObject UserDataDb;
	public GameObject NecoAppearDataDb;
	/// <summary>
	/// Copied from the first score row in Start and reused by the share and review handlers.
	/// </summary>
	private int nowNeco;
	private int bestNeco;
	private int totalNeco;
	public GameObject hightScore;
	public GameObject newNeco;
	public GameObject NewNecoPop;
	public GameObject ReveiwDb = null;
	public GameObject ReviewPop = null;
	/// <summary>
	/// Queue of neco ids awaiting the new-cat popup; index 0 is the one currently shown.
	/// </summary>
	public ArrayList myArrayList = new ArrayList();
	// Use this for initialization
	private void Start () {
		// The OK callback is registered first, so it is in place before any popup can be scheduled
		// below.
		NewNecoPop.GetComponent<NewNecoGetPop> ().SetOkButtonActionCallback (new NewNecoGetPop.OkButtonActionCallback(NewNecoOkButtonAction));
		
		GameObject gm = GameObject.Find("GameManager");
		bool newNecoGetFlg = gm.GetComponent<GameManager> ().getNewNecoGetFlg();
		
		DataTable scoreData = UserDataDb.gameObject.GetComponent<UserDataSqlite> ().GetScore ();
		nowNeco = (int)scoreData [0] ["now_score"];
		bestNeco = (int)scoreData [0] ["best_score"];
		totalNeco = (int)scoreData [0] ["total_score"];
		
		// Strictly greater, so tying the best score shows no high-score badge.
		if(nowNeco > bestNeco){
			hightScore.SetActive(true);
			UserDataDb.gameObject.GetComponent<UserDataSqlite> ().setBestScore(nowNeco);
		}
		
		
		// Tier unlocks only run while the stored total, before this round's score is passed on at
		// the end of Start, is under 100000. Each higher tier retries every lower tier's ids plus
		// one more, so a jump past several thresholds still unlocks them all. An id is queued only
		// when updateNecoAppear returns true. Example: total 4000 plus now 1200 is 5200, so the
		// 5000 branch tries ids 5, 6 and 7.
		if(totalNeco < 100000){
			if(nowNeco + totalNeco >= 100000){
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(5)){
					myArrayList.Add(5);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(6)){
					myArrayList.Add(6);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(7)){
					myArrayList.Add(7);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(15)){
					myArrayList.Add(15);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(17)){
					myArrayList.Add(17);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(25)){
					myArrayList.Add(25);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(27)){
					myArrayList.Add(27);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(28)){
					myArrayList.Add(28);
				}
			}else if(nowNeco + totalNeco >= 70000){
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(5)){
					myArrayList.Add(5);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(6)){
					myArrayList.Add(6);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(7)){
					myArrayList.Add(7);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(15)){
					myArrayList.Add(15);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(17)){
					myArrayList.Add(17);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(25)){
					myArrayList.Add(25);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(27)){
					myArrayList.Add(27);
				}
			}else if(nowNeco + totalNeco >= 50000){
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(5)){
					myArrayList.Add(5);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(6)){
					myArrayList.Add(6);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(7)){
					myArrayList.Add(7);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(15)){
					myArrayList.Add(15);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(17)){
					myArrayList.Add(17);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(25)){
					myArrayList.Add(25);
				}
				
			}else if(nowNeco + totalNeco >= 20000){
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(5)){
					myArrayList.Add(5);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(6)){
					myArrayList.Add(6);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(7)){
					myArrayList.Add(7);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(15)){
					myArrayList.Add(15);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(17)){
					myArrayList.Add(17);
				}
				
			}else if(nowNeco + totalNeco >= 10000){
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(5)){
					myArrayList.Add(5);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(6)){
					myArrayList.Add(6);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(7)){
					myArrayList.Add(7);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(15)){
					myArrayList.Add(15);
				}
				
			}else if(nowNeco + totalNeco >= 5000){
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(5)){
					myArrayList.Add(5);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(6)){
					myArrayList.Add(6);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(7)){
					myArrayList.Add(7);
				}
			}else if(nowNeco + totalNeco >= 2500){
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(5)){
					myArrayList.Add(5);
				}
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(6)){
					myArrayList.Add(6);
				}
			}else if(nowNeco + totalNeco >= 777){
				if(NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear(5)){
					myArrayList.Add(5);
				}
			}
			
			// With queued ids, the stamp sound plays at 0.3s and the first popup opens at 1.0s.
			// Otherwise, if GameManager's flag is set, only the badge and the sound are shown,
			// with no popup.
			if(myArrayList.Count > 0){
				newNeco.SetActive(true);
				Invoke("stampSound" , 0.3f);
				Invoke("showNewNecoCheck", 1.0f);
			}else if(newNecoGetFlg){
				Invoke("stampSound" , 0.3f);
				newNeco.SetActive(true);
			}
		}else if(newNecoGetFlg){
			newNeco.SetActive(true);
		}
		
		DataTable reviewData = ReveiwDb.gameObject.GetComponent<ReviewDataSqlite> ().getReviewData ();
		int reviewVal = (int) reviewData [0] ["reviewVal"];
		int reviewScore = (int) reviewData [0] ["reviewScore"];
		// The review popup is offered while reviewVal is below 2 and the cumulative score has
		// grown by at least 1500 since the stored reviewScore. Example: reviewScore 3000, total
		// 4000 and now 600 give 1600, so the popup opens at 0.3s.
		if ((int)reviewData [0] ["reviewVal"] < 2 && (nowNeco + totalNeco) - (int)reviewData [0] ["reviewScore"] >= 1500) {
			Invoke("showReviewPop", 0.3f);
		}
		// This comes last, so every check above sees the total from before this round.
		UserDataDb.gameObject.GetComponent<UserDataSqlite> ().setTotalScore(nowNeco);
		
	}
	private void showReviewPop(){
		this.ReviewPop.SetActive (true);
	}
	
	public void stampSound(){
		SoundManager.Instance.PlaySE (15);
	}
	
	/// <summary>
	/// Reads the head of the queue, so it must only run while myArrayList is non-empty; every
	/// scheduling path shown checks or adds an entry first. updateNecoAppear is called again for
	/// the shown id before its name is set.
	/// </summary>
	public void showNewNecoCheck(){
		NewNecoPop.SetActive (true);
		NecoAppearDataDb.GetComponent<NecoDataSqlite> ().updateNecoAppear((int)myArrayList[0]);
		NewNecoPop.GetComponent<NewNecoGetPop> ().setNecoName((int)myArrayList[0]);
		iTween.FadeTo(NewNecoPop, iTween.Hash("alpha", 1, "time", 0.0f));
	}
	
	/// <summary>
	/// Removes the entry just shown, hides the popup at once, and schedules the next entry after
	/// 0.2s until the queue is empty. The Count guard keeps a stray OK press on an empty queue from
	/// throwing.
	/// </summary>
	public void NewNecoOkButtonAction(){
		if (myArrayList.Count > 0) {
			myArrayList.RemoveAt (0);
		}
		SoundManager.Instance.PlaySE (SoundDefine.SE_LABEL.SE_TAP);
		NewNecoPop.SetActive (false);
		iTween.FadeTo(NewNecoPop, iTween.Hash("alpha", 0, "time", 0.0f));
		if(myArrayList.Count > 0){
			Invoke("showNewNecoCheck" , 0.2f);
		}
	}
	
	/// <summary>
	/// The three share buttons differ only in the share type they pass.
	/// </summary>
	public void ShereTwitterButtonAction(){
		SoundManager.Instance.PlaySE (SoundDefine.SE_LABEL.SE_TAP);
		Debug.Log("Twitter");
		ShereButtonAction(ShareButtonActionType.Twitter);
	}
	public void ShereFaceBookButtonAction(){
		SoundManager.Instance.PlaySE (SoundDefine.SE_LABEL.SE_TAP);
		Debug.Log("Facebook");
		ShereButtonAction(ShareButtonActionType.Facebook);
	}
	public void ShereLineButtonAction(){
		SoundManager.Instance.PlaySE (SoundDefine.SE_LABEL.SE_TAP);
		Debug.Log("LINE");
		ShereButtonAction(ShareButtonActionType.Line);
	}
	/// <summary>
	/// Same flow as ShereButtonAction with the TEST type, but without the tap sound.
	/// </summary>
	public void ShereTestButtonAction(){
		Debug.Log("SNS TEST");
		GameObject go = GameObject.Find ("SnsManager");
		SnsShareData data = new SnsShareData ();
		data.totalScore = totalNeco;
		data.score = nowNeco;
		go.gameObject.GetComponent<SnsManager> ().SetScreenType (SnsManager.ScreenType.Result);
		go.gameObject.GetComponent<SnsManager> ().SetShareData (data);
		go.gameObject.GetComponent<SnsManager> ().ShareButtonAction(ShareButtonActionType.TEST , new SnsManager.ShareDoneSuccessCallback(ShareDoneSuccessCallback) , new SnsManager.ShareDoneFailCallback (ShareDoneFailCallback));
	}
	
	/// <summary>
	/// SnsManager is looked up by name on each press. It receives the screen type and the score
	/// data before the share call, and gets this screen's success and fail callbacks.
	/// </summary>
	public void ShereButtonAction(ShareButtonActionType shareType){
		GameObject go = GameObject.Find ("SnsManager");
		SnsShareData data = new SnsShareData ();
		data.totalScore = totalNeco;
		data.score = nowNeco;
		go.gameObject.GetComponent<SnsManager> ().SetScreenType (SnsManager.ScreenType.Result);
		go.gameObject.GetComponent<SnsManager> ().SetShareData (data);
		go.gameObject.GetComponent<SnsManager> ().ShareButtonAction(shareType , new SnsManager.ShareDoneSuccessCallback(ShareDoneSuccessCallback) , new SnsManager.ShareDoneFailCallback (ShareDoneFailCallback));
	}
	
	/// <summary>
	/// After a successful share, the appear condition is set before CheckNewNeco so the check can
	/// take it into account. A found id joins the same popup queue, and showNewNecoCheck is
	/// scheduled after 1s.
	/// </summary>
	public void ShareDoneSuccessCallback(ShareButtonActionType shareType){
		GameObject NecoManagerData = GameObject.Find ("NecoManager");
		NecoManagerData.gameObject.GetComponent<NecoManager>().SetNecoAppearCondition(NecoAppearCondition.SharedAndReturnFromResultScene);
		if(NecoManagerData.gameObject.GetComponent<NecoManager>().CheckNewNeco (CheckNewNecoType.Other)){
			int necoNum = NecoManagerData.gameObject.GetComponent<NecoManager>().newNecoIndex;
			myArrayList.Add (necoNum);
			newNeco.SetActive(true);
			Invoke("showNewNecoCheck" , 1.0f);
		}
		Debug.Log("ShareDoneSuccessCallback");
		switch (shareType) {
		case ShareButtonActionType.Twitter: break;
		case ShareButtonActionType.Facebook: break;
		case ShareButtonActionType.Line: break;
		}
	}
	public void ShareDoneFailCallback(ShareButtonActionType shareType){
		Debug.Log("ShareDoneFailCallback");
		switch (shareType) {
		case ShareButtonActionType.Twitter: break;
		case ShareButtonActionType.Facebook: break;
		case ShareButtonActionType.Line: break;
		}
	}
	
	/// <summary>
	/// Stores 2 ("yes"), which is not below 2, so Start never offers the popup again. Each review
	/// button also saves the current cumulative score as the new 1500-point baseline.
	/// </summary>
	public void ReviewYesButtonAction(){
		ReveiwDb.gameObject.GetComponent<ReviewDataSqlite> ().updateReview (2 ,totalNeco + nowNeco);
		Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID&hl=ja");
		ReviewPop.SetActive (false);
	}
	/// <summary>
	/// Stores 1, which is below 2, so the popup returns after another 1500 points.
	/// </summary>
	public void ReviewLaterButtonAction(){
		ReveiwDb.gameObject.GetComponent<ReviewDataSqlite> ().updateReview (1 , totalNeco + nowNeco);
		ReviewPop.SetActive (false);
	}
	/// <summary>
	/// Stores 3, which like "yes" ends the prompt for good.
	/// </summary>
	public void ReviewNoButtonAction(){
		ReveiwDb.gameObject.GetComponent<ReviewDataSqlite> ().updateReview (3 , totalNeco + nowNeco);
		ReviewPop.SetActive (false);
	}
	
}
