/*
 * Pages this object sideways between page 1 and maxPage, 8 units per step over 0.2s. buttonActiv
 * blocks further presses until the tween's oncomplete calls movecomp, which re-enables input and
 * swaps the page indicator sprite. pageReset snaps back to x 0 on page 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollCollectionDetail : MonoBehaviour {

	public GameObject pagingImage;
	
	public int nowPage = 1;
	public int maxPage = 4;
	
	public bool buttonActiv = true;
	// Use this for initialization
	void Start () {
		nowPage = 1;
	}
	 
	
	// Update is called once per frame
	void Update () {
	}
	
	public void moveRight(){
		if (nowPage < maxPage && buttonActiv) {
			buttonActiv = false;
			nowPage++;
			iTween.MoveBy (gameObject, iTween.Hash ("x", -8f , "y", 0 , "time" , 0.2f , "oncomplete" , "movecomp"));
		}
	}
	public void moveLeft(){
		if (nowPage > 1 && buttonActiv) {
			buttonActiv = false;
			nowPage--;
			iTween.MoveBy (gameObject, iTween.Hash ("x", 8f , "y", 0 , "time" , 0.2f , "oncomplete" , "movecomp"));
		}
	}
	
	public void movecomp(){
		buttonActiv = true;
		// The page number follows a literal "0", e.g. page 3 loads
		// "collection_cassette_common_paging_03".
		pagingImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprite/CollectionPaging/collection_cassette_common_paging_0" + nowPage);
	}
	public void pageReset(){
		nowPage = 1;
		transform.localPosition = new Vector3 (0f, transform.localPosition.y, transform.localPosition.z);
		movecomp ();
	}
}
