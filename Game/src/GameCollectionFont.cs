/*
 * Renders a string of digits and slashes as a row of SpriteChar glyph objects under this
 * transform. Existing children are reused in order. When the text is longer than any shown before,
 * extra glyphs are loaded from the Prefab/SpriteCharOrder4 resource. Children past the end of the
 * text are blanked with -1. The two public methods differ only in the spacing used for newly
 * created glyphs.
 */
using UnityEngine;

public class GameCollectionFont : MonoBehaviour
{
    /// <summary>
    /// Spacing factor: SetCollectionText places glyph n at n × localScale.x × 0.0001 × 3000, which
    /// is 0.3 × n at scale 1. SetHowToPlayText uses 30 instead of 3000, giving 0.003 × n.
    /// </summary>
    const float FONT_SIZE = 0.0001f;

	// Use this for initialization
	void Start ()
    {	
	}

    /// <summary>
    /// Glyph order for SpriteChar: a character's index here is its page index, so '/' is 10. Any
    /// other character gives -1, the same value used to blank unused glyphs.
    /// </summary>
    static string _decode = "0123456789/"; 


    //--------------------------------------------------------------
    /// <summary>
    /// ビットマップフォントを描画
    /// </summary>
    /// <param name="text">必要なテキストデータ</param>
    //--------------------------------------------------------------
    public void SetCollectionText(string text)
    {

        int nextDisplayNumber = 0;

        foreach (var c in text)
        {
            GameObject go = null;

            // Only glyphs beyond the current child count are positioned. Reused glyphs keep the
            // position they were created with, so a change in scale or spacing affects only new
            // glyphs.
            if (nextDisplayNumber < this.transform.childCount)
            {
                go = this.transform.GetChild(nextDisplayNumber).gameObject;
            }
            else
            {
                // Loaded for every new glyph; if the resource path is missing, Resources.Load
                // returns null and Instantiate throws.
                GameObject spriteChar = Resources.Load("Prefab/SpriteCharOrder4") as GameObject;

                Vector3 position = new Vector3(nextDisplayNumber * this.transform.localScale.x * FONT_SIZE * 3000.0f, 0, 0);

                go = Instantiate(spriteChar);
                // After parenting, the local position and a unit local scale are set, so the glyph
                // takes on this object's scale.
                go.transform.parent = this.transform;
                go.transform.localPosition = position;
                go.transform.localScale = new Vector3(1, 1, 1);
            }

            int decodeIndex = _decode.IndexOf(c);

            SpriteChar cchar = go.GetComponent<SpriteChar>();
            cchar.SetPageChar(decodeIndex);
            nextDisplayNumber++;
        }

        // Glyphs left from a longer text earlier show nothing.
        for (int i = nextDisplayNumber; i < this.transform.childCount; i++)
        {
            this.transform.GetChild(i).GetComponent<SpriteChar>().SetPageChar(-1);
        }
    }

    public void SetHowToPlayText(string text)
    {

        int nextDisplayNumber = 0;

        foreach (var c in text)
        {
            GameObject go = null;

            if (nextDisplayNumber < this.transform.childCount)
            {
                go = this.transform.GetChild(nextDisplayNumber).gameObject;
            }
            else
            {
                GameObject spriteChar = Resources.Load("Prefab/SpriteCharOrder4") as GameObject;

                // Same layout as SetCollectionText with factor 30; for example, the third glyph at
                // scale 1 sits at 2 × 0.003 = 0.006.
                Vector3 position = new Vector3(nextDisplayNumber * this.transform.localScale.x * FONT_SIZE * 30.0f, 0, 0);

                go = Instantiate(spriteChar);
                go.transform.parent = this.transform;
                go.transform.localPosition = position;
                go.transform.localScale = new Vector3(1, 1, 1);
            }

            int decodeIndex = _decode.IndexOf(c);

            SpriteChar cchar = go.GetComponent<SpriteChar>();
            cchar.SetPageChar(decodeIndex);
            nextDisplayNumber++;
        }

        // Glyphs left from a longer text earlier show nothing.
        for (int i = nextDisplayNumber; i < this.transform.childCount; i++)
        {
            this.transform.GetChild(i).GetComponent<SpriteChar>().SetPageChar(-1);
        }

    }

}
