/*
 * Displays the saved current score as red digit sprites. initScore reads now_score from the first
 * row returned by UserDataSqlite.GetScore, keeps it in score for other components to read, and
 * draws it with SetText.
 */
using System;
using UnityEngine;

public class ContinueScore : MonoBehaviour
{
    public GameObject UserDataDb;

    private const float FONT_SIZE = 0.01f;

    public int score = 0;

    private static string _decode = "0123456789";

	// Use this for initialization
	void Start ()
	{
	
	}

    public void initScore() {
        DataTable returnScore = UserDataDb.gameObject.GetComponent<UserDataSqlite>().GetScore();
        score = (int)returnScore[0]["now_score"];
        SetText(string.Format("{0}",score));

    }

    public void SetText(string text)
    {

        int index = transform.childCount - 1;
        // Digit spacing is FONT_SIZE times 24.5, which is 0.245 units. With no children, scale 1
        // and text 35, offset is 0.49, so new digits are placed at x -0.245 and 0.0. Existing
        // children are reused from the last one backward.
        float offset = text.Length * FONT_SIZE * 24.5f;
        
        // テキスト
        foreach (char c in text) {
            GameObject charObject = null;
            if (index >= 0) {
                charObject = transform.GetChild(index).gameObject;
            } else {
                GameObject go = Resources.Load("Prefab/SpriteChar") as GameObject;
                Vector3 pos = new Vector3(-1 * index * transform.localScale.x * FONT_SIZE * 24.5f - offset, 0, 0);
                charObject = (GameObject)Instantiate(go);

                // 親の設定
                charObject.transform.parent = transform;
                // 親のからの相対的な座標を設定
                charObject.transform.localPosition = pos;
                // 親のスケールを基準にスケールを設定
                charObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            }

            int setIndex = _decode.IndexOf(c);

            var spriteChar = charObject.GetComponent<SpriteChar>();
            spriteChar.SetRedChar(setIndex);

            index--;
        }
    }
}
