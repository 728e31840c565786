/*
 * Same show, hide and shake motions as Necoronome, but the show ends in GameManager.GameReady
 * through a method named ShowNecoronomeNewComplete. isShowing changes when a move starts, so a
 * second show or hide is ignored while the first is still moving.
 */
using UnityEngine;

public class Necoronome02 : MonoBehaviour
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
        // The oncomplete string must match ShowNecoronomeNewComplete exactly, because iTween finds
        // the method by name on this object.
        iTween.MoveTo(this.gameObject, iTween.Hash("y", 1f, "time", 0.5f, "oncomplete", "ShowNecoronomeNewComplete", "easetype", iTween.EaseType.easeInOutCirc));//登場
    }

    public void ShowNecoronomeNewComplete()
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
