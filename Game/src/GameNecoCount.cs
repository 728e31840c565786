/*
 * Draws a digit string with SpriteChar glyphs. Existing children are walked from the last one
 * backwards, so the first character lands on the highest-index child. When the text outgrows the
 * children, new glyphs are instantiated from GameSpriteChar and positioned from the negative
 * index.
 */
using UnityEngine;

public class GameNecoCount : MonoBehaviour
{
    public GameObject GameSpriteChar;
    const float FONT_SIZE = 0.1f;

    // Use this for initialization
    void Start()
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

        int nextDisplayNumber = this.transform.childCount - 1;

        float textPosition = text.Length * 1.05f;

        foreach (var c in text)
        {
            GameObject go = null;

            if (nextDisplayNumber >= 0)
            {
                go = this.transform.GetChild(nextDisplayNumber).gameObject;
            }
            else
            {
                // Example at scale 1 for "12" with no children: textPosition is 2.1, index -1
                // gives 1.05 - 2.1 = -1.05, and index -2 gives 2.1 - 2.1 = 0. Each later character
                // is placed further right.
                Vector3 position = new Vector3(-1 * nextDisplayNumber * this.transform.localScale.x * FONT_SIZE * 10.5f - textPosition, 0, 0);
                go = Instantiate(GameSpriteChar);
                go.transform.parent = this.transform;
                go.transform.localPosition = position;
                go.transform.localScale = new Vector3(1, 1, 1);
            }

            // Non-digits give -1, which is passed to SetGameScoreChar. Children not reached by a
            // shorter text keep their previous glyph.
            int decodeIndex = _decode.IndexOf(c);

            SpriteChar cchar = go.GetComponent<SpriteChar>();
            cchar.SetGameScoreChar(decodeIndex);
            nextDisplayNumber--;

        }
    }

}
