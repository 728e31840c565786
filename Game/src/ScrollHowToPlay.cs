/*
 * Pages the how-to-play content between page 1 and maxPage, 6.4 units per step over 0.5s. The
 * "n/max" label is updated when a move starts, while buttonActiv stays false until the tween's
 * oncomplete calls movecomp, so taps during a slide are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollHowToPlay : MonoBehaviour {
	
	public GameObject PageNumber;
	
	public int nowPage = 1;
	public int maxPage = 5;
	
	public bool buttonActiv = true;
	// Use this for initialization
	void Start () {
		PageNumber.GetComponent<PageFont>().SetHowToPlayText(nowPage + "/" + maxPage);
	}
	 
	
	// Update is called once per frame
	void Update () {
	}
	
	public void moveRight(){
		if (nowPage < maxPage && buttonActiv) {
			buttonActiv = false;
			nowPage++;
			PageNumber.GetComponent<PageFont>().SetHowToPlayText(nowPage + "/" + maxPage);
			// A negative x shifts the content left to bring the next page into view; moveLeft uses
			// the positive value.
			iTween.MoveBy (gameObject, iTween.Hash ("x", -6.4f , "y", 0 , "time" , 0.5f , "oncomplete" , "movecomp"));
		}
	}
	public void moveLeft(){
		if (nowPage > 1 && buttonActiv) {
			buttonActiv = false;
			nowPage--;
			PageNumber.GetComponent<PageFont>().SetHowToPlayText(nowPage + "/" + maxPage);
			iTween.MoveBy (gameObject, iTween.Hash ("x", 6.4f , "y", 0 , "time" , 0.5f , "oncomplete" , "movecomp"));
		}
	}
	
	public void movecomp(){
		buttonActiv = true;
	}
}
