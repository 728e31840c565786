/*
 * Posts a share to a social service through SocialConnector, building the text, link and image
 * path from the screen type and share data set beforehand. SetScreenType and SetShareData must be
 * called before ShareButtonAction, which stores the callbacks and dispatches on the service type.
 * For the Collection screen it first runs a coroutine that copies the cat's share image from
 * streaming assets into persistent storage, then re-enters itself. ShareDoneCallback and
 * ShareCanceledCallback invoke the stored callbacks with the stored share type.
 */
using UnityEngine;
using System.Collections;

public class SnsManager : MonoBehaviour
{
	// シェア完了時のコールバック

	//お成功
	public delegate void ShareDoneSuccessCallback (ShareButtonActionType shareType);

	//失敗
	public delegate void ShareDoneFailCallback (ShareButtonActionType shareType);

	//投稿データ
	private struct SnsPostData
	{
		public string initialText;
		public string url;
		public string image;
	}

	//スクリーンの状態
	public enum ScreenType
	{
		Pause,		//ポーズ中
		Result,		//リザルト
		Continue,	//コンテニュー				
		Collection	//コレクション
	}


	private SnsManager.ShareDoneSuccessCallback successCallBack;
	private SnsManager.ShareDoneFailCallback failCallBack;

	private ShareButtonActionType shareType;
	private ScreenType screenType;
	private SnsShareData shareData;
	/// <summary>
	/// Set only just before ShareAfterCollectionImage re-enters ShareButtonAction and cleared on
	/// that pass, so every collection share copies the image again.
	/// </summary>
	private bool collectionImageReady;

	void Start ()
	{
		
	}

	// Update is called once per frame
	void Update ()
	{
	}

