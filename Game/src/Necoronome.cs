/*
 * Slides this object up to y = 1 and then calls GameManager.GameReady, slides it down to y = -4 to
 * hide it, and shakes it on demand. isShowing changes as soon as a move starts, so a repeated show
 * or hide is ignored even while the first move is still running.
 */
using UnityEngine;

public class Necoronome : MonoBehaviour
{
    public GameObject gameManager;
    public bool isShowing;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ShowNecoronome()
    {
        if (isShowing)
        {
            return;
        }

        isShowing = true;
        // iTween calls ShowNecoronomeComplete by name on this object when the move ends, so
        // renaming that method stops GameReady from being called.
        iTween.MoveTo(this.gameObject, iTween.Hash("y", 1f, "time", 0.5f, "oncomplete", "ShowNecoronomeComplete", "easetype", iTween.EaseType.easeInOutCirc));//登場
    }

    public void ShowNecoronomeComplete()
    {
        gameManager.gameObject.GetComponent<GameManager>().GameReady();
    }

    public void HideNecoronome()
    {
        if (!isShowing)
        {
            return;
        }

        isShowing = false;
        iTween.MoveTo(this.gameObject, iTween.Hash("y", -4f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutCirc));//消える
    }

    public void ShakeNecoronome()
    {
        iTween.ShakePosition(this.gameObject, iTween.Hash("x", 0.2f, "time", 0.2f));//振動エフェクト
    }
}
