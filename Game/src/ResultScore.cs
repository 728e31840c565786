/*
 * Shows the current score on the result screen. Start reads now_score from the first row of
 * UserDataSqlite.GetScore, and SetText draws the digits with SetGameScoreChar. It fills existing
 * children from the last one backwards and creates new SpriteChar children that end at x = 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultScore : MonoBehaviour
{

	const float FONT_SIZE = 0.1f;
	public ResultScore()
	{
	}

	public GameObject UserDataDb;
	public int score;
	static string _decode = "0123456789";

	// Start is called before the first frame update
	void Start()
	{
		// ユーザーデータから現在のスコアを取得する
		DataTable udt = UserDataDb.gameObject.GetComponent<UserDataSqlite>().GetScore();
		score = (int)udt[0]["now_score"];

		SetText(string.Format("{0}", score));
	}

	public void SetText(string text)
	{
		int index = transform.childCount - 1;
		// With no children and the text "100" at scale 1, offset is 3.15 and the digits land at x
		// = -2.1, -1.05 and 0.
		float offset = text.Length * 1.05f;

		foreach (char c in text)
		{
			GameObject obj = null;
			if (index >= 0)
			{
				obj = transform.GetChild(index).gameObject;
			}
			else
			{
				GameObject prefab = Resources.Load("Prefab/SpriteChar") as GameObject;
                // Step is 1.05 * scale.x, the same as the per-digit offset shift when the scale is
                // 1.
                Vector3 newPos = new Vector3(-1 * index * this.transform.localScale.x * FONT_SIZE * 10.5f - offset, 0, 0);
                obj = Instantiate(prefab) as GameObject;
				obj.transform.parent = this.transform;
				obj.transform.localPosition = newPos;
                obj.transform.localScale = new Vector3(1f, 1f, 1f);
            }
			// A character outside 0 to 9, such as the minus sign of a negative score, gives -1.
			int decodeIndex = _decode.IndexOf(c);
			SpriteChar spriteChar = obj.GetComponent<SpriteChar>();
			spriteChar.SetGameScoreChar(decodeIndex);
			index--;
		}
	}
}
