/*
 * Shows a number as sprite digits from left to right. It reuses child digits in order and creates
 * GameSpriteChar children only when the text is longer than any shown before. It then blanks any
 * leftover children.
 */
using UnityEngine;

public class neco100Count : MonoBehaviour
{
	private const float FONT_SIZE = 0.1f;
	private static string _decode = "0123456789";

	// Use this for initialization
	void Start ()
	{
	}
	
	public void SetText (string text)
	{
		int idx = 0;
		float allmoji = text.Length * 0.2f;
		
		foreach (char c in text)
		{
			GameObject go = null;
			
			if(idx < transform.childCount)
			{
				go = transform.GetChild(idx).gameObject;
			}
			else
			{
				// なければ作成
				GameObject resource = Resources.Load("Prefab/GameSpriteChar") as GameObject;
				// With scale.x 1, new digits are placed at x = idx·0.2, so indexes 0, 1 and 2 go
				// at 0, 0.2 and 0.4.
				Vector3 localPosition = new Vector3 (idx * transform.localScale.x * FONT_SIZE * 2f, 0, 0);
				go = UnityEngine.Object.Instantiate (resource) as GameObject;
				go.transform.parent = transform;
				go.transform.localPosition = localPosition;
				go.transform.localScale = new Vector3 (1, 1, 1);
				
			}
			int val = _decode.IndexOf (c);
			SpriteChar spriteChar = go.GetComponent<SpriteChar> ();
			spriteChar.SetRedChar (val);
			
			idx++;
		}
		// Digits left from a longer text earlier show nothing.
		for (int i = idx; i < transform.childCount; i++) {
			transform.GetChild (i).GetComponent<SpriteChar> ().SetRedChar (-1);
		}
	}
}
