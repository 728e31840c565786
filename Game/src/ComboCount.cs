/*
 * Shows a number as a row of digit sprites under this object, reusing existing children and
 * instantiating the GameSpriteChar prefab for any extra digits.
 */
using System;
using UnityEngine;

public class ComboCount : MonoBehaviour
{
    public GameObject GameSpriteChar;

    private const float FONT_SIZE = 0.1f;

    private static string _decode = "0123456789";

	// Use this for initialization
	void Start ()
	{
	
	}

    public void SetText(string text)
    {

        // Characters are assigned to children from the last child backward. Once index goes
        // negative, new children are created and placed further along according to index. With no
        // children, scale 1 and text 12, offset is 0.5, so the two digits land at x -0.295 and
        // -0.09. Children beyond the text's length keep their old digits.
        int index = transform.childCount - 1;
        float offset = text.Length * 0.25f;

        // テキスト
        foreach (char c in text)
        {
            GameObject charObject = null;
            if (index >= 0)
            {
                charObject = transform.GetChild(index).gameObject;
            }
            else
            {
                Vector3 pos = new Vector3(-1 * index * transform.localScale.x * FONT_SIZE * 2.05f - offset, 0, 0);
                charObject = (GameObject)Instantiate(GameSpriteChar);

                // 親の設定
                charObject.transform.parent = transform;
                // 親のからの相対的な座標を設定
                charObject.transform.localPosition = pos;
                // 親のスケールを基準にスケールを設定
                charObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            }

            // Each digit character maps to 0 through 9; any other character yields -1, which is
            // passed on as is.
            int setIndex = _decode.IndexOf(c);

            var spriteChar = charObject.GetComponent<SpriteChar>();
            spriteChar.SetComboChar(setIndex);

            index--;
        }
    }
}
