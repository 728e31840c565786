/*
 * Shows the current score from UserDataSqlite as red digit sprites. initScore reads now_score from
 * the first row and passes its decimal text to SetText. SetText fills the children from the last
 * one backwards; once those run out, it creates new SpriteChar children placed so that the final
 * digit lands at x = 0.
 */
using UnityEngine;

public class PauseScore : MonoBehaviour
{

    const float FONT_SIZE = 0.1f;
    public PauseScore()
    {
    }

    public GameObject UserDataDb;
    public int score;
    static string _decode = "0123456789";

    public void initScore()
    {
        // ユーザーデータから現在のスコアを取得する
        DataTable udt = UserDataDb.gameObject.GetComponent<UserDataSqlite>().GetScore();
        score = (int)udt[0]["now_score"];

        SetText(string.Format("{0}", score));
    }

    public void SetText(string text)
    {
        // Starting from the last child sends the first character to the highest child index. With
        // no children, index starts at -1 and every character creates a new sprite.
        int index = transform.childCount - 1;
        float offset = text.Length * 0.265f;

        foreach (char c in text)
        {
            GameObject obj = null;
            if (index >= 0)
            {
                obj = transform.GetChild(index).gameObject;
            }
            else
            {
                // With no children and the text "123", offset is 0.795, and at scale 1 the digits
                // land at x = -0.53, -0.265 and 0.
                GameObject prefab = Resources.Load("Prefab/SpriteChar") as GameObject;
                // The -1 * index term is positive for negative indexes, then shifted left by offset,
                // which is 0.265 per digit.
                Vector3 newPos = new Vector3(-1 * index * this.transform.localScale.x * FONT_SIZE * 2.65f - offset, 0, 0);
                obj = Instantiate(prefab) as GameObject;
                obj.transform.parent = this.transform;
                obj.transform.localPosition = newPos;
                obj.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            // A character outside 0 to 9, such as a minus sign, passes -1 to SetRedChar.
            int decodeIndex = _decode.IndexOf(c);
            SpriteChar spriteChar = obj.GetComponent<SpriteChar>();
            spriteChar.SetRedChar(decodeIndex);
            index--;
        }
    }
}
