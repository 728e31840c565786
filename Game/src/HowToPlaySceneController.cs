/*
 * Watches each frame for a primary mouse press or tap and hit-tests the world point under it
 * against 2D colliders. A hit on the object named back_button is passed to goToBack, which looks
 * up the SceneManager object by name.
 */
using UnityEngine;

public class HowToPlaySceneController : MonoBehaviour {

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
                goToBack();
            }
        }
	}

    private void goToBack() {
        GameObject go = GameObject.Find("SceneManager");
        if (GameObject.Find("SceneManager"))
        {
        }

    }
}
