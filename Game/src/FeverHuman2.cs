/*
 * Slides and fades an overlay along its x axis, and forwards a count to the NecoAppearCount on its
 * child named Count. Awake makes it transparent. ShowFeverHuman fades it in over 0.5 s while
 * moving it to x = 2. HideFeverHuman waits 0.5 s, then fades it out while moving it to x = 5.
 */
using UnityEngine;

public class FeverHuman2 : MonoBehaviour
{

    public GameObject gameManager;

    SpriteRenderer MainSpriteRenderer;

    //ネコが成仏した枚数からフィーバータイム開始までのカウント
    private int count = 5;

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

        // MoveTo is absolute, so the overlay ends at x = 2 wherever it started; the slide takes 1
        // s, longer than the 0.5 s fade.
        iTween.MoveTo(gameObject, iTween.Hash(
                    "x", 2,
                    "time", 1.0f));
    }

    public void HideFeverHuman()
    {
        iTween.FadeTo(gameObject, iTween.Hash(
                    "alpha", 0,
                    "time", 1.0f,
                    "delay", 0.5f));
        // Both tweens share the 0.5 s delay and the 1 s duration, so the fade and the slide end
        // together 1.5 s after the call.
        iTween.MoveTo(gameObject, iTween.Hash(
                    "x", 5,
                    "time", 1.0f,
                    "delay", 0.5f));
    }

    public void SetCount(int value)
    {
        // transform.Find looks only at direct children, so this throws if there is no child named
        // Count.
        GameObject NecoAppearCountParent = transform.Find("Count").gameObject;
        NecoAppearCountParent.GetComponent<NecoAppearCount>().countDown(value);
    }

}
