/*
 * setStory fills the story panels for one story id from the whole story table, which is reloaded
 * on every call. Ids below 10 use row id-1 and a single image. Id 10 uses two pages, picking its
 * second text by whether checkComp returned rows. Id 11 uses four images and rows 12 to 14 on four
 * pages. Any id above 11 loads the table but changes nothing on screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryScreen : MonoBehaviour {
	
	public GameObject storyDb;
	private DataTable storyDataTable;
	public GameObject storyImage1;
	
	public GameObject storyImage2;
	public GameObject storyImage3;
	public GameObject storyImage4;
	
	public GameObject storyText1;
	public GameObject storyText2;
	public GameObject storyText3;
	
	public GameObject ButtonCanvas; 
	public GameObject PageNumber;
	public GameObject StoryScroll;
	
	public GameObject UserData;
	public GameObject NecoData;
	
	public void setStory(int id){
		
		storyDataTable = storyDb.GetComponent<StoryDataSqlite> ().getStoryAll();

		//text setting
		if(id < 10){
			string rawText1 = (string)storyDataTable [id-1] ["story"];
			string text1 = rawText1.Replace ("\\n", "\n");
			storyText1.GetComponent<Text> ().text = text1;
			storyImage1.GetComponent<Image>().sprite = Resources.Load<Sprite>( "Sprite/Story/map_story_illust_" + id.ToString("00"));
			
		}else if(id==10){
			DataTable necoDataTable = NecoData.GetComponent<NecoDataSqlite> ().checkComp();
			
			string rawText1 = (string)storyDataTable [id-1] ["story"];
			string text1 = rawText1.Replace ("\\n", "\n");
			storyText1.GetComponent<Text> ().text = text1;
			
			storyImage1.GetComponent<Image>().sprite = Resources.Load<Sprite>( "Sprite/Story/map_story_illust_" + id.ToString("00") + "_a");
			
		
			// Row 10's text contains a "%@" placeholder that is replaced with the checkComp row
			// count, e.g. 5 rows give "5". With no rows, row 11 is shown as is.
			if (necoDataTable.Rows.Count > 0) {
				string rawText2 = (string)storyDataTable [10] ["story"];
				string text2 = rawText2.Replace ("\\n", "\n");
				string countText2 = text2.Replace("%@", string.Format("{0}" , necoDataTable.Rows.Count));
				storyText2.GetComponent<Text>().text = countText2;
			} else {
				string rawText2 = (string)storyDataTable [11] ["story"];
				string text2 = rawText2.Replace ("\\n", "\n");
				storyText2.GetComponent<Text>().text = text2;
			}
			
			ButtonCanvas.SetActive(true);
			PageNumber.SetActive(true);
			// Paging controls are only enabled for the multi-page stories, and ScrollStory is told
			// how many pages there are.
			StoryScroll.GetComponent<ScrollStory>().setMaxPage(2);
			
		}else if(id == 11){
			
			ButtonCanvas.SetActive(true);
			PageNumber.SetActive(true);
			StoryScroll.GetComponent<ScrollStory>().setMaxPage(4);
			
			storyImage1.GetComponent<Image>().sprite = Resources.Load<Sprite>( "Sprite/Story/map_story_illust_" + id.ToString("00") + "_a");
			storyImage2.GetComponent<Image>().sprite = Resources.Load<Sprite>( "Sprite/Story/map_story_illust_" + id.ToString("00") + "_b");
			storyImage3.GetComponent<Image>().sprite = Resources.Load<Sprite>( "Sprite/Story/map_story_illust_" + id.ToString("00") + "_c");
			storyImage4.GetComponent<Image>().sprite = Resources.Load<Sprite>( "Sprite/Story/map_story_illust_" + id.ToString("00") + "_d");
			
			// Rows 12 to 14 fill the three text fields, while four images are set above.
			string rawText1 = (string)storyDataTable [12] ["story"];
			string text1 = rawText1.Replace ("\\n", "\n");
			storyText1.GetComponent<Text> ().text = text1;
			
			string rawText2 = (string)storyDataTable [13] ["story"];
			string text2 = rawText2.Replace ("\\n", "\n");
			storyText2.GetComponent<Text> ().text = text2;
			
			string rawText3 = (string)storyDataTable [14] ["story"];
			string text3 = rawText3.Replace ("\\n", "\n");
			storyText3.GetComponent<Text> ().text = text3;
			
		}
	}

}
