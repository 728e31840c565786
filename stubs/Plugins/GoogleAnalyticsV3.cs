// Stand-in of the analytics plug-in: logs screens by printing them.
using UnityEngine;

/// <summary>
/// Kept across loads like the real plug-in; a second copy destroys itself.
/// </summary>
public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static GoogleAnalyticsV3 instance;

	void Awake ()
	{
		if (instance != null && instance != this) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void LogScreen (string title)
	{
		Debug.Log ("GoogleAnalyticsV3.LogScreen " + title);
	}
}
