/*
 * Plays the staggered in and out animations of every object tagged Neco for the hundred-cat event
 * and forwards its end steps to GameManager. Run100necoAnimationStart switches each cat to the
 * Comp100Neco animation and flags the last one. Run100necoAnimationEnd restores the stage and
 * fades the cats out. Both are IEnumerator coroutines that pause between cats.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class Comp100neco : MonoBehaviour {

    private bool isStarting;

    // Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    //ねこ100匹パネルイン開始
    public IEnumerator Run100necoAnimationStart()
    {
        isStarting = true;

        GameObject[] necoObjs = GameObject.FindGameObjectsWithTag("Neco");

        // zの座標が大きいもの（手前側から設置する必要があるため）
        necoObjs = necoObjs.OrderByDescending(n => n.gameObject.transform.position.z).ToArray();

        int length = necoObjs.Length;
        int maxIndex = length - 1;
        for (int index = maxIndex, i = 0; i < length; index--, i++)
        {
            // Index 0 holds the largest z and is reached last, so only that cat gets
            // IsLast100neco.
            if (index == 0)
            {
                necoObjs[index].gameObject.GetComponent<Neco>().IsLast100neco = true;
            }

            necoObjs[index].gameObject.GetComponent<Neco>().ChangeAnimation((int)NecoAnimationState.Comp100Neco);

            // Only iterations 0 through 20 wait, 0.05 seconds each, so the stagger totals about
            // 1.05 seconds. From the twenty-second cat on, the remaining cats all change in the
            // same frame.
            if (i > 20) continue;
            yield return new WaitForSeconds(0.05f);
        }



    }

    //ねこ100匹パネルアウト開始
    public IEnumerator Run100necoAnimationEnd(float t)
    {
        GameObject gameManager = GameObject.Find("GameManager");

        //舞台を戻す
        gameManager.gameObject.GetComponent<GameManager>().ChangeBackStage();

        GameObject[] necoObjs = GameObject.FindGameObjectsWithTag("Neco");

        // zの座標が大きいもの（手前側から設置する必要があるため）
        necoObjs = necoObjs.OrderByDescending(n => n.gameObject.transform.position.z).ToArray();

        int length = necoObjs.Length;
        int maxIndex = length - 1;
        for (int index = maxIndex, i = 0; i < length; index--, i++)
        {
            // Each fade takes 0.1 seconds to reach alpha 0, and the same 0.05-second stagger
            // applies to the first 21 cats.
            iTween.FadeTo(necoObjs[index], iTween.Hash("a", 0.0f, "time", 0.1f, "delay", 0.0f) );

            if (i > 20) continue;
            yield return new WaitForSeconds(0.05f);
        }
        isStarting = false;

    }

    //100ねこ終了時
    public void ScoreCountAnimation()
    {
        
        GameObject gameManager = GameObject.Find("GameManager");

        gameManager.gameObject.GetComponent<GameManager>().ScoreCountAnimation();


    }

    //100ねこ終了時
    public void End100neco()
    {
        GameObject gameManager = GameObject.Find("GameManager");

        gameManager.gameObject.GetComponent<GameManager>().Hide100neco();


    }

    public void StartAnimation()
    {
        //アニメーションスピードリセット＆再開
        GetComponent<Animator>().speed = 1.0f;
        GetComponent<Animator>().ForceStateNormalizedTime(0.0f);
        GetComponent<Animator>().enabled = true;



    }
}
