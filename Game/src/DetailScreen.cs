/*
 * Lets the detail view share one neco, identified by necoId, to Twitter, Facebook or LINE. Each
 * button handler plays the tap sound, logs the platform and passes it to ShereButtonAction. That
 * method packs necoId into a new SnsShareData and drives the scene object named SnsManager in a
 * fixed order: screen type, then data, then the share itself with this class's two callbacks. Both
 * callbacks log and switch on the platform, and every case is empty.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DetailScreen : MonoBehaviour
{
    /// <summary>
    /// Set this before a share button is tapped. The int is copied into each SnsShareData when the
    /// share starts, so later changes do not reach a share already handed off.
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

    //Twitterでシェアボタンがタップされた時
    public void ShereTwitterButtonAction()
    {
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
    /// Sends the TEST share type through the same SnsManager sequence as ShereButtonAction, but
    /// plays no tap sound.
    /// </summary>
    public void ShereTestButtonAction() { Debug.Log("SNS TEST");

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

        // Looked up by name on every tap; if no object named SnsManager exists, Find returns null
        // and the next line throws.
        GameObject SnsM = GameObject.Find("SnsManager");

        SnsM.gameObject.GetComponent<SnsManager>().SetScreenType(SnsManager.ScreenType.Collection);

        // ShareButtonAction receives only the type and the callbacks, so necoId reaches the
        // manager only through this SetShareData call, made before the share starts.
        SnsM.gameObject.GetComponent<SnsManager>().SetShareData(shareData);
        SnsM.gameObject.GetComponent<SnsManager>().ShareButtonAction(shareType, ShareDoneSuccessCallback, ShareDoneFailCallback);
    }

    /// <summary>
    /// Passed to SnsManager as the success callback; it logs and has an empty case for each of the
    /// three platforms.
    /// </summary>
    public void ShareDoneSuccessCallback(ShareButtonActionType shareType)
    {
        Debug.Log("ShareDoneSuccessCallback");
        switch (shareType) { 
        case ShareButtonActionType.Twitter:
                break;

        case ShareButtonActionType.Facebook:
                break;

        case ShareButtonActionType.Line:
                break;
        }

    }

    /// <summary>
    /// Passed to SnsManager as the failure callback; like the success callback, it only logs.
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
