/*
 * Shares one rare neco, identified by necoId, using the same flow as the normal detail screen.
 * Each platform button plays the tap sound, logs, and calls ShereButtonAction. That method builds
 * an SnsShareData from necoId, finds the object named SnsManager, reports ScreenType.Collection,
 * sets the data and starts the share with this class's callbacks. The callbacks only log and
 * switch on the platform.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DetailScreenRare : MonoBehaviour
{
    /// <summary>
    /// Copied into a new SnsShareData on each tap, so it must hold the right id before the user
    /// presses a share button.
    /// </summary>
    public int necoId; 
    

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {


    }

    public void ShereTwitterButtonAction()
    {

        SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
        Debug.Log("Twitter");

        ShereButtonAction(ShareButtonActionType.Twitter);
    }

    public void ShereFaceBookButtonAction()
    {
        SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
        Debug.Log("Facebook");
        ShereButtonAction(ShareButtonActionType.Facebook);
    }

    public void ShereLineButtonAction()
    {
        SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
        Debug.Log("LINE");
        ShereButtonAction(ShareButtonActionType.Line);
    }
    
    /// <summary>
    /// Uses the TEST share type and skips the tap sound, but otherwise drives SnsManager the same
    /// way as ShereButtonAction.
    /// </summary>
    public void ShereTestButtonAction()
    {
        Debug.Log("SNS TEST");

        SnsShareData shareData;
        shareData = new SnsShareData();
        shareData.necoId = necoId;

        GameObject SnsM = GameObject.Find("SnsManager");
        SnsM.gameObject.GetComponent<SnsManager>().SetScreenType(SnsManager.ScreenType.Collection);
        SnsM.gameObject.GetComponent<SnsManager>().SetShareData(shareData);
        SnsM.gameObject.GetComponent<SnsManager>().ShareButtonAction(ShareButtonActionType.TEST, ShareDoneSuccessCallback, ShareDoneFailCallback);

        ShareDoneSuccessCallback(ShareButtonActionType.Line);
        
    }

    public void ShereButtonAction(ShareButtonActionType shareType)
    {
        SnsShareData shareData;
        shareData = new SnsShareData();
        shareData.necoId = necoId;

        // Found by name each time; a missing SnsManager object makes Find return null, and the
        // following calls throw.
        GameObject SnsM = GameObject.Find("SnsManager");

        SnsM.gameObject.GetComponent<SnsManager>().SetScreenType(SnsManager.ScreenType.Collection);

        // The data must be set before ShareButtonAction, because the share call itself carries
        // only the platform and callbacks.
        SnsM.gameObject.GetComponent<SnsManager>().SetShareData(shareData);
        SnsM.gameObject.GetComponent<SnsManager>().ShareButtonAction(shareType, ShareDoneSuccessCallback, ShareDoneFailCallback);
    }

    /// <summary>
    /// Receives the platform that succeeded; it only logs, and each case is empty.
    /// </summary>
    public void ShareDoneSuccessCallback(ShareButtonActionType shareType)
    {
        Debug.Log("ShareDoneSuccessCallback");
        switch (shareType)
        {
            case ShareButtonActionType.Twitter:
                break;

            case ShareButtonActionType.Facebook:
                break;

            case ShareButtonActionType.Line:
                break;
        }

    }

    /// <summary>
    /// Receives the platform that failed; it only logs, like the success callback.
    /// </summary>
    public void ShareDoneFailCallback(ShareButtonActionType shareType)
    {
        Debug.Log("ShareDoneFailCallback");
        switch (shareType)
        {
            case ShareButtonActionType.Twitter:
                break;

            case ShareButtonActionType.Facebook:
                break;

            case ShareButtonActionType.Line:
                break;
        }

    }

}
