/*
 * Draws a digit string left to right with SpriteChar glyphs. Children are reused in order, and
 * GameSpriteChar is instantiated for positions beyond them. New glyphs are shifted left by 0.2 for
 * each character in the text, so the row's offset depends on its length.
 */
using UnityEngine;

public class GameScoreTotal : MonoBehaviour
{

    const float FONT_SIZE = 0.1f;
    public GameObject GameSpriteChar;

	// Use this for initialization
	void Start ()
    {	
	}

    static string _decode = "0123456789";


    //--------------------------------------------------------------
    /// <summary>
    /// ビットマップフォントを描画
    /// </summary>
    /// <param name="text">必要なテキストデータ</param>
    //--------------------------------------------------------------
    public void SetText(string text)
    {

        int nextDisplayNumber = 0;

        float textPosition = text.Length * 0.2f;

        foreach (var c in text)
        {
            GameObject go = null;

            if (nextDisplayNumber < this.transform.childCount)
            {
                go = this.transform.GetChild(nextDisplayNumber).gameObject;
            }
            else
            {
                // Example at scale 1 for "123" with no children: the glyphs sit at 0 - 0.6, 0.2 -
                // 0.6 and 0.4 - 0.6, that is -0.6, -0.4 and -0.2. Reused children keep their old
                // positions.
                Vector3 position = new Vector3(nextDisplayNumber * this.transform.localScale.x * FONT_SIZE * 2.0f - textPosition, 0, 0);
                go = Instantiate(GameSpriteChar);
                go.transform.parent = this.transform;
                go.transform.localPosition = position;
                go.transform.localScale = new Vector3(1, 1, 1);
            }

            // Non-digits give -1, which is passed to SetGameTotalScoreChar; children beyond the
            // text length keep their previous glyph.
            int decodeIndex = _decode.IndexOf(c);

            SpriteChar cchar = go.GetComponent<SpriteChar>();
            cchar.SetGameTotalScoreChar(decodeIndex);
            nextDisplayNumber++;
        }
    }
}
