/*
 * Steps a how-to-play panel left or right one page at a time with iTween, keeping nowPage and the
 * page label in step.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollStory : MonoBehaviour {
	
	public GameObject PageNumber;
	
	public int nowPage = 1;
	public int maxPage = 3;
	public bool buttonActiv = true;

	// Use this for initialization
	void Start () {
		PageNumber.GetComponent<PageFont> ().SetHowToPlayText (nowPage + "/" + maxPage);
		
		
	}	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void reset(){
		// Puts DescriptionAll back at x = 0 and nowPage at 1 without touching the label.
		GameObject obj = GameObject.Find ("DescriptionAll");
		obj.transform.position = new Vector3 (0f,obj.transform.position.y,obj.transform.position.z);
		nowPage = 1;
	}
	
	public void moveRight(){
		if (nowPage < maxPage && buttonActiv) {
			// buttonActiv blocks further presses until iTween calls movecomp at the end of the 0.5
			// second move, so a press during the animation is ignored.
			buttonActiv = false;
			nowPage++;
			
			PageNumber.GetComponent<PageFont> ().SetHowToPlayText (nowPage + "/" + maxPage);
			// Moving this object 6.4 units left brings the next page into view; moveLeft moves it
			// back by the same amount.
			iTween.MoveBy (gameObject, iTween.Hash ("x", -6.4f,"y",0,"time", 0.5f,"oncomplete","movecomp"));
		}
	}
	
	public void moveLeft(){
		if (nowPage > 1 && buttonActiv) {
			buttonActiv = false;
			nowPage--;
			PageNumber.GetComponent<PageFont> ().SetHowToPlayText (nowPage + "/" + maxPage);
			iTween.MoveBy (gameObject, iTween.Hash ("x", 6.4f,"y",0,"time", 0.5f,"oncomplete","movecomp"));
		}
	}
	public void movecomp(){
		buttonActiv = true;
	}
	public void setMaxPage(int page){
		maxPage = page;
		PageNumber.GetComponent<PageFont> ().SetHowToPlayText (nowPage + "/" + maxPage);	
	}
}
