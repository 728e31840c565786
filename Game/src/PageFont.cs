/*
 * Draws a string of digits and slashes as a row of SpriteChar children, from x = 0 to the right.
 * Each character reuses the child at its position; when there are too few children, it loads
 * Prefab/SpriteChar and adds a new one. The character's position in _decode becomes the index
 * passed to SetPageChar, and children beyond the text get -1. The two setters differ only in how
 * far apart they place new children.
 */
using UnityEngine;

public class PageFont : MonoBehaviour
{
    const float FONT_SIZE = 0.0001f;
    public PageFont()
    {
    }

    /// <summary>
    /// IndexOf maps '0' to '9' to 0 to 9 and '/' to 10; any other character gives -1.
    /// </summary>
    static string _decode = "0123456789/";

    // Start is called before the first frame update
    void Start()
    {

    }

    public void SetCollectionText(string text)
    {
        int index = 0;
        // offset is computed but not used in the positioning here.
        float offset = text.Length * 1.5f;
        foreach (char c in text)
        {
            GameObject obj = null;
            // A reused child keeps the position it was created with; only new children are placed.
            if (index < transform.childCount)
            {
                obj = transform.GetChild(index).gameObject;
            }
            else
            {
                GameObject prefab = Resources.Load("Prefab/SpriteChar") as GameObject;
                // The step is index × scale.x × 0.3. At scale 1 the text "12/30" puts its five
                // characters at x = 0, 0.3, 0.6, 0.9 and 1.2.
                Vector3 newPos = new Vector3(index * this.transform.localScale.x * FONT_SIZE * 3000, 0, 0);
                obj = Instantiate(prefab) as GameObject;
                // Assigning parent keeps the world transform, so the next line resets the local
                // scale to 1 and the character then follows this object's scale.
                obj.transform.parent = this.transform;
                obj.transform.localPosition = newPos;
                obj.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            int decodeIndex = _decode.IndexOf(c);
            SpriteChar spriteChar = obj.GetComponent<SpriteChar>();
            spriteChar.SetPageChar(decodeIndex);
            index++;
        }
        // Slots left from a longer text earlier show nothing.
        for (int i = index; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<SpriteChar>().SetPageChar(-1);
        }
    }
    public void SetHowToPlayText(string text)
    {
        int index = 0;
        float offset = text.Length * 1.5f;
        foreach (char c in text)
        {
            GameObject obj = null;
            if (index < transform.childCount)
            {
                obj = transform.GetChild(index).gameObject;
            }
            else
            {
                GameObject prefab = Resources.Load("Prefab/SpriteChar") as GameObject;
                // Same layout with a step of index × scale.x × 0.003, a hundredth of the
                // collection spacing.
                Vector3 newPos = new Vector3(index * this.transform.localScale.x * FONT_SIZE * 30, 0, 0);
                obj = Instantiate(prefab) as GameObject;
                obj.transform.parent = this.transform;
                obj.transform.localPosition = newPos;
                obj.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            int decodeIndex = _decode.IndexOf(c);
            SpriteChar spriteChar = obj.GetComponent<SpriteChar>();
            spriteChar.SetPageChar(decodeIndex);
            index++;
        }
        // Slots left from a longer text earlier show nothing.
        for (int i = index; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<SpriteChar>().SetPageChar(-1);
        }
    }
}
