/*
 * Handles the pause screen's new-neco popup, social sharing and quitting to the title. Each share
 * button plays the tap sound and passes its type to ShereButtonAction. That method reads the score
 * from the pauseScore child, hands it and the Pause screen type to SnsManager, and starts the
 * share with this class's two callbacks. On success, NecoManager is told a share happened, and if
 * that yields a new neco the popup appears a second later. Start wires the popup's OK button to
 * close it.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseScreen : MonoBehaviour
{

	public GameObject NewNecoPop;


	private AnimatorStateInfo animStateInfo;
	private static Action<bool> bd;
	
	void Awake() {

	}
		


	// Use this for initialization
	void Start ()
	{
		// The popup calls NewNecoOkButtonAction when its OK button is pressed.
		NewNecoPop.GetComponent<NewNecoGetPop>().SetOkButtonActionCallback(new NewNecoGetPop.OkButtonActionCallback(NewNecoOkButtonAction));
	}

	// Update is called once per frame
	void Update ()
	{

	}
	void AnimationEnd(){
		Debug.Log("ssss");
	}

	#region 中止SNSポップ
	public void showNewNecoCheck(){
		NewNecoPop.SetActive(true);

		GameObject necoManagerObj = GameObject.Find("NecoManager");
		// The neco index is read from NecoManager at the moment the popup opens.
		int index = necoManagerObj.gameObject.GetComponent<NecoManager>().newNecoIndex;
		NewNecoPop.GetComponent<NewNecoGetPop>().setNecoName(index);

		iTween.FadeTo(NewNecoPop, iTween.Hash("alpha", 1, "time", 0f));
	}

	public void NewNecoOkButtonAction () {
		NewNecoPop.SetActive (false);
		iTween.FadeTo(NewNecoPop, iTween.Hash("alpha", 0, "time", 0f));
	}

	public void ShereTwitterButtonAction(){
		SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
		Debug.Log ("Twitter");
		ShereButtonAction (ShareButtonActionType.Twitter);
	}

	public void ShereFaceBookButtonAction(){
		SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
		Debug.Log ("Facebook");
		ShereButtonAction (ShareButtonActionType.Facebook);
	}

	public void ShereLineButtonAction(){
		SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
		Debug.Log ("LINE");
		ShereButtonAction (ShareButtonActionType.Line);
	}

	public void ShereTestButtonAction(){
		Debug.Log ("SNS TEST");
		
		// Follows the same flow as ShereButtonAction, but with the TEST type and no tap sound.
		GameObject pauseScoreObj = base.gameObject.transform.FindChild("pauseScore").gameObject;
		int score = pauseScoreObj.gameObject.GetComponent <PauseScore>().score; 

		SnsShareData shareData = new SnsShareData();
		shareData.score = score;
		
		GameObject snsManager = GameObject.Find("SnsManager");
		snsManager.gameObject.GetComponent <SnsManager>().SetScreenType(SnsManager.ScreenType.Pause);
		snsManager.gameObject.GetComponent <SnsManager>().SetShareData(shareData);
		snsManager.gameObject.GetComponent <SnsManager>().ShareButtonAction(ShareButtonActionType.TEST, new SnsManager.ShareDoneSuccessCallback(ShareDoneSuccessCallback), new SnsManager.ShareDoneFailCallback(ShareDoneFailCallback));
	}
	
	public void ShereButtonAction(ShareButtonActionType shareType){
		
		GameObject pauseScoreObj = base.gameObject.transform.FindChild("pauseScore").gameObject;
		int score = pauseScoreObj.gameObject.GetComponent <PauseScore>().score; 
		
		SnsShareData shareData = new SnsShareData();
		shareData.score = score;
		
		GameObject snsManager = GameObject.Find("SnsManager");
		// The screen type and share data are set on SnsManager before ShareButtonAction starts the
		// share.
		snsManager.gameObject.GetComponent <SnsManager>().SetScreenType(SnsManager.ScreenType.Pause);
		snsManager.gameObject.GetComponent <SnsManager>().SetShareData(shareData);
		snsManager.gameObject.GetComponent <SnsManager>().ShareButtonAction(shareType, new SnsManager.ShareDoneSuccessCallback(ShareDoneSuccessCallback), new SnsManager.ShareDoneFailCallback(ShareDoneFailCallback));
	}
	
	public void ShareDoneSuccessCallback(ShareButtonActionType shareType){

		GameObject necoManagerObj = GameObject.Find("NecoManager");
		// The appear condition is set before CheckNewNeco, so the check sees a share made from the
		// pause screen.
		necoManagerObj.gameObject.GetComponent<NecoManager>().SetNecoAppearCondition(NecoAppearCondition.SharedAndReturnFromPauseScene);

		if(necoManagerObj.gameObject.GetComponent<NecoManager>().CheckNewNeco(CheckNewNecoType.Other)){
			// showNewNecoCheck is invoked by name 1 second later.
			Invoke("showNewNecoCheck", 1.0f);
		}

		Debug.Log ("ShareDoneSuccessCallback");
		switch (shareType) {
		case ShareButtonActionType.Twitter:
			break;
		case ShareButtonActionType.Facebook:
			break;
		case ShareButtonActionType.Line:
			break;
		}
	}
	
	public void ShareDoneFailCallback(ShareButtonActionType shareType){
		// A failed share only logs and changes no game state.
		Debug.Log ("ShareDoneFailCallback");
		switch (shareType) {
		case ShareButtonActionType.Twitter:
			break;
		case ShareButtonActionType.Facebook:
			break;
		case ShareButtonActionType.Line:
			break;
		}
	}
	#endregion
	
	public void quitButtonAciton(){
		// The dialog's button captions are set before the dialog is shown.
		DialogManager.Instance.SetLabel ("はい", "いいえ", "いいえ");
		DialogManager.Instance.ShowSelectDialog("ゲームを終了して\nタイトル画面に戻りますか？", delegate(bool result) {
			#region DialogCallBack
			// Only a true result loads the title scene, using the build index from
			// SceneEnum.SceneTitle.
			if(result){
				
				Application.LoadLevel((int)SceneEnum.SceneTitle);
			}
			#endregion
		});

	}
}
