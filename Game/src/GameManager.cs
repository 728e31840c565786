/*
 * Runs one round of the cat-collecting game scene. Each frame it reads taps. During play, a tap is
 * judged by the tag of whatever object the gauge last reported: treat tags add a cat, and hazard
 * tags take away cats, a life and the combo. AppearNeco is the central step. It spawns a cat
 * prefab drawn from the in-memory list of unlocked numbers, updates necoCount and score, advances
 * the new-cat countdown and starts the 100neco sequence at each hundred. gameFaze gates input and
 * is moved by GameReady, GameStart, FeverStart and FeverEnd, Show100neco and Hide100neco, and the
 * NewNeco animation calls. Unlocks are written both to the SQLite table and to NecoAppearOkList so
 * they can be drawn at once, and the static paused flag is shared with the pause, continue and
 * how-to-play screens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Most public GameObject fields are set in the inspector. karikari, karikari2, lifeminus, nige1,
/// nige2, necoronomeNow and necoronomeNow02 are re-pointed by GameReady to children of the active
/// gauge canvas, so their inspector values only matter until the first GameReady that binds them.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Cats per hundred. Used as the score multiplier, as the 100neco trigger (necoCount % 100 ==
    /// 0) and as a label refresh point in AppearNeco and the treat branch of Update.
    /// </summary>
    private const int necoCollectNum = 100;
    /// <summary>
    /// Starting value of the new-cat countdown. AppearNeco restores it after the countdown fires,
    /// and RunawayNeco restores it when a hazard cancels the countdown.
    /// </summary>
    private const int newNecoMaxCount = 5;
    /// <summary>
    /// Integer threshold in FeverCountDown: the fever gauge grows only on ticks where the remaining
    /// time is at or below this value.
    /// </summary>
    private const int feverTimeCountDown = 3;
    /// <summary>
    /// Length in seconds of a fever that starts fresh, as opposed to one resumed from
    /// feverTimeCountDownRemain_f.
    /// </summary>
    private const float feverTimeCountDown_f = 3f;
    /// <summary>
    /// Fever begins in Update when comboCount reaches a nonzero multiple of this value, for example
    /// at 20, 40 or 60 treats in a row.
    /// </summary>
    private const int feverTimePerCombo = 20;
    private const float Show100necoTime = 3f;
    /// <summary>
    /// Y position the gauge is moved to in Awake, before it is first shown.
    /// </summary>
    private const float necoronomeStartPositionY = -3f;
    /// <summary>
    /// From this cat count upward, newly spawned regular cats switch to the Furikaeri animation.
    /// The cat whose arrival makes necoCount 50 is the first to get it.
    /// </summary>
    private const int furikaeriNum = 50;
    private const int rareNecoNumber = 0;
    private const int rareNecoRate = 1;

    /// <summary>
    /// Counts down one per treat while isNewNecoCountDown is set. It starts at newNecoMaxCount, and
    /// going below 0 releases the new cat.
    /// </summary>
    private int newNecoCount = newNecoMaxCount;
    /// <summary>
    /// Lives left. A lifeminus hit lowers it by one, and Continue sets it back to 3.
    /// </summary>
    private int lifeValue = 3;

    // ポーズ中フラグ
    public static bool paused = false;

    // GameSceneController
    public GameObject SceneController;

    // 背景
    public GameObject background;

    // 猫じゃらし
    public GameObject nekojarashi;

    /*猫のおやつ*/
    public GameObject karikari;
    /// <summary>
    /// Second treat target. Only the canvas 02 and 03 layouts bind it. Its tag "karikari2" is lower
    /// case, unlike "Karikari", and Update compares tags with exact string equality.
    /// </summary>
    public GameObject karikari2;

    // 逃げ（5匹）
    public GameObject nige1;

    // 逃げ（10匹）
    public GameObject nige2;

    // 逃げ（5匹）NEW
    public GameObject nige1New;

    // 逃げ（10匹）NEW
    public GameObject nige2New;

    // 猫の恩返し
    public GameObject necoronome;

    // 猫の恩返し（FEVER）
    public GameObject necoronomeFever;

    // 猫の恩返し（現在猫数）
    public GameObject necoronomeNow;

    // 猫の恩返し（現在猫数02）
    public GameObject necoronomeNow02;

    // ライフ減
    public GameObject lifeminus;

    // ライフゲージ
    public GameObject lifeGauge;

    // フィーバーおじさん
    public GameObject feverHuman;
    /// <summary>
    /// feverHuman2 shows the new-cat countdown with the current newNecoCount. feverHuman3 is shown
    /// whenever a new cat is scheduled through DelayNewNeco.
    /// </summary>
    public GameObject feverHuman2;
    public GameObject feverHuman3;

    // パーティクルエミッター
    public GameObject NecoAppearParticle;

    // スクリーンマネージャ
    public GameObject screenManager;
    /// <summary>
    /// Pause, result and continue panels are opened through ScreenManager.OpenPanel using each
    /// panel's Animator, and closed with CloseCurrent.
    /// </summary>
    public GameObject pauseScreen;
    public GameObject pauseScreenShot;
    public GameObject pauseScore;
    public GameObject resultScreen;
    public GameObject continueScreen;
    public GameObject continueScore;
    public GameObject necoManager;
    /// <summary>
    /// Source of unlock decisions. CheckNecoNumber guards each fixed unlock, and CheckNewNeco,
    /// newNecoIndex and AppearNecoFlg drive the score-based new cats.
    /// </summary>
    public NecoManager NecoManagerScript;

    /// <summary>
    /// How-to-play panel. GameReady shows it on the first play, and HowToPlayClose hides it and
    /// starts play.
    /// </summary>
    public GameObject howToPlay;

    /// <summary>
    /// Holds the gauge object reported through SetNecoronomHitObj. Its tag at the moment of a tap
    /// decides the outcome in the Playing branch of Update. When it is null, a tap in play does
    /// nothing.
    /// </summary>
    private GameObject necoronomeHitObj;

    /// <summary>
    /// Current Necojarashi tempo. It starts at 70 and is reset to 70 by Continue and Show100neco.
    /// Update raises it by 10 on every tenth treat.
    /// </summary>
    private int tempoValue;

    public GameObject neco100CountImage;
    public GameObject comboCountImage;
    public GameObject combo;

    private bool bg100necoShow;
    private bool isNewNecoCountDown;

    /// <summary>
    /// Treats tapped in a row outside fever. Every hazard sets it back to 0. Fever taps do not
    /// change it.
    /// </summary>
    private int comboCount;

    /// <summary>
    /// Total treats tapped this scene. Hazards do not reset it. Every tenth value steps the tempo
    /// up.
    /// </summary>
    private int karikariCount;

    /// <summary>
    /// Fever time bar. FeverCountDown grows its x scale from the value HideGuage left, which is 0.
    /// </summary>
    public GameObject countGuage;

    // フィーバータイムの猶予
    private float feverTimeCountDownRemain_f;
    /// <summary>
    /// Combo value at which the last fever started. Without it, Update would restart fever on every
    /// frame in which comboCount sits on the same multiple of 20. Hazards clear it so the same
    /// multiple can trigger again.
    /// </summary>
    private int feverTimeInCombo;
    /// <summary>
    /// Completed hundreds. It is raised only in ScoreCountnimationStart, feeds the score formula
    /// and picks the gauge canvas in GameReady and the fever gauge path in ShowNecoronomFever.
    /// </summary>
    private int neco100Count;

    // 現在のスコアー
    public int score;

    /// <summary>
    /// Cats counted on screen. AppearNeco raises it, RunawayNeco lowers it with a floor of 0, and
    /// Clean100neco zeroes it. ScoreCountnimationStart may also lift 99 to 100.
    /// </summary>
    public int necoCount;

    // 100neco表示中フラグ
    private bool IsShowing100neco;

    // フィーバータイム中フラグ
    private bool IsFeverTime;

    // NEW NECO表示中フラグ
    private bool IsShowingNewNeco;

    // ゲーム状態
    private GameFaze gameFaze;

    // 100necoロゴ
    public GameObject logo100neco;

    // 100necoクラッカー
    private GameObject cracker100neco;

    // FEVERTIMEロゴ
    private GameObject Fevertime;

    // フィーバー背景
    private GameObject fevertimeBackground;

    // SQLiteManager
    public GameObject UserDataDb;
    /// <summary>
    /// Database components. UserDataSqlite holds play count and the saved score, and NecoDataSqlite
    /// holds the table of unlocked cat numbers.
    /// </summary>
    public UserDataSqlite UserDataDbSqlite;
    public GameObject NecoAppearDataDb;
    public NecoDataSqlite NecoAppearDataDbSqlite;

    // 開放済猫ナンバーデータ
    private DataTable NecoAppearOk;

    // NEW-NECO GET!
    public bool newNecoGetFlg;

    // 図鑑ページ
    public GameObject CollectionScene;
    /// <summary>
    /// Rare collection page. ChangeCollection shows it for value 1, and HideCollection hides it
    /// together with the normal page.
    /// </summary>
    public GameObject RareCollectionScene;

    /// <summary>
    /// Parent objects whose children are the built digit images. Destroying those children clears
    /// the display before the count is set again.
    /// </summary>
    public GameObject NecoCountImage;
    public GameObject ScoreImage;

    // 新規獲得NECONO
    public int newNecoVal;

    // フィーバー時コンボ
    public int FeverComboVal;

    // コメント欄用背景
    public GameObject bgTitle;

    // 猫毎のプレハブ
    public GameObject necoPrefab1;
    public GameObject necoPrefab2;
    public GameObject necoPrefab3;
    public GameObject necoPrefab4;
    public GameObject necoPrefab5;
    public GameObject necoPrefab6;
    public GameObject necoPrefab7;
    public GameObject necoPrefab8;
    public GameObject necoPrefab9;
    public GameObject necoPrefab10;
    public GameObject necoPrefab11;
    public GameObject necoPrefab12;
    public GameObject necoPrefab13;
    public GameObject necoPrefab14;
    public GameObject necoPrefab15;
    public GameObject necoPrefab16;
    public GameObject necoPrefab17;
    public GameObject necoPrefab18;
    public GameObject necoPrefab19;
    public GameObject necoPrefab20;
    public GameObject necoPrefab21;
    public GameObject necoPrefab22;
    public GameObject necoPrefab23;
    public GameObject necoPrefab24;
    public GameObject necoPrefab25;
    public GameObject necoPrefab26;
    public GameObject necoPrefab27;
    public GameObject necoPrefab28;
    public GameObject necoPrefab29;
    public GameObject necoPrefab30;
    public GameObject necoPrefab31;
    public GameObject necoPrefab32;

    /// <summary>
    /// Effect spawned just in front of the background on each cat appearance and destroyed after
    /// one second.
    /// </summary>
    public GameObject karikariFood;

    // Fever時背景画像
    public GameObject FeverBg;

    /// <summary>
    /// Text components that render the cat count, the seven-digit score and the combo number.
    /// </summary>
    public GameNecoCount NecoCountImageText;
    public GameScoreTotal ScoreImageText;
    public ComboCount ComboCountImageText;

    // 撤収のお知らせ用フラグ
    private bool RunAwayFlg;

    private static Action<bool> lowMemoryCallback;

    // 開放済み猫ナンバーリスト
    List<int> NecoAppearOkList = new List<int>();

    /// <summary>
    /// paused is static, so it survives a scene reload. Clearing it here means a scene reloaded by
    /// GameRestart never starts frozen, even if the previous scene was left paused.
    /// </summary>
    private void Awake()
    {
        paused = false;
        // The gauge is moved to the start height before init, and Start later calls GameReady,
        // which shows it from that position.
        necoronome.transform.position = new Vector3(necoronome.transform.position.x, necoronomeStartPositionY, necoronome.transform.position.z);
        // Runs in Awake so that Fevertime is found and hidden before Start or any Update uses it.
        init();
    }

    // Use this for initialization
    void Start()
    {
        // The screen view is logged only when the analytics singleton exists, so the scene also
        // runs without it.
        if (GoogleAnalyticsV3.instance)
        {
            GoogleAnalyticsV3.instance.LogScreen("GameScene");
        }

        // RunAwayFlg and FeverComboVal are zeroed per scene, so a fever unlock count never carries
        // over from an earlier round.
        RunAwayFlg = false;
        FeverComboVal = 0;

        // Every round starts the Necojarashi tempo at 70. Update raises it, and Continue and
        // Show100neco restore it.
        tempoValue = 70;
        nekojarashi.gameObject.GetComponent<Necojarashi>().setTempo(tempoValue);

        // The combo label stays hidden until ShowComboCount first shows it at a combo of 5 or
        // more.
        combo.SetActive(false);

        // neco100Count is still 0 here, so the hundreds label starts at "0".
        neco100CountImage.GetComponent<neco100Count>().SetText(string.Format("{0:0}", neco100Count));

        // 開放済みテーブルようDBリセット
        NecoAppearDataDbSqlite.resetNeco();

        // 開放済み猫ナンバーデータ取得
        DataTable db = NecoAppearDataDbSqlite.getNecoAppearOk();

        // Each row's id becomes one entry in NecoAppearOkList. AppearNeco draws uniformly over
        // list entries, so a number listed twice is drawn twice as often.
        foreach (DataRow row in db.Rows)
        {
            int necoNumber = (int)row["id"];
            NecoAppearOkList.Add(necoNumber);
        }

        // score is still 0, so the label reads "0000000". The cat counter reads "0".
        ScoreImageText.SetText(string.Format("{0:0000000}", score));
        NecoCountImageText.SetText(string.Format("{0:0}", necoCount));

        // 再生回数が数に達した場合
        DataTable playStartCountDb = UserDataDbSqlite.getPlayStartCount();

        // After 150 plays, cat 23 is unlocked if NecoManager's check passes. It is stored in the
        // database and added to the in-memory list so it can be drawn this session. Update then
        // shows it once the phase is not 100neco.
        if ((int)playStartCountDb[0]["play_count"] >= 150 && NecoManagerScript.CheckNecoNumber(NecoNumber.NIGIRI))
        {
            // NEW NECO GET!
            newNecoVal = 23;

            // 開放済みテーブルに登録
            NecoAppearDataDbSqlite.updateNecoAppear(newNecoVal);

            // 開放済みテーブルに追加
            NecoAppearOkList.Add(newNecoVal);
        }

        // GameReady runs only after the unlocked list is loaded, so every cat drawn once play
        // begins comes from the full list.
        GameReady();
    }

    // Update is called once per frame
    void Update()
    {
        // Only this method honours the flag. Coroutines already running, such as FeverCountDown or
        // DelayNewNeco, keep counting while paused.
        if (paused)
        {
            // タッチ操作停止
            return;
        }

        // newNecoVal acts as a one-shot request. It is cleared right away so the new cat is
        // scheduled only once.
        if (gameFaze != GameFaze.GameFaze100neco && newNecoVal != 0)
        {
            // NEW NECO!
            ShowFeverHuman3();
            StartCoroutine(DelayNewNeco(1.5f, newNecoVal));
            newNecoVal = 0;
        }

        // The phase is checked for Playing, so the inner test against Fever below is always true
        // when reached.
        if (gameFaze == GameFaze.GameFazePlaying && comboCount > 0 && (comboCount % feverTimePerCombo == 0) && comboCount != feverTimeInCombo)
        {
            if (gameFaze != GameFaze.GameFazeFever)
            {
                // Coming from Playing, the fever character is moved back to its default position
                // before the fever display appears.
                feverHuman.gameObject.GetComponent<FeverHuman>().setDefaultPosition();
            }
            feverTimeInCombo = comboCount;
            // The phase switches to Fever at once, so the next tap already takes the fever branch.
            // IsFeverTime and the countdown are set only when FeverStart is called.
            gameFaze = GameFaze.GameFazeFever;
            Fevertime.SetActive(true);
            ShowNecoronomFever(false);
        }

        // Input is handled once, on the frame the button goes down. Holding and releasing are
        // handled further below.
        if (Input.GetMouseButtonDown(0))
        {
            //　クリック位置取得（hitpositionがクリック位置）
            Vector3 hitposition = Input.mousePosition;
            hitposition.z = 10.0f;

            // The screen position is turned into a world point, and OverlapPoint returns a 2D
            // collider at that point, if there is one.
            Vector2 touchPointU = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Collider2D hitCollider = Physics2D.OverlapPoint(touchPointU);

            //　クリック位置に物体がある場合、その物体の名前を取得する
            if (hitCollider != null)
            {
                // Taps on the objects named "ad" or "Pause" stop here, so they are never also
                // counted as a gauge hit or a fever tap.
                if (hitCollider.gameObject.name == "ad")
                {
                    return;
                }

                if (hitCollider.gameObject.name == "Pause")
                {
                    GamePause();
                    return;
                }

            }

            // In play the outcome depends only on the tag of necoronomeHitObj, not on where the
            // tap landed. Any tap that was not on "ad" or "Pause" counts.
            if (gameFaze == GameFaze.GameFazePlaying)
            {
                if (necoronomeHitObj)
                {
                    if (necoronomeHitObj.gameObject.tag == "Karikari" || necoronomeHitObj.gameObject.tag == "karikari2")
                    {
                        // クリックしたおやつを開く
                        if (necoronomeHitObj.gameObject.tag == "Karikari")
                        {
                            karikari.gameObject.GetComponent<Karikari>().ShowKarikari();
                        }
                        else
                        {
                            karikari2.gameObject.GetComponent<Karikari02>().ShowKarikari();
                        }

                        // The combo goes up before AppearNeco, so the ShowComboCount coroutine
                        // started there already sees the new value.
                        comboCount++;


                        // The combo label is refreshed at 10 and 100 here. ShowComboCount, started
                        // from AppearNeco, refreshes it at 5 and above outside fever.
                        if (comboCount == 10 || comboCount == necoCollectNum)
                        {
                            ComboCountImageText.SetText(string.Format("{0}", comboCount));
                        }

                        // One treat tap adds exactly one cat.
                        AppearNeco();

                        karikariCount++;

                        SoundManager.Instance.PlaySE(8);

                        // 猫じゃらしスピードアップ
                        if (karikariCount % 10 == 0)
                        {
                            // The tempo goes up by 10 on every tenth treat while it is below 120.
                            // From 70 it reaches 80, 90, 100, 110 and then 120 on the fiftieth
                            // treat, and stays there.
                            int currentTempo = (int)nekojarashi.gameObject.GetComponent<Necojarashi>().tempo;
                            if (currentTempo < 120)
                            {
                                nekojarashi.gameObject.GetComponent<Necojarashi>().setTempo(currentTempo + 10);
                            }
                        }
                    }
                    else if (necoronomeHitObj && necoronomeHitObj.gameObject.tag == "5nige")
                    {
                        // にゃんと？よんひき「にげてしまった」
                        nige1.gameObject.GetComponent<RunAway>().ShowNige();
                        // Up to five of the most recently counted cats run away. RunawayNeco
                        // clamps the number to necoCount.
                        StartCoroutine(RunawayNeco(5));
                        comboCount = 0;
                        feverTimeInCombo = 0;
                        SoundManager.Instance.PlaySE(11);
                        // Every hazard ends with countReset, which removes the combo digits and
                        // hides the combo label.
                        countReset();
                    }
                    else if (necoronomeHitObj && necoronomeHitObj.gameObject.tag == "10nige")
                    {
                        // にゃんと？じゅっぴき「にげてしまった」
                        nige2.gameObject.GetComponent<RunAway>().ShowNige();
                        // The same as the five-cat hazard, with up to ten cats and a different
                        // sound.
                        StartCoroutine(RunawayNeco(10));
                        comboCount = 0;
                        feverTimeInCombo = 0;
                        SoundManager.Instance.PlaySE(12);
                        countReset();
                    }
                    else if (necoronomeHitObj && necoronomeHitObj.gameObject.tag == "lifeminus")
                    {
                        // ライフが減る
                        necoronome.gameObject.GetComponent<Necoronome>().ShakeNecoronome();
                        lifeminus.gameObject.GetComponent<LifeMinus>().ShowLifeMinus();
                        // Starting from 3, three hits reach 0, and below 1 the continue screen
                        // opens.
                        lifeValue -= 1;
                        lifeGauge.gameObject.GetComponent<Life>().ChangeLife(lifeValue);

                        // GameContinue pauses the game and opens the continue panel. Continue
                        // later restores three lives.
                        if (lifeValue < 1)
                        {
                            GameContinue();
                        }

                        comboCount = 0;
                        feverTimeInCombo = 0;
                        SoundManager.Instance.PlaySE(9);
                        countReset();
                    }
                }
            }
            else if (gameFaze == GameFaze.GameFazeFever)
            {
                // フィーバータイム中

                FeverComboVal += 1;

                // 猫アピア記録用
                if (FeverComboVal == 40 && NecoManagerScript.CheckNecoNumber(NecoNumber.HIJIKI))
                {
                    // NEW NECO GET!
                    newNecoVal = 29;

                    // 開放済みテーブルに登録
                    NecoAppearDataDbSqlite.updateNecoAppear(newNecoVal);

                    // 開放済みテーブルに追加
                    NecoAppearOkList.Add(newNecoVal);
                }

                // クリックしてフィーバー観覧Onに
                necoronomeFever.gameObject.GetComponent<NecoronomeFever>().ShowFeverOn();

                // フィーバータイム中のフィーバーおじさんアニメ
                feverHuman.gameObject.GetComponent<FeverHuman>().FeverAction();

                // In fever each press adds a cat without checking necoronomeHitObj, and comboCount
                // stays untouched, so the combo resumes at its pre-fever value. FeverComboVal must
                // equal exactly 40 for the fever unlock check, so that check runs at most once per
                // fever because FeverEnd zeroes the value.
                AppearNeco();
            }
        }

        // While the button is held during fever, the fever display is switched on again every
        // frame.
        if (Input.GetMouseButton(0) && gameFaze == GameFaze.GameFazeFever)
        {
            necoronomeFever.gameObject.GetComponent<NecoronomeFever>().ShowFeverOn();
        }

        if (Input.GetMouseButtonUp(0) && gameFaze == GameFaze.GameFazeFever)
        {
            // なにもなし
        }
    }

    private void OnGUI()
    {
    }

    /// <summary>
    /// Runs once, from Awake.
    /// </summary>
    void init()
    {
        // GameObject.Find only returns active objects, so "Fevertime" must be active in the scene
        // at load. It is hidden right after being found.
        Fevertime = GameObject.Find("Fevertime");

        Fevertime.SetActive(false);
    }

    /// <summary>
    /// Started once per AppearNeco call. Outside fever, at a combo of 5 or more, it refreshes the
    /// label, runs the combo unlock checks, fades the label in over 0.1 s, holds it for 0.5 s and
    /// fades it out over 1.5 s. Below 5, or during fever, it only hides the label.
    /// </summary>
    IEnumerator ShowComboCount(GameObject obj)
    {
        if (gameFaze != GameFaze.GameFazeFever && comboCount >= 5)
        {
            ComboCountImageText.SetText(string.Format("{0}", comboCount));

            // The unlock checks run on every combo display from 5 upward, so they rely on
            // CheckNecoNumber to stop repeat unlocks. The 250 check comes first, so a combo at or
            // above 250 never reaches the 150 branch in the same call.
            if (comboCount >= 250 && NecoManagerScript.CheckNecoNumber(NecoNumber.DONMILK))
            {
                // NEW NECO GET!
                newNecoVal = 31;

                // 開放済みテーブルに登録
                NecoAppearDataDbSqlite.updateNecoAppear(newNecoVal);

                // 開放済みテーブルに追加
                NecoAppearOkList.Add(newNecoVal);

            }
            else if (comboCount >= 150 && NecoManagerScript.CheckNecoNumber(NecoNumber.SASAMIANDGINJI))
            {
                // NEW NECO GET!
                newNecoVal = 20;

                // 開放済みテーブルに登録
                NecoAppearDataDbSqlite.updateNecoAppear(newNecoVal);

                // 開放済みテーブルに追加
                NecoAppearOkList.Add(newNecoVal);
            }

            // The fade starts 0.1 s after the label text is set. With fast taps, several of these
            // coroutines overlap, each with its own fade.
            yield return new WaitForSeconds(0.1f);

            combo.SetActive(true);

            float fadeime = 1.5f;

            iTween.FadeTo(combo, iTween.Hash("alpha", 1f, "time", 0.1f));

            yield return new WaitForSeconds(0.5f);

            iTween.FadeTo(combo, iTween.Hash("alpha", 0f, "time", fadeime));
        }
        else
        {
            // Hiding the label only when it is active avoids a redundant SetActive call on every
            // low-combo tap.
            if (combo.activeSelf)
            {
                combo.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Destroys the given object one second after it is started as a coroutine.
    /// </summary>
    IEnumerator ParticleDestroy(GameObject obj)
    {
        yield return new WaitForSeconds(1.0f);

        Destroy(obj);
    }

    /*
     * 表示猫オブジェクトの取得
     * 
     */
    public void SetNecoronomHitObj(GameObject obj)
    {
        // Only a reference is stored. Update reads it on the next tap, so the gauge decides what a
        // tap hits by calling this before the player taps.
        necoronomeHitObj = obj;
    }

    // 最初の猫さん達が下がっていく
    public void GameReady()
    {
        // Ready ignores taps. Play only resumes when GameStart sets Playing.
        gameFaze = GameFaze.GameFazeReady;

        // During fever the gauge is left alone, because the fever gauge is the one on show.
        if (!IsFeverTime)
        {
            // When the gauge is not showing, this call only lays it out and shows it, and the
            // phase stays Ready. The else branch, taken when it is already showing, is where play
            // actually begins: either the how-to-play panel or GameStart.
            if (!necoronome.gameObject.GetComponent<Necoronome>().isShowing)
            {
                // The gauge layout rotates with neco100Count. Canvas 01 is used at 0 and at
                // multiples of 3, canvas 03 at other even counts, and canvas 02 otherwise. The hit
                // targets (karikari, hazards, counters) are re-bound to the active canvas each
                // time.
                if (neco100Count % 3 == 0 || neco100Count == 0)
                {
                    GameObject necoronome01Canvas = necoronome.transform.Find("necoronomeCanvas01").gameObject;
                    necoronome01Canvas.SetActive(true);
                    necoronome.gameObject.GetComponent<Necoronome>().ShowNecoronome();
                    // Canvas 01 has no karikari_on02, so karikari2 keeps whatever it was last
                    // bound to.
                    karikari = necoronome01Canvas.transform.Find("karikari_on").gameObject;
                    lifeminus = necoronome01Canvas.transform.Find("lifeminus_on").gameObject;
                    nige1 = necoronome01Canvas.transform.Find("5nige_on").gameObject;
                    nige2 = necoronome01Canvas.transform.Find("10nige_on").gameObject;
                    necoronomeNow = necoronome01Canvas.transform.Find("necoronome_now").gameObject;

                    GameObject necoronome02Canvas = necoronome.transform.Find("necoronomeCanvas02").gameObject;
                    necoronome02Canvas.SetActive(false);

                    GameObject necoronome03Canvas = necoronome.transform.Find("necoronomeCanvas03").gameObject;
                    necoronome03Canvas.SetActive(false);
                }
                else if (neco100Count % 2 == 0)
                {
                    GameObject necoronome03Canvas = necoronome.transform.Find("necoronomeCanvas03").gameObject;
                    // Both the Canvas component and its GameObject are switched on, so the layout
                    // shows even if only the Canvas had been disabled.
                    necoronome03Canvas.GetComponent<Canvas>().enabled = true;
                    necoronome03Canvas.SetActive(true);
                    karikari = necoronome03Canvas.transform.Find("karikari_on").gameObject;
                    karikari2 = necoronome03Canvas.transform.Find("karikari_on02").gameObject;
                    lifeminus = necoronome03Canvas.transform.Find("lifeminus_on").gameObject;
                    nige1 = necoronome03Canvas.transform.Find("5nige_on").gameObject;
                    nige2 = necoronome03Canvas.transform.Find("10nige_on").gameObject;
                    necoronomeNow = necoronome03Canvas.transform.Find("necoronome_now").gameObject;
                    necoronomeNow02 = necoronome03Canvas.transform.Find("necoronome_now2").gameObject;

                    GameObject necoronome01Canvas = necoronome.transform.Find("necoronomeCanvas01").gameObject;
                    necoronome01Canvas.SetActive(false);

                    GameObject necoronome02Canvas = necoronome.transform.Find("necoronomeCanvas02").gameObject;
                    necoronome02Canvas.SetActive(false);
                }
                else
                {
                    GameObject necoronome02Canvas = necoronome.transform.Find("necoronomeCanvas02").gameObject;
                    necoronome02Canvas.GetComponent<Canvas>().enabled = true;
                    necoronome02Canvas.SetActive(true);
                    karikari = necoronome02Canvas.transform.Find("karikari_on").gameObject;
                    karikari2 = necoronome02Canvas.transform.Find("karikari_on02").gameObject;
                    lifeminus = necoronome02Canvas.transform.Find("lifeminus_on").gameObject;
                    nige1 = necoronome02Canvas.transform.Find("5nige_on").gameObject;
                    nige2 = necoronome02Canvas.transform.Find("10nige_on").gameObject;
                    necoronomeNow = necoronome02Canvas.transform.Find("necoronome_now").gameObject;
                    necoronomeNow02 = necoronome02Canvas.transform.Find("necoronome_now2").gameObject;

                    GameObject necoronome01Canvas = necoronome.transform.Find("necoronomeCanvas01").gameObject;
                    necoronome01Canvas.SetActive(false);
                    GameObject necoronome03Canvas = necoronome.transform.Find("necoronomeCanvas03").gameObject;
                    necoronome03Canvas.SetActive(false);
                }
                necoronome.gameObject.GetComponent<Necoronome>().ShowNecoronome();
            }
            else
            {
                // 初回プレイ時は操作説明を表示する
                DataTable db = UserDataDbSqlite.getPlayStartCount();

                // A play count of 1 marks the first play. The game is paused behind the
                // how-to-play panel, and HowToPlayClose raises the count so the panel is not shown
                // again.
                if ((int)db[0]["play_count"] == 1)
                {
                    paused = true;

                    Application.CaptureScreenshot("screenshot.png");

                    howToPlay.SetActive(true);
                }
                else
                {
                    GameStart();
                }
            }
        }
    }

    public void GameStart()
    {
        // The only place in this class that sets the Playing phase. GameReady reaches it directly
        // or through HowToPlayClose.
        gameFaze = GameFaze.GameFazePlaying;
    }

    /*
     * ゲームリスタート
     * 
     */
    public void GameRestart()
    {
        // The static flag is cleared before the reload so the new scene is not paused.
        paused = false;

        // 開放した猫ナンバーデータを削除する
        NecoAppearDataDb.GetComponent<NecoDataSqlite>().resetNeco();

        // 開放済みテーブルリセット
        NecoAppearDataDbSqlite.resetNeco();


        // 再生回数インクリメント
        UserDataDbSqlite.updatePlayCount();

        // ゲームシーン再読み込み
        Application.LoadLevel((int)SceneEnum.SceneGame);
    }

    /*
     * ゲーム結果表示
     * 
     */
    public void GameResult()
    {
        // The Result phase matches none of the tap branches in Update, so taps stop affecting the
        // game.
        gameFaze = GameFaze.GameFazeResult;

        // スクリーンショット
        Application.CaptureScreenshot("screenshot.png");

        screenManager.gameObject.GetComponent<ScreenManager>().OpenPanel(resultScreen.gameObject.GetComponent<Animator>());
    }

    /*
     * PAUSE画面開く
     * 
     */
    void openPause()
    {
        // Called by name through Invoke in GamePause, so renaming this method would stop the pause
        // panel from opening without a compile error.
        pauseScreenShot.gameObject.GetComponent<PauseScreenShot>().initScreenShot();

        pauseScore.gameObject.GetComponent<PauseScore>().initScore();

        screenManager.gameObject.GetComponent<ScreenManager>().OpenPanel(pauseScreen.gameObject.GetComponent<Animator>());

    }

    /*
     * ゲームポーズ
     * 
     */
    public void GamePause()
    {
        if (!paused)
        {
            // Pausing frees memory and unloads unused assets before taking the screenshot.
            GC.Collect();
            Resources.UnloadUnusedAssets();

            Application.CaptureScreenshot("screenshot.png");

            paused = true;
            // The score is stored before the pause panel builds its score display one second
            // later.
            UserDataDbSqlite.setNowScore(score);

            SoundManager.Instance.PlaySE(14);
            // openPause runs after a one-second delay, which gives CaptureScreenshot time to write
            // the file before the pause panel reads it.
            Invoke("openPause", 1.0f);
        }
        else
        {

            // Resuming clears the digit objects built under pauseScore so that the next pause
            // starts with a fresh score display.
            foreach (Transform child in pauseScore.transform)
            {
                Destroy(child.gameObject);
            }

            paused = false;

            screenManager.gameObject.GetComponent<ScreenManager>().CloseCurrent();

            // On resume, a pending new cat of type Other is shown 1.5 s later. The appear
            // condition is then cleared so it is not shown again on the next resume.
            if (NecoManagerScript.CheckNewNeco(CheckNewNecoType.Other))
            {
                ShowFeverHuman3();
                int newNecoIndex = NecoManagerScript.newNecoIndex;
                StartCoroutine(DelayNewNeco(1.5f, newNecoIndex));

                // NEW NECO GET!フラグは下げておく
                NecoManagerScript.SetNecoAppearCondition(NecoAppearCondition.Empty);
            }
            SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
        }

    }

    /// <summary>
    /// The phase is left as it was. Only the paused flag stops Update while the continue panel is
    /// open.
    /// </summary>
    public void GameContinue()
    {
        GC.Collect();
        Resources.UnloadUnusedAssets();

        // スクリーンショット
        Application.CaptureScreenshot("screenshot.png");

        paused = true;
        UserDataDbSqlite.setNowScore(score);

        continueScore.gameObject.GetComponent<ContinueScore>().initScore();

        screenManager.gameObject.GetComponent<ScreenManager>().OpenPanel(continueScreen.gameObject.GetComponent<Animator>());


    }
    /// <summary>
    /// Restores three lives and the starting tempo, closes the continue panel and clears its score
    /// digits. Combo and cat count are kept.
    /// </summary>
    public void Continue()
    {
        lifeValue = 3;
        lifeGauge.gameObject.GetComponent<Life>().ChangeLife(lifeValue);

        screenManager.gameObject.GetComponent<ScreenManager>().CloseCurrent();

        tempoValue = 70;
        nekojarashi.gameObject.GetComponent<Necojarashi>().setTempo(tempoValue);

        // The dialog callback is empty, so closing the dialog has no effect on the game.
        DialogManager.Instance.SetLabel("OK", "OK", "OK");

        foreach (Transform child in continueScore.transform)
        {
            Destroy(child.gameObject);
        }

        DialogManager.Instance.ShowSubmitDialog("ライフ復活！スタートするよ", delegate (bool result)
        {

        });

        // Continue ends by calling GamePause. Because GameContinue set paused to true, this takes
        // the resume branch, which unpauses and closes the panel.
        GamePause();
    }

    /*
     * 現在猫数を出す
     * 
     */
    public void ShowNecoronomeNow()
    {
        // necoronomeNow is whatever GameReady last bound, so these calls act on the gauge canvas
        // that is currently active.
        necoronomeNow.gameObject.GetComponent<NecoronomeNow>().ShowNecoronomeNow();
    }

    /*
     * 現在猫数を隠す
     * 
     */
    public void HideNecoronomeNow()
    {
        necoronomeNow.gameObject.GetComponent<NecoronomeNow>().HideNecoronomeNow();
    }

    /*
     * 現在猫数を出す02
     * 
     */
    public void ShowNecoronomeNow02()
    {
        // Canvas 01 never binds necoronomeNow02, so in that layout this acts on the object bound
        // by an earlier layout, or on the inspector value.
        necoronomeNow02.gameObject.GetComponent<NecoronomeNow02>().ShowNecoronomeNow();
    }

    /*
     * 現在猫数を隠す02
     * 
     */
    public void HideNecoronomeNow02()
    {
        necoronomeNow02.gameObject.GetComponent<NecoronomeNow02>().HideNecoronomeNow();
    }

    /// <summary>
    /// Order matters. The count and score are updated first, then the cat number is chosen, and the
    /// new-cat countdown may replace it. After spawning, the hundred check and the combo display
    /// run on the updated count.
    /// </summary>
    public void AppearNeco()
    {
        // おやつ出現エフェクト
        GameObject foodPart = (GameObject)Instantiate(karikariFood, new Vector3(background.gameObject.transform.position.x, background.gameObject.transform.position.y, background.gameObject.transform.position.z - 0.01f),
                                                            Quaternion.identity);
        // The treat effect removes itself after one second. Nothing else holds a reference to it.
        Destroy(foodPart, 1f);

        necoCount++;
        if (necoCount == 10 || necoCount == necoCollectNum)
        {
            NecoCountImageText.SetText(string.Format("{0:0}", necoCount));

            NecoCountImageText.SetText(string.Format("{0:0}", necoCount));
        }
        NecoCountImageText.SetText(string.Format("{0:0}", necoCount));

        // Score is the number of completed hundreds times 100 plus the cats on screen. For
        // example, neco100Count 2 and necoCount 37 give 237, shown as "0000237".
        score = (neco100Count * necoCollectNum) + necoCount;

        ScoreImageText.SetText(string.Format("{0:0000000}", score));


        // show neco

        int necoNumber = UnityEngine.Random.Range(0, NecoAppearOkList.Count);
        int val = NecoAppearOkList[necoNumber];

        bool isNewNew = false;

        // NECO COUNT100の倍数
        NecoManagerScript.SetNecoCount(score);

        // 100の倍数の出現率計算のためいったんコールして値取得
        if (NecoManagerScript.CheckNewNeco(CheckNewNecoType.ScoreCount))
        {
            // Once set, the flag stays on until the countdown fires below or a hazard cancels it
            // in RunawayNeco.
            isNewNecoCountDown = true;
        }

        // NEW NECO!カウントダウン
        if (isNewNecoCountDown)
        {
            // FeverHuman2 reads the count before the decrement. Six treats therefore show 5, 4, 3,
            // 2, 1 and 0, and the sixth treat also releases the cat.
            ShowFeverHuman2();
            newNecoCount--;
        }

        // Once a new-neco countdown has begun, newNecoCount drops by one per treat from 5
        // (newNecoMaxCount). The new cat appears on the tap after it reaches 0, which is the sixth
        // treat, and the counter and flag are then reset.
        if (newNecoCount < 0)
        {
            // 100の倍数以外でもNEW NECO GET!猫さんの出現判定
            NecoManagerScript.CheckNewNeco(CheckNewNecoType.ScoreCount);

            // NEW NECO出現!
            val = NecoManagerScript.newNecoIndex;
            isNewNew = true;
            newNecoCount = newNecoMaxCount;
            isNewNecoCountDown = false;
        }

        GameObject necoObj = null;
     
        // Each axis first gets a magnitude between 0 and 3, and the sign flips below.
        float posX = UnityEngine.Random.Range(0f, 3f);
        float posY = UnityEngine.Random.Range(0f, 3f);

        // Range(0, 2) < 1 gives roughly even odds of flipping each axis. The cat then lands
        // anywhere in a square of ±3 world units.
        if (UnityEngine.Random.Range(0f, 2f) < 1.0f)
        {
            posX *= -1f;
        }

        if (UnityEngine.Random.Range(0f, 2f) < 1.0f)
        {
            posY *= -1f;
        }

        // Each later cat gets a slightly smaller z so that it draws in front of the earlier ones.
        // For example, cat 50 sits at -0.1 - 0.005 = -0.105.
        float posZ = -0.1f + ((float)(necoCount) * -0.0001f);

        // A new cat is created at a fixed spot by CreateNewNeco. A regular cat goes to the random
        // position.
        if (isNewNew)
        {
            // NEW NECO!
            necoObj = CreateNewNeco(val);
        }
        else
        {
            // NEW NECOが出現中の場合はおやつから出現判定した猫さん番号に変更
            if (NecoManagerScript.AppearNecoFlg)
            {
                val = NecoManagerScript.newNecoIndex;

                // 開放済みテーブルに登録
                NecoAppearDataDbSqlite.updateNecoAppear(val);

                // 開放済みテーブルに追加
                NecoAppearOkList.Add(val);
            }

            // Any value from 1 to 32 selects its own prefab. Other values fall back to prefab 1.
            GameObject necoPrefabObj = getNecoPrefab(val);

            necoObj = (GameObject)Instantiate(necoPrefabObj, new Vector3(posX, posY, posZ), Quaternion.identity);

            if (necoCount >= furikaeriNum)
            {
                necoObj.gameObject.GetComponent<Neco>().ChangeAnimation((int)NecoAnimationState.Furikaeri);
            }
        }

        // Both paths call necoNaki with the chosen number, so the new cat also calls.
        necoObj.gameObject.GetComponent<Neco>().necoNaki(val);

        // Reaching a multiple of 100 cats on screen starts the 100neco sequence. The necoCount !=
        // 0 part guards against 0 % 100 == 0.
        if (necoCount % necoCollectNum == 0 && necoCount != 0)
        {
            // Show100neco changes the phase to 100neco. The ShowComboCount started just after
            // still runs.
            Show100neco();

        }

        // ちょっと重い
        StartCoroutine(ShowComboCount(necoObj));

    }

    /***
     * おやつで出現する猫プレハブを取得する
     * 
     * ***/
    public GameObject getNecoPrefab(int necoNumber)
    {
        // Numbers 1 to 32 map to the matching prefab. Any other value, including 0, falls back to
        // prefab 1.
        GameObject ret;

        switch (necoNumber)
        {
            case 1:
                ret = necoPrefab1;
                break;
            case 2:
                ret = necoPrefab2;
                break;
            case 3:
                ret = necoPrefab3;
                break;
            case 4:
                ret = necoPrefab4;
                break;
            case 5:
                ret = necoPrefab5;
                break;
            case 6:
                ret = necoPrefab6;
                break;
            case 7:
                ret = necoPrefab7;
                break;
            case 8:
                ret = necoPrefab8;
                break;
            case 9:
                ret = necoPrefab9;
                break;
            case 10:
                ret = necoPrefab10;
                break;
            case 11:
                ret = necoPrefab11;
                break;
            case 12:
                ret = necoPrefab12;
                break;
            case 13:
                ret = necoPrefab13;
                break;
            case 14:
                ret = necoPrefab14;
                break;
            case 15:
                ret = necoPrefab15;
                break;
            case 16:
                ret = necoPrefab16;
                break;
            case 17:
                ret = necoPrefab17;
                break;
            case 18:
                ret = necoPrefab18;
                break;
            case 19:
                ret = necoPrefab19;
                break;
            case 20:
                ret = necoPrefab20;
                break;
            case 21:
                ret = necoPrefab21;
                break;
            case 22:
                ret = necoPrefab22;
                break;
            case 23:
                ret = necoPrefab23;
                break;
            case 24:
                ret = necoPrefab24;
                break;
            case 25:
                ret = necoPrefab25;
                break;
            case 26:
                ret = necoPrefab26;
                break;
            case 27:
                ret = necoPrefab27;
                break;
            case 28:
                ret = necoPrefab28;
                break;
            case 29:
                ret = necoPrefab29;
                break;
            case 30:
                ret = necoPrefab30;
                break;
            case 31:
                ret = necoPrefab31;
                break;
            case 32:
                ret = necoPrefab32;
                break;
            default:
                ret = necoPrefab1;
                break;
        }

        return ret;
    }

    /*
     * NEW-NECO GET!
     * 
     */
    public bool getNewNecoGetFlg()
    {
        // CreateNewNeco sets this flag. Nothing in this class clears it.
        return newNecoGetFlg;
    }

    /*
     * 撤収処理
     * 
     */
    IEnumerator RunawayNeco(int nigeNum)
    {
        // NecoManager gets the score from before any cats leave.
        NecoManagerScript.SetNecoCount(score);

        // A hazard cancels a running new-cat countdown, resets it to 5 and hides its display.
        if (isNewNecoCountDown)
        {
            isNewNecoCountDown = false;
            newNecoCount = newNecoMaxCount;
            HideFeverHuman2();
        }

        GameObject[] necos = GameObject.FindGameObjectsWithTag("Neco");
        int count = 0;

        if (nigeNum > necoCount)
        {
            count = necoCount;
        }
        else
        {
            count = nigeNum;
        }

        // Runaway cats are taken from the end of the FindGameObjectsWithTag array, starting at
        // index necoCount - 1. This relies on the number of tagged "Neco" objects being at least
        // necoCount. count is clamped to necoCount, so necoCount never goes below 0 inside the
        // loop.
        int nigeIndex = necoCount - 1;

        for (int i = 0; i < count; i++)
        {
            // necoCount goes down once per cat that runs away, so the score computed below drops
            // by the same amount.
            necos[nigeIndex].gameObject.GetComponent<Neco>().Runaway();
            nigeIndex--;
            necoCount--;
        }

        // Defensive floor. The clamp on count already keeps necoCount at 0 or above.
        if (necoCount < 0)
        {
            necoCount = 0;
        }

        // Falling below 10 needs fewer digit images, so the existing children are removed before
        // the text is set again.
        if (necoCount < 10)
        {
            if (NecoCountImage.transform.childCount >= 1)
            {
                foreach (Transform child in NecoCountImage.transform)
                {
                    Destroy(child.gameObject);
                }
            }
        }

        // The counter and score text are refreshed only after the end of the frame, after the
        // digit children destroyed above are gone. Example: necoCount 3, nigeNum 5 gives count 3,
        // so necoCount becomes 0 and the score becomes neco100Count * 100.
        yield return new WaitForEndOfFrame();

        // Score is recomputed with the same formula AppearNeco uses.
        NecoCountImageText.SetText(string.Format("{0:0}", necoCount));

        NecoCountImageText.SetText(string.Format("{0:0}", necoCount));

        score = (neco100Count * necoCollectNum) + necoCount;

        ScoreImageText.SetText(string.Format("{0:0000000}", score));
    }


    /*
     * FEVER表示
     * 
     */
    public void ShowNecoronomFever(bool resume)
    {
        // The fever music starts in both the fresh and the resume case.
        SoundManager.Instance.PlayBGM(1);

        // Resuming continues the fever gauge frozen by HideNecoronomFever(true). A fresh start
        // hides the normal gauge and shows the fever gauge.
        if (resume)
        {
            necoronomeFever.gameObject.GetComponent<NecoronomeFever>().ResumeNecoronome();
        }
        else
        {
            necoronome.gameObject.GetComponent<Necoronome>().HideNecoronome();
            necoronomeFever.gameObject.GetComponent<NecoronomeFever>().ShowNecoronome();
        }

        if (resume)
        {
            necoronomeFever.gameObject.GetComponent<NecoronomeFever>().ResumeNecoronome();
        }
        else if (neco100Count % 2 == 0 || neco100Count == 0)
        {
            necoronome.gameObject.GetComponent<Necoronome>().HideNecoronome();
            necoronomeFever.gameObject.GetComponent<NecoronomeFever>().ShowNecoronome();
        }
        else
        {
            necoronomeFever.gameObject.GetComponent<NecoronomeFever>().ShowNecoronome();
        }
    }

    /*
     * FEVER非表示
     * 一時停止時は消さない
     * 
     */
    public void HideNecoronomFever(bool pause)
    {
        // Leaving or pausing fever switches back to the title music.
        SoundManager.Instance.PlayBGM(SoundDefine.BGM_LABEL.BGM_TITLE);

        // With less than one second of fever left, a pause is treated as a full end. The fever
        // gauge is hidden instead of being frozen and later resumed.
        if (feverTimeCountDownRemain_f < 1f)
        {
            pause = false;
        }

        // A pause freezes the fever gauge for a later ResumeNecoronome. A full end hides it and
        // empties the bar.
        if (pause)
        {
            necoronomeFever.gameObject.GetComponent<NecoronomeFever>().PauseNecoronome();
        }
        else
        {
            necoronomeFever.gameObject.GetComponent<NecoronomeFever>().HideNecoronome();

            // HideGuage is invoked by name half a second later, so renaming it would stop the bar
            // from being reset without a compile error.
            Invoke("HideGuage", 0.5f);
        }
    }

    /*
     * FEVERスタート
     * 
     */
    public void FeverStart(bool resume)
    {
        // The phase becomes Fever whether the fever starts fresh or resumes.
        gameFaze = GameFaze.GameFazeFever;

        ChangeBackground((int)Background.BackgroundFever);

        if (resume)
        {
            // A resume runs the countdown from the time saved by the last FeverCountDown tick. For
            // example, 1.2 s left gives about 24 more ticks.
            StartCoroutine(FeverCountDown(feverTimeCountDownRemain_f));
        }
        else
        {
            // IsFeverTime is set only on a fresh start, and FeverEnd(false) clears it. A pause
            // leaves it set, so Hide100neco and NewNecoAnimationEnd know to resume the fever.
            IsFeverTime = true;
            StartCoroutine(FeverCountDown(feverTimeCountDown_f));
        }

        ShowFeverHuman();
    }


    /*
     * FEVER終了
     * 
     */
    public void FeverEnd(bool pause)
    {
        // The phase drops to Ready, not Playing, so taps are ignored until something calls
        // GameStart.
        gameFaze = GameFaze.GameFazeReady;

        Fevertime.SetActive(false);

        if (pause)
        {
            // 一時停止
            HideNecoronomFever(true);
        }
        else
        {
            IsFeverTime = false;

            // FEVER終了
            HideNecoronomFever(false);

            // コンボ登録数記録
            if(FeverComboVal == 0 && NecoManagerScript.CheckNecoNumber(NecoNumber.FEVER))
            {
                // 新規に登録するにゃんとNO
                newNecoVal = 22;
                // 開放済みテーブルに登録
                NecoAppearDataDbSqlite.updateNecoAppear(newNecoVal);
                // 開放済みテーブルに追加
                NecoAppearOkList.Add(newNecoVal);
            }

            FeverComboVal = 0;
        }

        HideFeverHuman();

        // Restores the normal background by destroying the fever background object.
        ChangeBackground((int)Background.BackgroundNormal);
    }

    public void FeverResume()
    {
        // Entry point that resumes a fever paused by FeverPause or by a 100neco or new-cat
        // display.
        FeverStart(true);
    }

    public void FeverPause()
    {
        // Entry point that pauses the fever without clearing IsFeverTime.
        FeverEnd(true);
    }

    /*
     * FEVERゲージ消去
     * 
     */
    public void HideGuage()
    {
        // An x scale of 0 leaves the bar empty. FeverCountDown grows it again from 0.
        countGuage.transform.localScale = new Vector3(0f, 1f, 1f);
    }

    /*
     * コメント欄Off
     * 
     */
    public void bgTitleNotActive()
    {
        bgTitle.SetActive(false);
    }

    /*
     * フィーバータイムカウントダウンコルーチン
     * 
     */
    IEnumerator FeverCountDown(float countDown)
    {
        // The remaining time is saved on every tick, so a stop at any point can be resumed from
        // that value.
        feverTimeCountDownRemain_f = countDown;

        float count = countDown;

        // The loop ticks every 0.05 s and subtracts 0.05. A 3 s fever therefore runs about 60
        // ticks, growing the gauge x scale by 0.0166 each tick, which comes to about 1.0 in total.
        while (count > 0f)
        {
            // 表示中とまる
            if (IsShowing100neco || IsShowingNewNeco)
            {
                // The countdown stops without calling FeverEnd, and the bar keeps its current
                // scale. A later FeverStart(true) starts a new countdown that adds to it.
                yield break;
            }

            if (count <= feverTimeCountDown)
            {
                // ゲージ更新
                countGuage.transform.localScale = new Vector3(countGuage.transform.localScale.x + 0.0166f, 1f, 1f);
            }

            // Float steps of 0.05 may leave a tiny positive remainder, which costs one extra tick.
            count -= 0.05f;

            feverTimeCountDownRemain_f = count;

            yield return new WaitForSeconds(0.05f);
        }

        // A last short wait comes before the full end. FeverEnd(false) then clears IsFeverTime and
        // may unlock cat 22.
        yield return new WaitForSeconds(0.05f);

        FeverEnd(false);
    }

    /*
     * 100neco表示開始
     * 
     */
    public void Show100neco()
    {
        // Reaching a hundred resets the Necojarashi tempo to its starting 70.
        tempoValue = 70;
        nekojarashi.gameObject.GetComponent<Necojarashi>().setTempo(tempoValue);

        SoundManager.Instance.PlaySE(6);

        // In the 100neco phase, Update ignores taps and holds back any pending newNecoVal until
        // the phase changes.
        gameFaze = GameFaze.GameFaze100neco;

        IsShowing100neco = true;

        // A fever is paused, not ended. FeverCountDown also stops on its own because
        // IsShowing100neco is now true.
        if (IsFeverTime)
        {
            // フィーバー一時停止
            HideNecoronomFever(true);
        }
        else
        {
            // ネコロノーム非表示
            necoronome.gameObject.GetComponent<Necoronome>().HideNecoronome();
        }

        // The HUD stays hidden until ScoreCountnimationStart calls ShowHUD.
        SceneController.GetComponent<GameSceneController>().HideHUD();

        // 100necoロゴ表示
        logo100neco.SetActive(true);
    }

    /*
     * 100neco表示終了
     * 
     */
    public void Hide100neco()
    {
        // Clears the cats first, then either resumes the paused fever or lays the gauge out again
        // through GameReady.
        Clean100neco();

        IsShowing100neco = false;

        if (IsFeverTime)
        {
            // 一時停止してたフィーバー復活
            ShowNecoronomFever(true);
        }
        else
        {
            GameReady();
        }
    }

    /*
     * 流れた猫掃除
     * 
     */
    private void Clean100neco()
    {
        // Reading Renderer.material gives each cat its own material instance, and destroying the
        // GameObject does not free that instance. It is therefore destroyed explicitly first.
        GameObject[] necos = GameObject.FindGameObjectsWithTag("Neco");

        foreach (GameObject neco in necos)
        {
            //　ここでマテリアル削除してる
            Destroy(neco.gameObject.GetComponent<Renderer>().material);

            Destroy(neco);
        }
        // 100necoロゴ非表示
        logo100neco.SetActive(false);

        // With necoCount at 0, the score becomes neco100Count * 100. For example, two completed
        // hundreds give "0000200".
        necoCount = 0;

        foreach (Transform child in NecoCountImage.transform)
        {
            Destroy(child.gameObject);
        }

        NecoCountImageText.SetText(string.Format("{0:0}", necoCount));

        score = (neco100Count * necoCollectNum) + necoCount;

        ScoreImageText.SetText(string.Format("{0:0000000}", score));
    }

    /*
     * 100neco時に背景色変更
     * 
     */
    public void ChangeBackStage()
    {
        // The background picks its look from the current score.
        background.gameObject.GetComponent<BackGround>().ChangeBackGround(score);
        bgTitle.SetActive(false);
    }

    /*
     * NEWNECO出現処理
     * 
     */
    public GameObject CreateNewNeco(int necoNumber)
    {
        // Records the number as unlocked in both the table and the list, then spawns it and starts
        // the new-cat display, which changes the phase.
        GameObject newNecoObj = null;

        // 開放済みテーブルに登録
        NecoAppearDataDbSqlite.updateNecoAppear(necoNumber);
        NecoAppearOkList.Add(necoNumber);

        GameObject necoPrefabObj = getNecoPrefab(necoNumber);

        // A new cat always appears at the fixed spot (0, 1, -1), in front of the regular cats.
        // NewNecoAnimationEnd then moves it into the stack.
        newNecoObj = (GameObject)Instantiate(necoPrefabObj,
                                new Vector3(0f, 1f, -1.0f),
                                Quaternion.identity);
        // The cat is marked as new, and the class-wide flag read by getNewNecoGetFlg is raised.
        newNecoObj.GetComponent<Neco>().isNew = true;
        newNecoGetFlg = true;
        NewNecoAnimationStart(newNecoObj);

        // NEWNECO!
        SoundManager.Instance.PlaySE(17);
        return newNecoObj;
    }

    /*
     * NEW NECO!
     */
    public IEnumerator DelayNewNeco(float waitTime, int necoNumber)
    {
        // Waits first, so that FeverHuman3, shown by the caller, appears before the cat. Update
        // and GamePause use a 1.5 s delay.
        yield return new WaitForSeconds(waitTime);
        CreateNewNeco(necoNumber);
    }



    /*
     * フィーバーおじさん表示
     * 
     */
    void ShowFeverHuman()
    {
        // The fever character is shown when FeverStart runs and hidden by FeverEnd.
        feverHuman.gameObject.GetComponent<FeverHuman>().ShowFeverHuman();
    }

    /*
     * フィーバーおじさん非表示
     * 
     */
    public void HideFeverHuman()
    {
        feverHuman.gameObject.GetComponent<FeverHuman>().HideFeverHuman();
    }

    /*
     * フィーバーおじさん2表示
     * 
     */
    public void ShowFeverHuman2()
    {
        // The current countdown value is passed before showing. AppearNeco calls this before it
        // decrements.
        feverHuman2.gameObject.GetComponent<FeverHuman2>().SetCount(newNecoCount);
        feverHuman2.gameObject.GetComponent<FeverHuman2>().ShowFeverHuman();
    }

    /*
     * フィーバーおじさん2非表示
     * 
     */
    public void HideFeverHuman2()
    {
        feverHuman2.gameObject.GetComponent<FeverHuman2>().HideFeverHuman();
    }

    public void ShowFeverHuman3()
    {
        feverHuman3.gameObject.GetComponent<FeverHuman3>().ShowFeverHuman();
    }

    public void HideFeverHuman3()
    {
        feverHuman3.gameObject.GetComponent<FeverHuman3>().HideFeverHuman();
    }

    /*
     * NEW NECOアニメスタート
     * 
     */
    public void NewNecoAnimationStart(GameObject neco)
    {
        // The NewNeco phase matches none of the tap branches, and IsShowingNewNeco makes a running
        // FeverCountDown stop until NewNecoAnimationEnd resumes it.
        gameFaze = GameFaze.GameFazeNewNeco;
        IsShowingNewNeco = true;
        neco.gameObject.GetComponent<Neco>().NewNecoAnimationStart();
        if (IsFeverTime)
        {
            necoronomeFever.gameObject.GetComponent<NecoronomeFever>().HideNecoronome();
        }
        else
        {
            necoronome.gameObject.GetComponent<Necoronome>().HideNecoronome();
        }
    }

    /*
     * NEW NECO!アニメ終了
     * 
     */
    public void NewNecoAnimationEnd(GameObject neco)
    {
        GameObject[] necos = GameObject.FindGameObjectsWithTag("Neco");
        // The new cat's z follows the same per-count offset as AppearNeco, based on how many
        // tagged cats exist now. This places it in front of the cats already on screen.
        float z = -0.1f + ((float)(necos.Length) * -0.0001f);
        neco.transform.position = new Vector3(0f, 1f, z);

        // The countdown display is hidden once the new cat has settled.
        HideFeverHuman2();

        IsShowingNewNeco = false;
        // As in Hide100neco, a paused fever resumes, and otherwise the gauge is laid out again.
        if (IsFeverTime)
        {
            ShowNecoronomFever(true);
        }
        else
        {
            GameReady();
        }
    }

    /*
     * SCOREアニメ開始
     * 
     */
    public void ScoreCountAnimation()
    {
        // Always called with necoCollectNum.
        StartCoroutine(ScoreCountnimationStart(necoCollectNum));
    }

    IEnumerator ScoreCountnimationStart(int scount)
    {
        // A count of 99 is bumped to 100 so that the score shown during the animation reads as a
        // full hundred. neco100Count is incremented only after the waits below.
        if (necoCount == 99)
        {
            necoCount = 100;
        }

        score = (neco100Count * necoCollectNum) + necoCount;

        ScoreImageText.SetText(string.Format("{0:0000000}", score));

        // GameObject.Find only returns an active object, so "100necoIconObj" must be active when
        // this runs.
        GameObject Icon100necoObj = GameObject.Find("100necoIconObj");

        Icon100necoObj.gameObject.GetComponent<Icon100neco>().StartAnimation();

        NecoCountImageText.SetText(string.Format("{0:0}", necoCount));

        NecoCountImageText.SetText(string.Format("{0:0}", necoCount));

        // 操作可能に
        SceneController.GetComponent<GameSceneController>().ShowHUD();

        yield return new WaitForSeconds(0.5f);

        // The garbage collection runs between the two short waits, while the HUD is already back.
        GC.Collect();

        yield return new WaitForSeconds(0.1f);

        // This is the point where a completed hundred becomes part of the score. Clean100neco
        // zeroes necoCount separately.
        neco100Count++;

        // The hundreds label shows the new value. Clean100neco later zeroes necoCount, and the
        // score keeps the hundred through neco100Count.
        neco100CountImage.GetComponent<neco100Count>().SetText(string.Format("{0:0}", neco100Count));

        NecoCountImageText.SetText(string.Format("{0:0}", necoCount));

        score = (neco100Count * necoCollectNum) + necoCount;

        ScoreImageText.SetText(string.Format("{0:0000000}", score));

        SoundManager.Instance.PlaySE(13);

        // The comment background is shown here. bgTitleNotActive and ChangeBackStage hide it
        // again.
        bgTitle.SetActive(true);

        yield return new WaitForSeconds(0.5f);
    }

    /*
     * フィーバー背景に変更
     * 
     */
    public void ChangeBackground(int bgNum)
    {
        // The fever case toggles: when a fever background already exists it is destroyed instead
        // of a second one being made. Two fever calls in a row therefore leave none.
        switch (bgNum)
        {
            case (int)Background.BackgroundNormal:
                // 通常背景に変更
                Destroy(fevertimeBackground);
                break;
            case (int)Background.BackgroundFever:
                // フィーバー背景に変更
                if (fevertimeBackground)
                {
                    Destroy(fevertimeBackground);
                }
                else
                {
                    // 背景画像を追加
                    fevertimeBackground = (GameObject)Instantiate(FeverBg, new Vector3(background.gameObject.transform.position.x, background.gameObject.transform.position.y, background.gameObject.transform.position.z - 0.01f),
                                                                        Quaternion.identity);
                }
                break;
            default:
                // 通常背景に変更
                Destroy(fevertimeBackground);
                break;
        }
    }

    /*
     * HowToPlay閉じる
     * 
     */
    public void HowToPlayClose()
    {
        // Raising the play count here moves it past 1, so GameReady does not show the how-to-play
        // panel next time.
        SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
        UserDataDbSqlite.updatePlayCount();
        paused = false;
        howToPlay.SetActive(false);
        GameStart();
    }

    /*
    * 現在ねこ数を取得する
    * 
    */
    public int getNecoCount()
    {
        return necoCount;
    }

    /*
    * 現在Scoreを取得する
    * 
    */
    public int getScore()
    {
        return score;
    }

    /*
     * カウント数リセットのとこ書いてある
     * 
     */
    public void countReset()
    {
        // Removes the combo digit images and hides the label. comboCount itself is reset by the
        // caller.
        foreach (Transform child in comboCountImage.transform)
        {
            Destroy(child.gameObject);
        }
        combo.SetActive(false);
    }

    /*
     * 図鑑ページ表示
     * 
     */
    public void ShowCollection()
    {
        SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
        // Opens the normal collection page. ChangeCollection switches between it and the rare
        // page.
        CollectionScene.SetActive(true);
    }

    /*
     * 図鑑ページ非表示
     * 
     */
    public void HideCollection()
    {
        SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
        CollectionScene.SetActive(false);
        RareCollectionScene.SetActive(false);
    }

    /*
     * 図鑑ページ切替
     * 
     */
    public void ChangeCollection(int val)
    {
        // 1:凄レア以上、2:標準以下
        if (val == 1)
        {
            RareCollectionScene.SetActive(true);
            CollectionScene.SetActive(false);
        }
        else
        {
            CollectionScene.SetActive(true);
            RareCollectionScene.SetActive(false);
        }
    }

    /*
  * スクリーンショット作成
  * 
  */
    public IEnumerator screenshotCreate()
    {
        // スクリーンショット
        Application.CaptureScreenshot("screenshot.png");
        // The short wait gives the capture time to run before a caller waiting on this coroutine
        // continues.
        yield return new WaitForSeconds(0.5f);
    }
}
