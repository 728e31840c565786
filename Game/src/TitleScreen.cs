/*
 * Runs the title screen's unlock flow. On Start it logs the screen, finds the data objects by name
 * and reads start_count. If start_count is at least 100 and NecoManager accepts NYANFITH, it
 * records that cat as appeared and shows the new-cat pop. Its OK button calls HideNewNecoPop,
 * which checks checkComp and, when that returns no rows, shows ShowCompPop half a second later.
 * HideCompPop then switches to the story scene and sets the completion flag.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public enum ShareButtonActionType {
	TEST,
	Twitter,
	Facebook,
	Line
}

public struct SnsShareData {
	public int totalScore;
	public int score;
	public int necoId;
}

public class TitleScreen : MonoBehaviour
{
	public GameObject NewNecoPop;
	private GameObject UserDataDb;
	private GameObject NecoAppearDataDb;

	public TitleScreen()
	{
	}

	void Start()
	{
		if(GoogleAnalyticsV3.instance)
		{
			GoogleAnalyticsV3.instance.LogScreen("TitleScene");
		}

		this.UserDataDb = GameObject.Find("UserDataDb");
		this.NecoAppearDataDb = GameObject.Find("NecoDataDb");
		GameObject NecoManager = GameObject.Find("NecoManager");

		DataTable userDb;
		userDb = UserDataDb.GetComponent<UserDataSqlite>().getPlayStartCount();

		// 最後の骨董品猫押下時のポップ表示
		if((int)userDb[0]["start_count"] >= 100 && 
			NecoManager.gameObject.GetComponent<NecoManager>().CheckNecoNumber(NecoNumber.NYANFITH)) 
		{
			// The callback is set before the pop is shown, so its OK button runs HideNewNecoPop.
			NewNecoPop.GetComponent<NewNecoGetPop>().SetOkButtonActionCallback(new NewNecoGetPop.OkButtonActionCallback(HideNewNecoPop));
			// 24 equals NecoNumber.NYANFITH, because the enum starts at SALLY = 1 and NYANFITH is
			// its 24th member.
			NecoAppearDataDb.GetComponent<NecoDataSqlite>().updateNecoAppear(24);
			NewNecoPop.SetActive(true);
			NewNecoPop.GetComponent<NewNecoGetPop>().setNecoName(24);
		}
	}

	void Update()
	{
	}


	// 猫入手ポップの非表示メソッド
	public void HideNewNecoPop()
	{
		NewNecoPop.SetActive(false);
		iTween.FadeTo(NewNecoPop,iTween.Hash("alpha",0,"time",0f));

		// フラグとコンプリートしてないかチェック
		DataTable comp = NecoAppearDataDb.GetComponent<NecoDataSqlite>().checkComp();
		// checkComp returning no rows is the condition for showing the completion pop.
		if (comp.Rows.Count == 0)
		{
			// Invoke finds the method by its name, so renaming ShowCompPop means changing this
			// string as well.
			Invoke("ShowCompPop",0.5f);
		}
	}

	// コンプリート猫付きポップアップの表示
	public void ShowCompPop()
	{
		// The completion pop reuses the NewNecoPop object and finds its parts by child name.
		GameObject Canvas = NewNecoPop.transform.FindChild("Canvas").gameObject;
		GameObject PopImage = Canvas.transform.FindChild("PopImage").gameObject;
		GameObject NecoNameText = Canvas.transform.FindChild("NecoNameText").gameObject;
		GameObject OkButton = Canvas.transform.FindChild("OkButton").gameObject;

		// OKボタンにイベントをセット
        OkButton.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => {
 			HideCompPop();
		});

		NecoNameText.SetActive(false);
		PopImage.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Sprite/comp/common_pp_comp");
		NewNecoPop.SetActive (true);
	}

	// compポップの非表示メソッド
	public void HideCompPop()
	{
		NewNecoPop.SetActive(false);
		iTween.FadeTo(NewNecoPop, iTween.Hash("alpha",0,"time",0.5f));
		// ストーリー画面へ切替
		GameObject SceneManager = GameObject.Find("SceneManager");
		SceneManager.GetComponent<SceneManager>().GoToStoryScene();

		// Stores 3 in comp_flg of every score row.
		UserDataDb.gameObject.GetComponent<UserDataSqlite>().setCompFlg(3);
	}
}
