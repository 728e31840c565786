/*
 * Shows one digit or character on this object's SpriteRenderer by picking a named frame from a
 * sprite sheet under Resources Sprite/number. The methods differ only in the sheet path and name
 * prefix.
 */
using UnityEngine;

/// <summary>
/// Sprite char.
/// 
/// Red ネコロノーム獲得数
/// GameTotalScore のタイトル合計スコア
/// Page  ネコ図鑑ページ数
/// GameScore ゲーム結果ページ合計スコア
/// Combo コンボ数
/// 
/// </summary>
public class SpriteChar : MonoBehaviour {
	public SpriteChar (){

	}

	public void SetRedChar(int idx){
		// E.g. idx 7 gives common_100neco_count_7, which must equal a sprite name in the sheet
		// exactly.
		string name = "common_100neco_count_" + idx;
		
		SpriteRenderer spr = GetComponent<SpriteRenderer>();
		// The whole sheet is loaded on every call and searched in order.
		Sprite[] sprites = Resources.LoadAll<Sprite>("Sprite/number/common_100neco_count");
		
		Sprite target = System.Array.Find<Sprite>(sprites, delegate(Sprite sprite) {
			return sprite.name.Equals(name);
		});
		
		// Array.Find returns null when no name matches, which leaves the renderer with no sprite.
		spr.sprite = target;
	}

	public void SetGameTotalScoreChar(int idx){
		string name = "game_necoronome_score_count_" + idx;
		
		SpriteRenderer spr = GetComponent<SpriteRenderer>();
		Sprite[] sprites = Resources.LoadAll<Sprite>("Sprite/number/game_necoronome_score_count");
		
		Sprite target = System.Array.Find<Sprite>(sprites, delegate(Sprite sprite) {
			return sprite.name.Equals(name);
		});
		
		spr.sprite = target;
	}

	public void SetPageChar(int idx){
		string name = "common_paging_count_number_" + idx;
		
		SpriteRenderer spr = GetComponent<SpriteRenderer>();
		Sprite[] sprites = Resources.LoadAll<Sprite>("Sprite/number/common_paging_count_number");
		
		Sprite target = System.Array.Find<Sprite>(sprites, delegate(Sprite sprite) {
			return sprite.name.Equals(name);
		});
		
		spr.sprite = target;
	}


	public void SetGameScoreChar(int idx){
		string name = "game_common_score_count_big_" + idx;
		
		SpriteRenderer spr = GetComponent<SpriteRenderer>();
		Sprite[] sprites = Resources.LoadAll<Sprite>("Sprite/number/game_common_score_count_big");
		
		Sprite target = System.Array.Find<Sprite>(sprites, delegate(Sprite sprite) {
			return sprite.name.Equals(name);
		});
		
		spr.sprite = target;	
	}

	public void SetComboChar(int idx){
		// Same lookup as SetRedChar, e.g. idx 3 gives game_combo_text_3 in the game_combo_text
		// sheet.
		string name = "game_combo_text_" + idx;
		
		SpriteRenderer spr = GetComponent<SpriteRenderer>();
		Sprite[] sprites = Resources.LoadAll<Sprite>("Sprite/number/game_combo_text");
		
		Sprite target = System.Array.Find<Sprite>(sprites, delegate(Sprite sprite) {
			return sprite.name.Equals(name);
		});
		
		spr.sprite = target;
	}
}
