using UnityEngine;

/// <summary>
/// テンポに合わせて左右に振れるねこじゃらしのメトロノーム。
/// </summary>
public class NecojarashiNew : MonoBehaviour
{
    /// <summary>
    /// ゲームマネージャの GameObject。
    /// </summary>
    public GameObject gameManager;
    public float tempo;

    /// <summary>
    /// 一方に振れたときの画像。
    /// </summary>
    public Sprite necojarashi_01;
    /// <summary>
    /// 他方に振れたときの画像。
    /// </summary>
    public Sprite necojarashi_02;
    /// <summary>
    /// 振れるたびに鳴る音。
    /// </summary>
    public AudioClip necoronomeSE;

    /// <summary>
    /// メイン画像のスプライト。
    /// </summary>
    private SpriteRenderer MainSpriteRenderer = null;

    /// <summary>
    /// ねこのしっぽが偶数回かどうか。
    /// </summary>
    private bool even = false;

    private float time; //!< 変更タイミング秒数

    private float duration;

    // Start is called before the first frame update
    void Start()
    {
        MainSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        // Swings once immediately so the first beat sounds at start rather than after one full
        // beat.
        Swing();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.paused)
        {
            return;
        }
        // Time does not advance while paused, so the swing timer holds its place.
        time += Time.deltaTime;

        // tempo（BPM）に応じた1拍の時間。
        float dur = getDuration();
        if (time >= dur)
        {
            // 時間が充足したら、タイマーをリセット ＆ Swing の発動。
            time = 0;

            this.Swing();
        }
    }

    /// <summary>
    /// ねこじゃらしをイージング付きで左右に往復させる。
    /// </summary>
    void Swing()
    {
        // tempo（BPM）に応じた1拍の時間。
        float dur = getDuration();
        if (even)
        {
            // The rotation tween runs for one full beat, so each swing ends just as the next
            // begins.
            iTween.RotateTo(this.gameObject, iTween.Hash("z", 45, "time", dur, "easetype", iTween.EaseType.easeInOutSine));
            changeSprite(true);// スプライトを「ねこのしっぽ 1」に変更。
        }
        else
        {
            iTween.RotateTo(this.gameObject, iTween.Hash("z", -45, "time", dur, "easetype", iTween.EaseType.easeInOutSine));
            changeSprite(false);// スプライトを「ねこのしっぽ 2」に変更。
        }
        even = !even;// 往復回数を記録。

        // Needs an AudioSource on the same object; PlayOneShot lets overlapping swing sounds layer
        // rather than cut each other off.
        this.GetComponent<AudioSource>().PlayOneShot(necoronomeSE);
    }

    private void Karikari()
    {
    }
    /// <summary>
    /// メイン画像スプライトを引数によって変更する。
    /// </summary>
    /// <param name="plus">真ならば「ねこのしっぽ 1」、偽ならば「ねこのしっぽ 2」に変更する。</param>
    private void changeSprite(bool plus)
    {
        if (plus)
        {
            MainSpriteRenderer.sprite = necojarashi_01;// スプライトを「ねこのしっぽ 1」に変更。
        }
        else
        {
            MainSpriteRenderer.sprite = necojarashi_02;// スプライトを「ねこのしっぽ 2」に変更。
        }
    }

    /// <summary>
    /// tempo（BPM）を1拍の秒数に換算する(60f / tempo)。
    /// </summary>
    /// <returns>1拍の秒数。</returns>
    public float getDuration()
    {
        // e.g. tempo 60 gives 1 second per beat and 120 gives 0.5; zero tempo gives infinity, so
        // no further swings happen.
        return 60f / tempo;
    }

    /// <summary>
    /// tempo（BPM）を引数で与えた数値にする。
    /// </summary>
    /// <param name="value">引数で与えた数値。</param>
    public void setTempo(int value)
    {
        this.tempo = value;

    }
}
