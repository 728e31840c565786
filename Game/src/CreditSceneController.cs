/*
 * Returns from the credit screen. A primary mouse press or tap over the collider named back_button
 * makes Back ask the SceneManager object, if one is found by name, to go to the option scene.
 */
using UnityEngine;

public class CreditSceneController : MonoBehaviour {

    public SceneManager sceneManager;

	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
        //タップされた時

        if (Input.GetMouseButtonDown(0))
        {
            Vector2 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Debug.Log(worldPoint);
            var col = Physics2D.OverlapPoint(worldPoint);

            Debug.Log(col);
            if (col != default(Collider2D) && col.gameObject.name == "back_button")
            {
                Back();
            }
        }
	}

    private void Back() {
        GameObject go = GameObject.Find("SceneManager");
        if (GameObject.Find("SceneManager"))
        {
            go.GetComponent<SceneManager>().GoToOptionScene();

        }
    }
}
