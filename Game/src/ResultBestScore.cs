/*
 * Shows the best score on the result screen. Start reads best_score from the first row of
 * UserDataSqlite.GetScore, and SetText draws the digits as red SpriteChar children. It uses the
 * same backward fill and left-to-right layout as the pause score, with a step of 0.245.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultBestScore : MonoBehaviour
{

	const float FONT_SIZE = 0.01f;
	public ResultBestScore()
	{
	}

	public GameObject UserDataDb;
	public int score;
	static string _decode = "0123456789";

	// Start is called before the first frame update
	void Start()
	{
		// ユーザーデータからベストスコアを取得する
		DataTable udt = UserDataDb.gameObject.GetComponent<UserDataSqlite>().GetScore();
		score = (int)udt[0]["best_score"];

		SetText(string.Format("{0}", score));
	}

	public void SetText(string text)
	{
		int index = transform.childCount - 1;
		float offset = text.Length * 0.245f;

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
				// The step, FONT_SIZE × 24.5, is 0.245 × scale.x and matches offset's 0.245 per
				// digit. With no children and the text "42" at scale 1, the digits sit at x =
				// -0.245 and 0.
				Vector3 newPos = new Vector3(-1 * index * this.transform.localScale.x * FONT_SIZE * 24.5f - offset, 0, 0);
				obj = Instantiate(prefab) as GameObject;
				obj.transform.parent = this.transform;
				obj.transform.localPosition = newPos;
				obj.transform.localScale = new Vector3(1f, 1f, 1f);
			}
			int decodeIndex = _decode.IndexOf(c);
			SpriteChar spriteChar = obj.GetComponent<SpriteChar>();
			spriteChar.SetRedChar(decodeIndex);
			index--;
		}
	}
}
