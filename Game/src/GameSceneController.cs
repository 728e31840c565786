/*
 * Slides and fades the scene object named HUD with iTween. init finds the HUD in Start, so ShowHUD
 * and HideHUD rely on Start having run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSceneController : MonoBehaviour
{

	[SerializeField]
	private Text scoreText;

	[SerializeField]
	private Text neco100Text;

	[SerializeField]
	private Text necoText;

	GameObject HUD;  

	// Use this for initialization
	void Start ()
    {
        init(); 
	}

	// Update is called once per frame
	void Update () {
		
	}

    private void init()
    {
        HUD = GameObject.Find("HUD"); 
    }

    public void ShowHUD()
    {
        iTween.FadeTo(HUD, iTween.Hash(
                    "alpha", 1,
                    "time", 0f));
        // Alpha jumps to 1 at once (time 0) while the HUD slides to y = 0 over 1 s.
        iTween.MoveTo(HUD, iTween.Hash(
                    "y", 0f,
                    "time", 1.0f));
    }

    public void HideHUD()
    {
        iTween.MoveTo(HUD, iTween.Hash(
                    "y", 3.0f,
                    "time", 1.0f));
        // The fade waits out the 1 s delay, so the HUD first reaches y = 3 and then fades,
        // finishing 1.5 s after the call.
        iTween.FadeTo(HUD, iTween.Hash(
                    "alpha", 0,
                    "time", 0.5f,
                    "delay", 1.0f));
    }
}
