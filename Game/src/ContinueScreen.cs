/*
 * Handles the continue screen's buttons. One button opens the result panel. The share buttons take
 * the score shown by the now_score child, hand it to SnsManager with the Continue screen type, and
 * receive the outcome through two callbacks. A successful share reported while GameScene is loaded
 * calls GameManager.Continue; a failure is only logged.
 */
using UnityEngine;

public class ContinueScreen : MonoBehaviour {


    public GameObject screenManager;

    public GameObject ResultScreen;

    // Use this for initialization
	void Start () {
        // Start overwrites any inspector-assigned value with the object found by name, so
        // GoToResult depends on a ScreenManager object existing when this screen starts.
        screenManager = GameObject.Find("ScreenManager");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void GoToResult() {
        SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
        screenManager.gameObject.GetComponent<ScreenManager>().OpenPanel(ResultScreen.GetComponent<Animator>() );
    }


    public void ShereTwitterButtonAction() {
        SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
        Debug.Log("Twitter");
        ShereButtonAction(ShareButtonActionType.Twitter);
    }

    public void ShereFaceBookButtonAction() {
        SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
        Debug.Log("Facebook");
        ShereButtonAction(ShareButtonActionType.Facebook);
    }

    public void ShereLineButtonAction() {
        SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
        Debug.Log("LINE");
        ShereButtonAction(ShareButtonActionType.Line);
    }
    
    /// <summary>
    /// Unlike the other share buttons, this plays no tap sound and sends the TEST share type;
    /// otherwise it follows the same steps as ShereButtonAction.
    /// </summary>
    public void ShereTestButtonAction() {
        Debug.Log("SNS TEST");
        GameObject nowScoreObj = this.gameObject.transform.FindChild("now_score").gameObject;
        int now_score = nowScoreObj.gameObject.GetComponent<ContinueScore>().score;

        SnsShareData snsShareData;
        snsShareData = new SnsShareData();
        snsShareData.score = now_score;

        GameObject snsManager = GameObject.Find("SnsManager");
        snsManager.gameObject.GetComponent<SnsManager>().SetScreenType(SnsManager.ScreenType.Continue); 
        snsManager.gameObject.GetComponent<SnsManager>().SetShareData(snsShareData);
        snsManager.gameObject.GetComponent<SnsManager>().ShareButtonAction(ShareButtonActionType.TEST, 
            ShareDoneSuccessCallback, ShareDoneFailCallback);
    }
    


    public void ShereButtonAction(ShareButtonActionType shareType) {


        // The score comes from ContinueScore on the now_score child, which holds whatever
        // initScore last loaded, or 0 if initScore never ran.
        GameObject nowScoreObj = this.gameObject.transform.FindChild("now_score").gameObject;
        int now_score = nowScoreObj.gameObject.GetComponent<ContinueScore>().score;

        SnsShareData snsShareData; 
        snsShareData = new SnsShareData();
        snsShareData.score = now_score;


        GameObject snsManager = GameObject.Find("SnsManager");
        // Screen type and share data are set on SnsManager before the share is started.
        snsManager.gameObject.GetComponent<SnsManager>().SetScreenType(SnsManager.ScreenType.Continue); 
        snsManager.gameObject.GetComponent<SnsManager>().SetShareData(snsShareData);
        snsManager.gameObject.GetComponent<SnsManager>().ShareButtonAction(shareType, 
            ShareDoneSuccessCallback,ShareDoneFailCallback);
    }

    public void ShareDoneSuccessCallback(ShareButtonActionType shareType ) {
        Debug.Log("ShareDoneSuccessCallback");

        switch (shareType) {

        case ShareButtonActionType.Twitter:
            break;
        case ShareButtonActionType.Facebook:
            break;
        case ShareButtonActionType.Line:
            break;
        default:
            break;
        }

        // Continuing depends on the loaded scene's name, so a success reported in any other scene
        // only logs. The switch above has no effect.
        if (Application.loadedLevelName == "GameScene") {

            GameObject gameManager = GameObject.Find("GameManager");
            gameManager.GetComponent<GameManager>().Continue();

        }

    }

    /// <summary>
    /// A failure only logs and never calls GameManager.Continue.
    /// </summary>
    public void ShareDoneFailCallback(ShareButtonActionType shareType ) {
        Debug.Log("ShareDoneFailCallback");

        switch (shareType) {

        case ShareButtonActionType.Twitter:

            break;
        case ShareButtonActionType.Facebook:
           
            break;
        case ShareButtonActionType.Line:
            
            break;
        default:
            break;
        }

    }
}
