/*
 * Drives the collection scene's buttons. Each frame, a primary mouse press or tap is turned into a
 * world point and the 2D collider under it is looked up. That collider's object name selects
 * either returning to the title scene or opening the normal or rare collection panel through
 * ScreenManager. Each handler plays the tap sound only when the manager object it needs is found.
 */
using UnityEngine;

public class CollectionSceneController : MonoBehaviour {

    public GameObject rareCollectionScreen;
    public GameObject collectionScreen; 

	// Use this for initialization
	void Awake () {



	}

    void Start() {

    }
	
	// Update is called once per frame
	void Update () {
        //タップされた時

        if (Input.GetMouseButtonDown(0))
        {
            Vector2 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Debug.Log(worldPoint);
            // OverlapPoint returns null when no collider covers the point, and the
            // default(Collider2D) checks below catch that before the name is read.
            var col = Physics2D.OverlapPoint(worldPoint);

            Debug.Log(col);
            if (col != default(Collider2D) && col.gameObject.name == "back_button")
            {
                goToBack();
            }
            else if (col != default(Collider2D) && col.gameObject.name == "collection_rare_button")
            {
                goToRareCollection();
            }
            else if (col != default(Collider2D) && col.gameObject.name == "collection_nomal_button")
            {
                goToCollection();
            }
        }





	}

    private void goToBack() {

        if (GameObject.Find("SceneManager")) { 
            SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
            GameObject.Find("SceneManager").GetComponent<SceneManager>().GoToTitleScene();
        }

    }
    
    private void goToCollection() {

        if (GameObject.Find("ScreenManager")) {
            SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
            // The panel is passed as its Animator, so the inspector-assigned screen object must
            // carry one.
            GameObject.Find("ScreenManager").GetComponent<ScreenManager>().OpenPanel(
                collectionScreen.GetComponent<Animator>() );
        }

    }

    private void goToRareCollection() {

        if (GameObject.Find("ScreenManager")) {
            SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
            GameObject.Find("ScreenManager").GetComponent<ScreenManager>().OpenPanel(
                rareCollectionScreen.GetComponent<Animator>());
        }

    }
}
