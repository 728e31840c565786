/*
 * Fills a grid of rare collection slots from a table of rare entries loaded once in Start, and
 * opens or closes a detail panel for one slot. Start walks the rows in order, with slot i showing
 * row i-1. Locked rows (newVal 0) get a placeholder sprite and lose their level icon and detail
 * button. Unlocked rows get their own sprite. ShowDetail uses the same 1-based slot number to read
 * a row, marks it in the database, and fills the panel with a background and animations chosen by
 * the row's id. HideDetail resets the detail pager and hides the panel. Start must run before
 * ShowDetail, because ShowDetail reads the table Start caches.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RareCollectionScreen : MonoBehaviour {
	public GameObject rareDetailScreen = null;
	public GameObject rareScrollView = null;
	public GameObject necoData = null;
	public GameObject RarePageNumber = null;
	/// <summary>
	/// Cached in Start and read again by ShowDetail; slot number n always corresponds to row n-1.
	/// </summary>
	private DataTable NecoDetailRare;
	public ArrayList array;
	
	// Use this for initialization
	private void Start () {
		NecoDetailRare = necoData.GetComponent<NecoDataSqlite> ().getNecoCollectionRareAllData ();
		// 1-based slot number used to build scene object names, so row 0 drives
		// "rare_text_neco_name_1", "rare_rare_level_1" and so on.
		int i = 1;
		foreach (DataRow rec in NecoDetailRare.Rows) {
			int id = (int) rec ["id"];
			GameObject name = GameObject.Find ("rare_text_neco_name_" + i);
			name.GetComponent<Text> ().text = (string) rec ["name"];
			GameObject rare_level = GameObject.Find ("rare_rare_level_" + i);
			// The rare value is appended after a literal "0", e.g. rare 3 gives
			// "collection_common_rare_level03".
			rare_level.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Sprite/rare_level/collection_common_rare_level0" + ((int) rec ["rare"]));
			if ((int) rec ["newVal"] == 0) {
				GameObject rareNewImage = GameObject.Find ("rare_new_image_" + i);
				rareNewImage.SetActive (false);
				GameObject getNotIcon = GameObject.Find ("rare_neko_ketuneko_" + i);
				getNotIcon.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Sprite/neco/getnotneko_ketuneko");
				rare_level.SetActive (false);
				GameObject rare_detail_button = GameObject.Find("rare_detail_button_" + i);
				rare_detail_button.SetActive(false);
				
				// Shows the unlock condition only on slot 1 or on a locked slot whose previous row
				// (index i-2, the row behind slot i-1) is unlocked, so in a run of locked rows
				// only the first shows its condition. The i == 1 test short-circuits before index
				// -1 could be read.
				if(i == 1 || (int) NecoDetailRare[i-2]["newVal"] != 0){
					GameObject rule_text = GameObject.Find("rare_text_get_rule_" + i);
					rule_text.GetComponent<Text>().text = (string) rec["condition"];
					rule_text.GetComponent<Text>().fontSize = 30;
				}
				
			}else{
				// Only newVal 1 keeps the "new" badge; any other nonzero value hides it.
				if((int)rec["newVal"] != 1){
					GameObject rareNewImage = GameObject.Find ("rare_new_image_" + i);
					rareNewImage.SetActive (false);
				}
				
				GameObject necoImage = GameObject.Find("rare_neko_ketuneko_" + i);
				// The id is zero-padded to three digits, e.g. id 7 loads
				// "common_neco_butt_007_01".
				necoImage.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Sprite/neco/common_neco_butt_" + id.ToString("D3") + "_01");
				
				GameObject rule_text = GameObject.Find("rare_text_get_rule_" + i);
				rule_text.SetActive(false);
			}
			i++;
		}
		
		// The page label component differs by scene; hIndex is zero-based, so the first page reads
		// e.g. "1/3".
		if(Application.loadedLevelName == "GameScene"){
			RarePageNumber.GetComponent<GameCollectionFont>().SetCollectionText((rareScrollView.GetComponent<ScrollSnapSelectorRare>().hIndex + 1) + "/" + rareScrollView.GetComponent<ScrollSnapSelectorRare>().rareHorizontalPages);
		}else{
			RarePageNumber.GetComponent<PageFont>().SetCollectionText((rareScrollView.GetComponent<ScrollSnapSelectorRare>().hIndex + 1) + "/" + rareScrollView.GetComponent<ScrollSnapSelectorRare>().rareHorizontalPages);
		}
	}
	
	// Update is called once per frame
	private void Update () {
	}

	/// <summary>
	/// id is the 1-based slot number, not the row's id column; the necoId read from row id-1 drives
	/// the database update and every asset name below.
	/// </summary>
	public void ShowDetail(int id){
		int necoId = (int) NecoDetailRare.Rows [id-1]["id"];
		necoData.GetComponent<NecoDataSqlite> ().UpdateNecoDetailNewval (necoId);
		
		GameObject rareNewImage = GameObject.Find("rare_new_image_" + id);
		// GameObject.Find only returns active objects, and Start deactivated this badge for every
		// row whose newVal was not 1, so the lookup can come back null.
		if (rareNewImage != null) {
			rareNewImage.SetActive(false);
		}
		
		// The panel is activated before the lookups below because GameObject.Find cannot locate
		// inactive objects.
		rareDetailScreen.SetActive(true);
		int bgId = 1;
		// Maps necoId to one of ten backgrounds; unlisted ids fall back to 1. Example: necoId 17
		// gives bgId 2, which loads "collection_common_prof_bg_02".
		switch (necoId) {
		case 1:
		case 22:
			bgId = 1; break;
			
		case 2:
		case 17:
		case 24:
			bgId = 2; break;
			
		case 3:
		case 6:
		case 26:
			bgId = 3; break;
			
		case 4:
		case 23:
		case 25:
			bgId = 4; break;
			
		case 8:
		case 9:
		case 19:
		case 20:
			bgId = 5; break;
			
		case 5:
		case 10:
		case 11:
			bgId = 6; break;

		case 12:
		case 13:
		case 15:
		case 27:
			bgId = 7; break;

		case 14:
		case 16:
		case 28:
		case 31:
			bgId = 8; break;
			
		case 7:
		case 21:
		case 30:
			bgId = 9; break;
			
		case 18:
		case 29:
		case 32:
			bgId = 10; break;
			
		default:
			bgId = 1; break;
		}
		
		GameObject prof_bg = GameObject.Find ("rare_Profile_bg");
		prof_bg.GetComponent<Image> ().sprite = Resources.Load<Sprite>("Sprite/collection_prof_bg/collection_common_prof_bg_" + bgId.ToString("00"));
		
		GameObject name = GameObject.Find("rare_text_neco_name");
		name.GetComponent<Text> ().text = (string) NecoDetailRare.Rows [id-1]["name"];
		
		GameObject type = GameObject.Find ("rare_text_type");
		type.GetComponent<Text> ().text = (string) NecoDetailRare.Rows [id-1]["kind"];
		
		GameObject rare = GameObject.Find ("rare_rare_level");
		rare.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("Sprite/rare_level/collection_common_rare_level0" + NecoDetailRare.Rows [id-1]["rare"]);
		
		GameObject memo = GameObject.Find ("rare_text_memo");
		string rawMemo = (string) NecoDetailRare.Rows [id-1]["memo"];
		// The memo column stores the two characters backslash and n, which are turned into real
		// line breaks; the appearance condition is then appended on its own line after a fixed
		// label.
		string memoText = rawMemo.Replace("\\n", "\n");
		memo.GetComponent<Text> ().text = memoText + "\n出現条件：" + (string) NecoDetailRare.Rows [id-1]["condition"];
		
		GameObject kuro = GameObject.Find ("rare_ketsu_neco");
		Animator kuroAnimator = kuro.GetComponent<Animator> ();
		// Instantiate copies the loaded controller so each animator gets its own instance; the
		// "as" cast yields null if the resource is missing or not a controller. necoId 7 becomes
		// "..._butt_007".
		kuroAnimator.runtimeAnimatorController
			= Instantiate(Resources.Load("Animations/collection_pp_neco/butt/Controller/collection_pp_neco_butt_" + necoId.ToString("000"))) as RuntimeAnimatorController;
		
		GameObject front = GameObject.Find ("rare_front_neco");
		Animator frontAnimator = front.GetComponent<Animator> ();
		frontAnimator.runtimeAnimatorController
			= Instantiate(Resources.Load("Animations/collection_pp_neco/front/Controller/collection_pp_neco_front_" + necoId.ToString("000"))) as RuntimeAnimatorController;
		
		GameObject hyaku = GameObject.Find ("rare_neco100_neco");
		Animator hyakuAnimator = hyaku.GetComponent<Animator> ();
		hyakuAnimator.runtimeAnimatorController
			= Instantiate(Resources.Load("Animations/collection_pp_neco/100neco/Controller/collection_pp_neco_100neco_" + necoId.ToString("000"))) as RuntimeAnimatorController;
		
		GameObject nigeL = GameObject.Find ("rare_nige_neco_l");
		Animator nigeLAnimator = nigeL.GetComponent<Animator> ();
		nigeLAnimator.runtimeAnimatorController
			= Instantiate(Resources.Load("Animations/collection_pp_neco/runaway/Controller/collection_pp_neco_runawaysub_l_" + necoId.ToString("000"))) as RuntimeAnimatorController;
		
		GameObject nigeR = GameObject.Find ("rare_nige_neco_r");
		Animator nigeRAnimator = nigeR.GetComponent<Animator> ();
		nigeRAnimator.runtimeAnimatorController
			= Instantiate(Resources.Load("Animations/collection_pp_neco/runaway/Controller/collection_pp_neco_runawaysub_r_" + necoId.ToString("000"))) as RuntimeAnimatorController;
		
		// Hands the shown id to the detail screen component so it knows which entry is open.
		rareDetailScreen.gameObject.GetComponent<DetailScreenRare>().necoId = necoId;
		// A zero-time fade sets the panel's alpha to 1 at once.
		iTween.FadeTo(rareDetailScreen, iTween.Hash("alpha", 1, "time", 0.0f));
	}

	/// <summary>
	/// Resetting the detail pager here means the next ShowDetail opens on page 1 instead of the
	/// last page viewed.
	/// </summary>
	public void HideDetail(){

		SoundManager.Instance.PlaySE (SoundDefine.SE_LABEL.SE_TAP);
		
		GameObject detailAll = GameObject.Find ("detailAll");
		detailAll.GetComponent<ScrollCollectionDetail>().pageReset();
		
		rareDetailScreen.SetActive(false);
		iTween.FadeTo(rareDetailScreen, iTween.Hash("alpha", 0, "time", 0.5f));
	}
}
