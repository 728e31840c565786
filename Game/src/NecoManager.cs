/*
 * Decides whether a cat unlock applies after a pause or a result, and records which cat was
 * checked. CheckNewNeco picks one NecoNumber from scoreCount, set through SetNecoCount, or from
 * appearCondition, set through SetNecoAppearCondition. CheckNecoNumber then asks the
 * NecoDataSqlite component on NecoData about that number. Each CheckNewNeco call clears
 * AppearNecoFlg first, and CheckNecoNumber may then write newNecoIndex and AppearNecoFlg, so
 * callers read those fields after the call returns.
 */
using System.Collections.Generic;
using UnityEngine;

public class NecoManager : MonoBehaviour
{
    /// <summary>
    /// Set by each CheckNecoNumber call to the int value of the checked NecoNumber; when
    /// CheckNewNeco matches no case, it keeps the value from the previous check.
    /// </summary>
    public int newNecoIndex;
    /// <summary>
    /// After CheckNewNeco this is true only when a number was checked and
    /// NecoDataSqlite.CheckNewNeco returned false. It is false when no case matched.
    /// </summary>
    public bool AppearNecoFlg;

    private int scoreCount;
    /// <summary>
    /// Filled in Start with the id column of every row from getNecoAppearOk, in row order.
    /// </summary>
    private List<int> NecoAppearAllList = new List<int>();
    /// <summary>
    /// Start sets this to NecoAppearCondition.Empty, which none of the Other branches test, so an
    /// Other check returns false until SetNecoAppearCondition is called.
    /// </summary>
    NecoAppearCondition appearCondition;

    public GameObject NecoData;

