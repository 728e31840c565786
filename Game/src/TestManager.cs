using UnityEngine;

public class TestManager : MonoBehaviour
{
    int number;

    // Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	    // This runs every frame, so anything tagged TestScreen is hidden again whenever it is
	    // enabled.
	    GameObject[] screen = GameObject.FindGameObjectsWithTag ("TestScreen");

	    foreach (GameObject obj in screen) {
	        obj.SetActive (false);
	    }
	}
}
