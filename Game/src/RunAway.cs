/*
 * A hidden sprite that reports itself to GameManager while a necojarashi overlaps it, and that can
 * flash into view. Start sets its material alpha to 0. While an object named necojarashi or
 * necojarashiNew stays in its trigger, it calls SetNecoronomHitObj with itself. ShowNige fades it
 * to opaque in 0.1 s and then fades it back out.
 */
using UnityEngine;

public class RunAway : MonoBehaviour
{
    public GameObject gameManager;
    // Start is called before the first frame update
    void Start()
    {
        Color objectColor = GetComponent<Renderer>().material.color;
        objectColor.a = 0;

        // マテリアルに適用する
        GetComponent<Renderer>().material.color = objectColor;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D collision)
    {

    }
    void OnTriggerStay2D(Collider2D collision)
    {
        // The match uses exact object names, so renaming either scene object stops the hit from
        // being reported. Stay repeats the call on every physics step while the overlap lasts.
        if (collision.gameObject.name == "necojarashi" || collision.gameObject.name == "necojarashiNew")
        {
            gameManager.gameObject.GetComponent<GameManager>().SetNecoronomHitObj(this.gameObject);
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {

    }

    public void ShowNige()
    {
        iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 1, "time", 0.1f, "oncomplete", "HideNige"));
    }
    private void HideNige()
    {
        // The 0.1 s delay keeps the sprite fully visible briefly before the 0.1 s fade-out, about
        // 0.3 s in all.
        iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0, "time", 0.1f, "delay", 0.1f, "oncomplete", "HideNigeComplete"));
    }
    private void HideNigeComplete()
    {
    }
}
