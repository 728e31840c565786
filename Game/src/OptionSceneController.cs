/*
 * Runs the options screen. Each click or touch becomes a world point, which is matched against 2D
 * colliders by GameObject name to pick the back, how-to-play, other-apps or credit action. Before
 * leaving, the back, other-apps and credit actions save both volume sliders as whole numbers
 * through the UserDataSqlite on UseDataDb. They then either switch scene through the object named
 * SceneManager or open a store page for the current platform.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OptionSceneController : MonoBehaviour {

    public SceneManager sceneManager;

    public GameObject howToPlayScreen;

    /// <summary>
    /// Must carry a UserDataSqlite component; every volume save below goes through it.
    /// </summary>
    public GameObject UseDataDb;

    [SerializeField]
    Slider BGM_slider;
    [SerializeField]
    Slider SE_slider;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        //スマートフォンでのタッチやマウスのクリックを判定
        if (Input.GetMouseButtonDown(0))
        {
            //touchPositionには発生位置座標情報が入力される
            Vector2 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // OverlapPoint returns one collider at the point, or null when nothing is there, and
            // only that collider is checked.
            Debug.Log(touchPosition);
            //2D画面上の特定の領域に存在するコライダーを取得
            Collider2D col = Physics2D.OverlapPoint(touchPosition);
            Debug.Log(col);
            //取得したデータが入っていれば処理する
            if (col != null)
            {
                //取得したColliderの名前で処理を分ける
                if (col.gameObject.name == "back_button")
                {
                    // Button objects are matched by exact name, so renaming one in the scene
                    // disconnects its action.
                    goToTitle();
                }
                else if (col.gameObject.name == "How-To-Play_button")
                {
                    goToHowToPlay();
                }
                else if (col.gameObject.name == "apps_button")
                {
                    goToOtherApps();
                }
                else if (col.gameObject.name == "Credit_button")
                {
                    goToCredit();
                }
            }
        }

    }

    public void goToTitle()
    {
        // The cast truncates: a slider at 0.75 stores 7, and 0.79 also stores 7.
        int BGMState = (int)(BGM_slider.value * 10);
        int SEState = (int)(SE_slider.value * 10);

        UseDataDb.GetComponent<UserDataSqlite>().setSoundState(BGMState, SEState);

        // Found by name each time; if the object is missing, this throws, whereas goToCredit
        // checks first.
        GameObject sceneManager = GameObject.Find("SceneManager");
        sceneManager.GetComponent<SceneManager>().GoToTitleScene();

    }

    void goToHowToPlay()
    {
    }

    public void goToOtherApps()
    {

        int BGMState = (int)(BGM_slider.value * 10);
        int SEState = (int)(SE_slider.value * 10);

        UseDataDb.GetComponent<UserDataSqlite>().setSoundState(BGMState, SEState);

        // Any other platform, such as the editor, opens nothing, but the volumes are still saved.
        if (Application.platform == RuntimePlatform.Android){
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        }else if (Application.platform == RuntimePlatform.IPhonePlayer) {
            Application.OpenURL("https://itunes.apple.com/jp/artist/example-studio/id000000000");
        }

    }

    void goToCredit()
    {
        // The volumes are saved before leaving for the credits, in the same 0-to-10 form that
        // goToTitle uses.
        int BGMState = (int)(BGM_slider.value * 10);
        int SEState = (int)(SE_slider.value * 10);

        UseDataDb.GetComponent<UserDataSqlite>().setSoundState(BGMState, SEState);

        GameObject sceneManager = GameObject.Find("SceneManager");

        // The scene switch happens only when an object named SceneManager exists; the volumes are
        // saved either way.
        if (GameObject.Find("SceneManager"))
        {
            sceneManager.gameObject.GetComponent<SceneManager>().GoToCreditScene();
        }
    }


}
