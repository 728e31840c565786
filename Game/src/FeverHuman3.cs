/*
 * Shows an overlay that hides itself. ShowFeverHuman fades it in over 0.5 s while sliding it to x
 * = 2, then schedules HideFeverHuman 3 s later. HideFeverHuman waits a further 0.5 s, then fades
 * the overlay out and slides it to x = 5 over 1 s. Awake makes it transparent.
 */
using UnityEngine;

public class FeverHuman3 : MonoBehaviour
{

    public GameObject gameManager;

    SpriteRenderer MainSpriteRenderer;

    int spriteNumber;

    int moveDirection = 1;

    // Use this for initialization
    //..Awake() can run before Start() is executed.
    void Awake()
    {
        //..Set material alpha value to zero.
        Color color = GetComponent<Renderer>().material.color;
        color.a = 0f;
        GetComponent<Renderer>().material.color = color;


    }

    void Start()
    {

        MainSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();


    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowFeverHuman()
    {
        iTween.FadeTo(gameObject, iTween.Hash(
                    "alpha", 1.0f,
                    "time", 0.5f));

        // Each Show call schedules its own hide, so showing again within 3 s queues a second hide.
        iTween.MoveTo(gameObject, iTween.Hash(
                    "x", 2,
                    "time", 1.0f));

        //3秒後に消す
        Invoke("HideFeverHuman", 3.0f);
    }

    /// <summary>
    /// Invoked by name from ShowFeverHuman, so renaming it stops the automatic hide without a
    /// compile error. The full hide ends 4.5 s after the show started.
    /// </summary>
    public void HideFeverHuman()
    {
        iTween.FadeTo(gameObject, iTween.Hash(
                    "alpha", 0,
                    "time", 1.0f,
                    "delay", 0.5f));
        iTween.MoveTo(gameObject, iTween.Hash(
                    "x", 5,
                    "time", 1.0f,
                    "delay", 0.5f));
    }

}
