/*
 * Builds the collection grid and its detail popup from the neco rows that NecoDataSqlite returns.
 * Start loads every row once into NecoDetailNormal and fills scene objects whose names end in a
 * 1-based slot number, so the first row drives the objects suffixed 1, the second those suffixed
 * 2, and so on. ShowDetail reads the same cached table by slot number, then marks that neco
 * through UpdateNecoDetailNewval. It fills the shared detail objects and five animators, so it
 * depends on Start having run first. HideDetail resets the detail scroll and hides the popup
 * again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CollectionScreen : MonoBehaviour
{
	public GameObject detailScreen;
	public GameObject ScrollView;
	public GameObject necoData;
	public GameObject pageNumber;
	/// <summary>
	/// Filled once in Start. ShowDetail indexes its Rows with slot minus one, so the row order
	/// decides which slot shows which neco.
	/// </summary>
	private DataTable NecoDetailNormal;
	public ArrayList array;

	// Use this for initialization
	void Start ()
	{
		if (GoogleAnalyticsV3.instance) {
			GoogleAnalyticsV3.instance.LogScreen("CollectionScene");
		}

		NecoDetailNormal = necoData.GetComponent<NecoDataSqlite>().getNecoCollectionNormalAllData();

		// The slot counter starts at 1 to match the scene object suffixes and advances once per
		// row. The scene therefore needs a numbered slot for every row, or GameObject.Find returns
		// null.
		int n=1;
		foreach (DataRow result in NecoDetailNormal.Rows) {
			int necoId = (int) result ["id"];
			GameObject necoNameObj = GameObject.Find ("text_neco_name_" + n);
			necoNameObj.GetComponent<Text> ().text = (string) result ["name"];

			GameObject NecoRareObj = GameObject.Find ("rare_level_" + n);
			// The rare column is appended after the fixed prefix, so a rare value of 3 loads
			// collection_common_rare_level03.
			NecoRareObj.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Sprite/rare_level/collection_common_rare_level0" + result ["rare"]);

			// A newVal of 0 marks a neco not yet obtained. Its slot gets a placeholder sprite and
			// loses its badge, rarity and detail button.
			if((int) result["newVal"] == 0){
				GameObject newImgObj = GameObject.Find("new_image_"+n);
				newImgObj.SetActive(false);

				GameObject necoNuku = GameObject.Find ("neko_ketuneko_" + n);
				necoNuku.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Sprite/neco/getnotneko_ketuneko");

				NecoRareObj.SetActive(false);

				GameObject detailButtonObj = GameObject.Find ("detail_button_" + n);
				detailButtonObj.SetActive(false);

				if(n != 1){
					// Rows[n-2] is the previous row, because n is 1-based. The unlock condition
					// appears only on a locked slot whose previous row is obtained, and slot 1
					// never shows it.
					if((int) NecoDetailNormal.Rows[n-2]["newVal"] != 0){
						GameObject getRiuleObj = GameObject.Find ("text_get_rule_" + n);
						getRiuleObj.GetComponent<Text> ().text = (string) result["condition"];
						getRiuleObj.GetComponent<Text> ().fontSize = 30;
					}
				}
			}
			else {
				// Any nonzero newVal counts as obtained, but the new badge stays visible only
				// while newVal is exactly 1.
				if((int) result["newVal"] != 1){
					GameObject newImgObj = GameObject.Find("new_image_"+n);
					newImgObj.SetActive(false);
				}

				GameObject necoNuku = GameObject.Find ("neko_ketuneko_" + n);
				// The id is zero-padded to three digits, so id 7 loads common_neco_butt_007_01.
				necoNuku.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Sprite/neco/common_neco_butt_" + necoId.ToString("D3") + "_01");
			
				GameObject getRiuleObj = GameObject.Find ("text_get_rule_" + n);
				getRiuleObj.SetActive(false);
			}

			n++;

		}


		// The page label component differs by scene. hIndex is zero-based, so hIndex 0 with 3
		// horizontalPages shows 1/3.
		if(Application.loadedLevelName == "GameScene"){
			pageNumber.GetComponent<GameCollectionFont>().SetCollectionText(
				(ScrollView.GetComponent<ScrollSnapSelector>().hIndex+1)+"/"+ScrollView.GetComponent<ScrollSnapSelector>().horizontalPages
			);
		}
		else{
			pageNumber.GetComponent<PageFont>().SetCollectionText(
				(ScrollView.GetComponent<ScrollSnapSelector>().hIndex+1)+"/"+ScrollView.GetComponent<ScrollSnapSelector>().horizontalPages
			);
		}

	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	public void ShowDetail (int id)
	{

		// id is the 1-based slot number, so slot 3 reads Rows[2]. cd is that row's id column, and
		// every asset lookup below uses it.
		int cd = (int)NecoDetailNormal.Rows[id-1]["id"];
		necoData.GetComponent<NecoDataSqlite>().UpdateNecoDetailNewval(cd);

		// new Icon
		GameObject newBtnObj = GameObject.Find("new_image_"+id);
		// GameObject.Find only returns active objects. Start deactivated the badge on slots that
		// are not new, so this lookup can return null.
		if (newBtnObj != null) {
			newBtnObj.SetActive(false);
		}

		detailScreen.SetActive (true);

		int bg_no = 1;
		// Groups neco ids onto ten profile backgrounds, and ids not listed fall back to 1. For
		// example, cd 17 gives bg_no 2 and loads collection_common_prof_bg_02.
		switch(cd){
		case 1: case 22:
			bg_no=1;break;
		case 2: case 17: case 24:
			bg_no=2;break;
		case 3: case 6: case 26:
			bg_no=3;break;
		case 4: case 23: case 25:
			bg_no=4;break;
		case 8: case 9: case 19: case 20:
			bg_no=5;break;
		case 5: case 10: case 11:
			bg_no=6;break;
		case 12: case 13: case 15: case 27:
			bg_no=7;break;
		case 14: case 16: case 28: case 31:
			bg_no=8;break;
		case 7: case 21: case 30:
			bg_no=9;break;
		case 18: case 29: case 32:
			bg_no=10;break;
		default:
			bg_no=1;break;
		}
		
		GameObject necoGetImg = GameObject.Find("Profile_bg");
		necoGetImg.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Sprite/collection_prof_bg/collection_common_prof_bg_" + bg_no.ToString("00"));
		
		GameObject necoNameObj = GameObject.Find ("text_neco_name");
		necoNameObj.GetComponent<Text> ().text = (string)NecoDetailNormal.Rows[id-1]["name"];
		
		GameObject necoTypeObj = GameObject.Find ("text_type");
		necoTypeObj.GetComponent<Text> ().text = (string)NecoDetailNormal.Rows[id-1]["kind"];
		
		GameObject necoRareObj = GameObject.Find ("rare_level");
		
		necoRareObj.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Sprite/rare_level/collection_common_rare_level0" + NecoDetailNormal.Rows[id-1]["rare"]);
		
		GameObject necoCommentObj = GameObject.Find ("text_memo");
		string memo = (string)NecoDetailNormal.Rows[id-1]["memo"];
		// The stored memo holds literal backslash-n pairs, which become real line breaks before
		// display.
		string temp  = memo.Replace("\\n","\n");
		// Neco id 1 shows only the memo. Every other id gets its condition column appended on a
		// new line after a label.
		if (cd != 1) {
			string getRiule = temp+"\n出現条件："+NecoDetailNormal.Rows[id-1]["condition"];
			necoCommentObj.GetComponent<Text> ().text = getRiule;
		} else {
			necoCommentObj.GetComponent<Text> ().text = temp;
		}

 		//<ゲットID　ゲットネコ個別アニメセット

		GameObject necoKetsuObj = GameObject.Find("ketsu_neco");
		Animator necoKetsuAnim = necoKetsuObj.GetComponent<Animator>();
		// Each of the five animators gets an instantiated copy of a controller chosen by cd padded
		// to three digits, so cd 5 loads collection_pp_neco_butt_005.
		necoKetsuAnim.runtimeAnimatorController = (RuntimeAnimatorController)Object.Instantiate (Resources.Load ("Animations/collection_pp_neco/butt/Controller/" + "collection_pp_neco_butt_" + cd.ToString("000")));
		
		GameObject necoFrontObj = GameObject.Find("front_neco");
		Animator necoFrontAnim = necoFrontObj.GetComponent<Animator>();
		necoFrontAnim.runtimeAnimatorController = (RuntimeAnimatorController)Object.Instantiate (Resources.Load ("Animations/collection_pp_neco/front/Controller/"+"collection_pp_neco_front_" + cd.ToString("000")));

		GameObject necoNeco100Obj = GameObject.Find("neco100_neco");
		Animator necoNeco100Anim = necoNeco100Obj.GetComponent<Animator>();
		necoNeco100Anim.runtimeAnimatorController = (RuntimeAnimatorController)Object.Instantiate (Resources.Load ("Animations/collection_pp_neco/100neco/Controller/"+"collection_pp_neco_100neco_" + cd.ToString("000")));

		GameObject necoNigeLObj = GameObject.Find("nige_neco_l");
		Animator necoNigeLAnim = necoNigeLObj.GetComponent<Animator>();
		necoNigeLAnim.runtimeAnimatorController = (RuntimeAnimatorController)Object.Instantiate (Resources.Load ("Animations/collection_pp_neco/runaway/Controller/"+"collection_pp_neco_runawaysub_l_" + cd.ToString("000")));

		GameObject necoNigeRObj = GameObject.Find("nige_neco_r");
		Animator necoNigeRAnim = necoNigeRObj.GetComponent<Animator>();
		necoNigeRAnim.runtimeAnimatorController = (RuntimeAnimatorController)Object.Instantiate (Resources.Load ("Animations/collection_pp_neco/runaway/Controller/"+"collection_pp_neco_runawaysub_r_" + cd.ToString("000")));

		// The detail screen is given the table id, not the slot number.
		detailScreen.gameObject.GetComponent <DetailScreen>().necoId = cd;

		SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);
		iTween.FadeTo (detailScreen, iTween.Hash ("alpha", 1, "time", 0f));

	}
	
	public void HideDetail ()
	{
		SoundManager.Instance.PlaySE(SoundDefine.SE_LABEL.SE_TAP);

		//詳細画面の下に隠れているSrollViewを最初に戻す
		GameObject scrollView = GameObject.Find("detailAll");
		// The detail scroll is put back to its start before the popup is deactivated.
		scrollView.GetComponent<ScrollCollectionDetail>().pageReset();

		detailScreen.SetActive (false);
		iTween.FadeTo (detailScreen, iTween.Hash ("alpha", 0, "time", 0.5f));
	}

	public void RightOnClick(){
	}
	
	public void LeftOnClick(){
	}
}
