/*
 * Handles the other-apps screen: a click or touch on the collider of the object named back_button
 * returns to the options scene. Every hit is logged, but only back_button acts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OtherAppsController : MonoBehaviour {

    public SceneManager sceneManager;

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
                    goToBack();
                }
     
            }
        }

    }

    void goToBack()
    {
        GameObject sceneManager = GameObject.Find("SceneManager");

        if (GameObject.Find("SceneManager"))
        {
            // Skipped without error when no object named SceneManager exists.
            sceneManager.gameObject.GetComponent<SceneManager>().GoToOptionScene();
        }
    }

}
