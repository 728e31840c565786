using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using System;

public class AdManager : MonoBehaviour
{
	bool adFlg;
	private static BannerView bannerView;
	[SerializeField]
	private bool isTestMode = false;
	[SerializeField]
	private string gameID_iOS = "YOUR_IOS_GAME_ID";
	[SerializeField]
	private string gameID_Android = "YOUR_ANDROID_GAME_ID";
	[SerializeField]
	private bool isPause = true;
	/// <summary>
	/// 初期化
	/// </summary>
	public void Initialize()
	{
		string gameId;
		#if UNITY_ANDROID
		gameId = gameID_Android;
		#elif UNITY_IOS
		gameId = gameID_iOS;
		#else
		gameId = "";
		#endif

		if (Advertisement.isSupported)
		{
			if (!Advertisement.isInitialized)
			{
				Advertisement.Initialize(gameId, isTestMode);
			}
		}
	}

	/// <summary>
	/// Use this for initialization
	/// </summary>
	void Start()
	{
		RequestBanner();

	}

	/// <summary>
	/// Update is called once per frame
	/// </summary>
	void Update()
	{

	}
	/// <summary>
	/// タイトルの猫広告ボタンが押された時
	/// </summary>
	public void AdNecoClickAction()
	{

	}

	/// <summary>
	/// 広告猫表示(タイトル時)
	/// </summary>
	public void ShowTitleAdNeco()
	{
		int rand = UnityEngine.Random.Range(0, 9);
		if (rand < 5)
		{
			adFlg = true;
			GameObject necoObj04 = GameObject.Find("adNeco04");
			necoObj04.SetActive(false);
		}
		else
		{
			GameObject necoObjMant = GameObject.Find("adNecoMant");
			necoObjMant.SetActive(false);
		}
	}

	/// <summary>
	/// unity広告の再生開始
	/// </summary>
	public void ShowUnityAds()
	{
		if (Advertisement.isReady("rewardedVideoZone"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult, pause = isPause };
			Advertisement.Show("rewardedVideoZone", options);
		}
		else
		{
			ShowDialog();
		}
	}
	/// <summary>
	/// 広告再生成功・失敗・スキップの結果を受け取る
	/// </summary>
	/// <param name="result">Result.</param>
	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				Debug.Log("The ad was successfully shown.");
				if (Application.loadedLevelName == "GameScene")
				{
					GameObject gameMan = GameObject.Find("GameManager");
					gameMan.GetComponent<GameManager>().Continue();
				}
				break;
			case ShowResult.Skipped:
				Debug.Log("The ad was skipped before reaching the end.");
				ShowDialog();
				break;
			case ShowResult.Failed:
				Debug.LogError("The ad failed to be shown.");
				ShowDialog();
				break;
		}
	}

	void RequestBanner()
	{
		#if UNITY_EDITOR
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";
		#elif UNITY_ANDROID
		string adUnitId = "ca-app-pub-0000000000000000/1111111111";
		string gameId = gameID_Android;
		#elif UNITY_IPHONE
				string adUnitId =  "ca-app-pub-0000000000000000/2222222222";
				string gameId = gameID_iOS;
		#else
				string adUnitId = "unexpected_platform";
		#endif

		// Create a 320x50 banner at the bottom of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);
	}

	/// <summary>
	/// Destroy this instance.
	/// </summary>
	void OnDestroy()
	{
		if (bannerView != null)
		{
			bannerView.Destroy();
		}
	}
	/// <summary>
	/// 広告取得失敗ダイアログ
	/// </summary>
	private void ShowDialog()
	{
		DialogManager.Instance.SetLabel("OK", "OK", "OK");
        DialogManager.Instance.ShowSubmitDialog("広告が取得出来ませんでした", (bool result) =>
         {
             // ボタンが押された時(resultはtrueならOK/falseならキャンセル)
             return;
         });
	}
}
