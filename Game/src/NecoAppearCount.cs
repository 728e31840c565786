/*
 * Shows the countdown digit sprite that matches the value passed to countDown.
 */
using UnityEngine;

public class NecoAppearCount : MonoBehaviour {
	SpriteRenderer CountSpriteRenderer;
	public Sprite count5;
	public Sprite count4;
	public Sprite count3;
	public Sprite count2;
	public Sprite count1;
	public Sprite count0;
	// Use this for initialization
	void Start () {
		CountSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Start must have cached the SpriteRenderer first; 0–4 pick their own sprite, while 5 and any
	/// other value, negatives included, show count5.
	/// </summary>
	public void countDown(int count){
		switch (count) {
		case 4:
			CountSpriteRenderer.sprite = count4;
			break;
		case 3:
			CountSpriteRenderer.sprite = count3;
			break;
		case 2:
			CountSpriteRenderer.sprite = count2;
			break;
		case 1:
			CountSpriteRenderer.sprite = count1;
			break;
		case 0:
			CountSpriteRenderer.sprite = count0;
			break;
		default:
			CountSpriteRenderer.sprite = count5;
			break;
		}

	}
}
