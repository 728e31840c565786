/*
 * Swings the sprite back and forth in time with tempo, read as beats per minute. Start swings
 * once, then Update counts unpaused frame time and swings again each time one beat, 60 / tempo
 * seconds, has passed. Each swing rotates to the opposite side over one beat, swaps the sprite and
 * plays sound effect 10.
 */
using UnityEngine;

public class Necojarashi : MonoBehaviour
{
    public GameObject gameManager;
    public float tempo;
    public Sprite necojarashi_01;
    public Sprite necojarashi_02;
    private SpriteRenderer MainSpriteRenderer = null;
    private bool even = false;//偶数
    private float time; //!< 変更タイミング秒数
    private float duration;

    // Start is called before the first frame update
    void Start()
    {
        MainSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        Swing();
    }

    // Update is called once per frame
    void Update()
    {
        // While paused the timer does not advance, so the beat continues from where it stopped.
        if (GameManager.paused)
        {
            return;
        }
        time += Time.deltaTime;

        float dur = getDuration();
        if (time >= dur)
        {
            // Resetting to zero drops any time past dur, so the next beat is counted from this
            // frame.
            time = 0;

            this.Swing();
        }
    }

    void Swing()
    {
        float dur = getDuration();
        // even flips after each swing. The first swing, from Start, goes to -45 with
        // necojarashi_02, and the next goes to 45 with necojarashi_01.
        if (even)
        {
            iTween.RotateTo(this.gameObject, iTween.Hash("z", 45, "time", dur, "easetype", iTween.EaseType.easeInOutSine));
            changeSprite(true);
        }
        else
        {
            iTween.RotateTo(this.gameObject, iTween.Hash("z", -45, "time", dur, "easetype", iTween.EaseType.easeInOutSine));
            changeSprite(false);
        }
        even = !even;

        SoundManager.Instance.PlaySE(10);
    }

    private void Karikari()
    {
    }
    private void changeSprite(bool plus)
    {
        if (plus)
        {
            MainSpriteRenderer.sprite = necojarashi_01;
        }
        else
        {
            MainSpriteRenderer.sprite = necojarashi_02;
        }
    }

    public float getDuration()
    {
        // With tempo 120 this gives 0.5 s per swing. With tempo 0 the float division gives
        // positive infinity, so Update never swings again after the first swing.
        return 60f / tempo;
    }

    public void setTempo(int value)
    {
        this.tempo = value;

    }
}