    // Use this for initialization
    void Start()
    {
        appearCondition = NecoAppearCondition.Empty;

        //出現可能な全ねこのIDを取得する
        DataTable necoDt = NecoData.gameObject.GetComponent<NecoDataSqlite>().getNecoAppearOk();
        int index = 0;

        foreach (DataRow dr in necoDt.Rows)
        {
            // The cast unboxes, so the id column must hold a boxed int; any other boxed numeric
            // type throws InvalidCastException.
            int drIndex = (int)dr["id"];

            //ねこIDをリストに格納
            NecoAppearAllList.Add(drIndex);
            index++;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Must be set before a ScoreCount check, since the score lines compare against this value
    /// exactly.
    /// </summary>
    public void SetNecoCount(int count)
    {
        scoreCount = count;
    }

    public void SetNecoAppearCondition(NecoAppearCondition condition)
    {
        appearCondition = condition;
    }

    /// <summary>
    /// ポーズ時・結果時にねこが出現しているかチェック
    /// </summary>
    /// <returns></returns>
    public bool CheckNewNeco(CheckNewNecoType type)
    {
        bool ret = false;
        // Cleared first so that a check matching no case leaves the flag false instead of keeping
        // the last result.
        AppearNecoFlg = false;

        if (type == CheckNewNecoType.ScoreCount)
        {

            // The score lines are 165, 365, then every 500 from 765 (1265, 1765 and so on), each
            // accepting the line and the line plus 5.
            switch (scoreCount)
            {
                // Each group of labels maps to one cat. The literal label must differ from the
                // enum value next to it, or the switch would not compile because of duplicate
                // cases.
                case (int)NecoAppearScoreConditionLine.SHOTENGAI01:
                case 170:
                    ret = CheckNecoNumber(NecoNumber.WAN);
                    break;
                case (int)NecoAppearScoreConditionLine.GYOKOU01:
                case 370:
                    ret = CheckNecoNumber(NecoNumber.MARU);
                    break;
                case (int)NecoAppearScoreConditionLine.SAKANAYA01:
                case 770:
                    ret = CheckNecoNumber(NecoNumber.SATO);
                    break;
                case (int)NecoAppearScoreConditionLine.TIREYAMA01:
                case 1270:
                    ret = CheckNecoNumber(NecoNumber.GASSO);
                    break;
                case (int)NecoAppearScoreConditionLine.TIREYAMA02:
                case 1770:
                    ret = CheckNecoNumber(NecoNumber.DAISUKE);
                    break;
                case (int)NecoAppearScoreConditionLine.NOMIYAGAI01:
                case 2270:
                    ret = CheckNecoNumber(NecoNumber.MACHIKO);
                    break;
                case (int)NecoAppearScoreConditionLine.NOMIYAGAI02:
                case 2770:
                    ret = CheckNecoNumber(NecoNumber.KOUICHI);
                    break;
                case (int)NecoAppearScoreConditionLine.PARK01:
                case 3270:
                    ret = CheckNecoNumber(NecoNumber.OFURO);
                    break;
                case (int)NecoAppearScoreConditionLine.PARK02:
                case 3770:
                    ret = CheckNecoNumber(NecoNumber.ICHINOSE);
                    break;
                case (int)NecoAppearScoreConditionLine.OSAREGAI01:
                case 4270:
                    ret = CheckNecoNumber(NecoNumber.TIRAMISU);
                    break;
                case (int)NecoAppearScoreConditionLine.OSAREGAI02:
                case 4770:
                    ret = CheckNecoNumber(NecoNumber.MINEKO);
                    break;
                case (int)NecoAppearScoreConditionLine.BACHANCHI01:
                case 5270:
                    ret = CheckNecoNumber(NecoNumber.YURIKO);
                    break;
                case (int)NecoAppearScoreConditionLine.BACHANCHI02:
                case 5770:
                    ret = CheckNecoNumber(NecoNumber.ISHIKAWA);
                    break;
                case (int)NecoAppearScoreConditionLine.JINJA01:
                case 6270:
                    ret = CheckNecoNumber(NecoNumber.MATAZO);
                    break;

                // A scoreCount with no label returns false without calling CheckNecoNumber, so
                // newNecoIndex keeps its previous value.
                default:
                    break;
            }
        }
        else if (type == CheckNewNecoType.Other)
        {

            // One condition is tested per call. A condition not listed here, such as Empty, falls
            // through with ret still false.
            if (appearCondition == NecoAppearCondition.SharedAndReturnFromPauseScene)
            {
                ret = CheckNecoNumber(NecoNumber.OZEKI);
            }
            else if (appearCondition == NecoAppearCondition.SharedAndReturnFromResultScene)
            {
                ret = CheckNecoNumber(NecoNumber.BLUES);
            }
            else if (appearCondition == NecoAppearCondition.PlayCount150)
            {
                ret = CheckNecoNumber(NecoNumber.NIGIRI);
            }
            else if (appearCondition == NecoAppearCondition.StartCount100)
            {
                ret = CheckNecoNumber(NecoNumber.NYANFITH);
            }
            else if (appearCondition == NecoAppearCondition.FeverTimeNotTap)
            {
                ret = CheckNecoNumber(NecoNumber.FEVER);
            }
            else if (appearCondition == NecoAppearCondition.Combo150)
            {
                ret = CheckNecoNumber(NecoNumber.SASAMIANDGINJI);
            }
            else if (appearCondition == NecoAppearCondition.Combo250)
            {
                ret = CheckNecoNumber(NecoNumber.DONMILK);
            }
            else if (appearCondition == NecoAppearCondition.FeverTimeTap45)
            {
                ret = CheckNecoNumber(NecoNumber.HIJIKI);
            }
            else
            {

            }

        }
        else
        {

        }

        return ret;
    }

    /// <summary>
    /// Returns the result of NecoDataSqlite.CheckNewNeco for the number's int value and sets
    /// AppearNecoFlg only when that result is false. It never clears the flag, so when called
    /// directly it can keep a true left by an earlier call.
    /// </summary>
    public bool CheckNecoNumber(NecoNumber necoNum)
    {
        bool ret = false;
        int index = (int)necoNum;

        // The component is fetched again on every call, so NecoData must carry a NecoDataSqlite
        // component.
        if (NecoData.gameObject.GetComponent<NecoDataSqlite>().CheckNewNeco(index))
        {
            ret = (true);
        }
        else
        {
            AppearNecoFlg = true;
        }

        // Written in both outcomes of the database check.
        newNecoIndex = index;

        return ret;
    }
}
