using UnityEngine;

public class NotificationManager : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Unity passes true when the app is paused or sent to the background, and false on resume.
	/// </summary>
	void OnApplicationPause(bool pauseStatus){

		if (pauseStatus){
			Debug.Log("applicationWillResignActive or onPause");
		}
		else{
			Debug.Log("applicationDidBecomeActive or onResume");
		}

	}
}