	//公開
	public void ShareButtonAction (ShareButtonActionType pShareType, ShareDoneSuccessCallback pSuccessCallBack, ShareDoneFailCallback pFailCallBack)
	{
		shareType = pShareType;
		successCallBack = pSuccessCallBack;
		failCallBack = pFailCallBack;

		// A collection post waits until LoadCollectionImage has written the cat's image.
		if (screenType == ScreenType.Collection && !collectionImageReady) {
			StartCoroutine (ShareAfterCollectionImage ());
			return;
		}
		collectionImageReady = false;

		switch (shareType) {
		case ShareButtonActionType.Twitter:
			ShereTwitterButtonAction ();
			break;
		case ShareButtonActionType.Facebook:
			ShereFaceBookButtonAction ();
			break;
		case ShareButtonActionType.Line:
			ShereLineButtonAction ();
			break;
		case ShareButtonActionType.TEST:
			ShereTestButtonAction ();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Continues even when the read failed, so the post then uses whatever collection.png is
	/// already in persistent storage.
	/// </summary>
	IEnumerator ShareAfterCollectionImage ()
	{
		yield return StartCoroutine ("LoadCollectionImage");
		collectionImageReady = true;
		ShareButtonAction (shareType, successCallBack, failCallBack);
	}

	//Tアクション
	public void ShereTwitterButtonAction ()
	{
		SnsManager.SnsPostData postData = GetPostData ();
		Debug.Log ("Twitter");

		//ios post
		SocialConnector.PostMessage(SocialConnector.ServiceType.Twitter, postData.initialText, postData.url, postData.image);

	}

	//Fアクション
	public void ShereFaceBookButtonAction ()
	{		
		SnsManager.SnsPostData postData = GetPostData ();
		Debug.Log ("Facebook");
		//ios post
		SocialConnector.PostMessage(SocialConnector.ServiceType.Facebook, null, null, postData.image);

	}

	//Lアクション
	public void ShereLineButtonAction ()
	{
		SnsManager.SnsPostData postData = GetPostData ();
		Debug.Log ("LINE");

		//ios post
		SocialConnector.PostMessage(SocialConnector.ServiceType.Line, postData.initialText, postData.url, postData.image);
	}

	//Test アクション
	public void ShereTestButtonAction ()
	{
		SnsManager.SnsPostData postData = GetPostData ();
		Debug.Log (string.Format ("【現在のねこ数】{0}ねこ 来てる最中だよ！", postData.initialText, postData.url));
		// The test route posts nothing and reports success at once with an empty message.
		ShareDoneCallback (string.Empty);

	}

	private void ShareDoneCallback (string msg)
	{
		Debug.Log (msg);
		// successCallBack is whatever the last ShareButtonAction stored, and it is called with
		// that call's share type.
		successCallBack.Invoke (shareType);
	}

	private void ShareCanceledCallback (string msg)
	{
		Debug.Log (msg);	
		failCallBack.Invoke (shareType);
	}

	//スクリーンの状態
	public void SetScreenType (ScreenType type)
	{
		screenType = type;
	}

	//データの保存
	public void SetShareData (SnsShareData data)
	{
		shareData = data;
	}

	//投稿データ
	private SnsManager.SnsPostData GetPostData ()
	{

		SnsManager.SnsPostData returnData = new SnsManager.SnsPostData ();

		// Pause and Continue share the running count and Result the final count, both with the
		// screenshot; Collection and any other value share the favourite-cat text with the
		// collection image.
		switch (screenType) {
		case ScreenType.Pause:			//ポーズ
		case ScreenType.Continue:		//リザルト(ねこ数が０匹の場合はこちらのルートのみ)
			returnData.initialText = string.Format ("【現在のねこ数】{0}ねこ 来てる最中だよ！", shareData.score) + " # 100ねこ";
			returnData.url = "https://app.example/overview";
			returnData.image = GetCaptureImagePath ();
			break;
		case ScreenType.Result:			//リザルト
			returnData.initialText = string.Format ("【今回のねこ数】{0}ねこ 来たよ！！", shareData.score) + " # 100ねこ";
			returnData.url = "https://app.example/overview";
			returnData.image = GetCaptureImagePath ();
			break;
		case ScreenType.Collection:		//コレクション
			returnData.initialText = string.Format ("【100ねこでお気に入りは…】この子！") + " # 100ねこ";
			returnData.url = "https://app.example/overview";
			returnData.image = GetCollectionImagePath ();
			break;
		default:						//コレクション
			returnData.initialText = string.Format ("【100ねこでお気に入りは…】この子！") + " # 100ねこ";
			returnData.url = "https://app.example/overview";
			returnData.image = GetCollectionImagePath ();
			break;

		}
		return returnData;
	}

	//画像保存先パス　キャプチャー
	private string GetCaptureImagePath ()
	{
		// Nothing in this class writes screenshot.png; it has to exist already when a Pause,
		// Continue or Result share is posted.
		return Application.persistentDataPath + "/screenshot.png";
	}

	//画像保存先パス　コレクション
	private string GetCollectionImagePath ()
	{

		return Application.persistentDataPath + "/collection.png";
	}

	//パスベースの描画用　IOS用
	IEnumerator LoadCollectionImage ()
	{

		// necoId is zero-padded to three digits: id 7 gives collection_cassette_share_007.png.
		string imageName = "collection_cassette_share_" + shareData.necoId.ToString ("000") + ".png";

		string dir = Application.streamingAssetsPath;
		string path = dir + "/ShareCollection/" + imageName;

		WWW www = new WWW (path);
		// Yields one frame at a time until the read ends, printing progress as a whole percentage.
		while (!www.isDone) {
			print (Mathf.CeilToInt (www.progress * 100));
			yield return null;
		}
		if (!string.IsNullOrEmpty (www.error)) {
			print (www.error);

		} else {
			// Written to the same path GetCollectionImagePath returns, followed by a 0.3 s wait
			// before the share continues.
			System.IO.File.WriteAllBytes (Application.persistentDataPath + "/collection.png", www.bytes);		
			yield return new WaitForSeconds (0.3f);
		}

	}
}
