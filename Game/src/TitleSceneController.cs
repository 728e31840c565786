/*
 * Drives the title screen. Start caches the object named SceneManager and starts the title music.
 * The public Go methods hand off to that object's SceneManager component. Clicks in Update are
 * only logged.
 */
using UnityEngine;
using UnityEngine.SceneManagement; 

public class TitleSceneController : MonoBehaviour
{
    GameObject sceneManager;
    GameObject NewNecoPop;

	// Use this for initialization
	void Start ()
    {
        // Cached once; every Go method depends on it, so they throw if no SceneManager object
        // existed when Start ran.
        sceneManager = GameObject.Find("SceneManager");

        SoundManager.Instance.PlayBGM(SoundDefine.BGM_LABEL.BGM_TITLE);
        
    }
	
	// Update is called once per frame
	void Update ()
    {

        //スマートフォンでのタッチやマウスのクリックを判定
        if (Input.GetMouseButtonDown(0))
        {
            //touchPositionには発生位置座標情報が入力される
            Vector2 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Debug.Log(touchPosition);
            //2D画面上の特定の領域に存在するコライダーを取得
            Collider2D col = Physics2D.OverlapPoint(touchPosition);
            Debug.Log(col);
        }

	}

    public void GoToGameScene()
    {
        GameObject UserDataDb = GameObject.Find("UserDataDb");

        // The play count is updated through the object named UserDataDb before the scene changes.
        // If that object is missing, this throws and the scene does not change.
        UserDataDb.GetComponent<UserDataSqlite>().updatePlayCount();

        sceneManager.gameObject.GetComponent<SceneManager>().GoToGameScene();
    }

    public void GoToCollectionScene()
    {
        // Unlike GoToGameScene, this and the other Go methods touch no user data before switching.
        sceneManager.gameObject.GetComponent<SceneManager>().GoToCollectionScene();
    }

    public void GoToOptionScene()
    {
        sceneManager.gameObject.GetComponent<SceneManager>().GoToOptionScene();

    }

    public void GoToStoryScene()
    {
        sceneManager.gameObject.GetComponent<SceneManager>().GoToStoryScene(); 
    }

}
