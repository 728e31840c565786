/*
 * Shows the player's accumulated total score as a row of sprite digits, reading total_score from
 * the first score row on Start and passing its decimal text to SetText.
 */
using UnityEngine;

public class TitleScoreFont : MonoBehaviour {
	public GameObject UserDataDb;
	
	private const float FONT_SIZE = 0.0001f;
	private static string _decode = "0123456789";
	
	public int countVal;
	// Use this for initialization
	void Start () {
		DataTable scoreDB = UserDataDb.gameObject.GetComponent<UserDataSqlite>().GetScore();
		countVal = (int)scoreDB[0]["total_score"];

		SetText(string.Format("{0}",countVal));

	}
	
	public void SetText(string text)
	{
		int idx = transform.childCount-1;
		float allmoji = text.Length*0.265f;
		
		foreach (char c in text)
		{
			GameObject go = null;
			
			if(idx >= 0)
			{
				go = transform.GetChild(idx).gameObject;
			}
			else
			{
				// なければ作成
				GameObject resource = Resources.Load("Prefab/SpriteChar") as GameObject;
				// Existing children are reused from the last one backwards; once idx is negative,
				// a new digit goes at x = |idx|·scale.x·0.265 − length·0.265, so with scale 1 the
				// text "123" lands at −0.53, −0.265 and 0.
				Vector3 localPosition = new Vector3(-1*idx*transform.localScale.x*FONT_SIZE*2650 - allmoji,0,0);
				go = UnityEngine.Object.Instantiate(resource) as GameObject;
				go.transform.parent = transform;
				go.transform.localPosition = localPosition;
				go.transform.localScale = new Vector3(1,1,1);
				
			}
			// A character outside 0–9 gives −1 here.
			int val = _decode.IndexOf(c);
			SpriteChar spriteChar = go.GetComponent<SpriteChar>();
			spriteChar.SetRedChar(val);
			
			idx--;
		}
	}
}
