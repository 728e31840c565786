/*
 * Keeps this object invisible until ShowLifeMinus flashes it with iTween, fading in and then back
 * out, and hands it to GameManager through SetNecoronomHitObj while an object named necojarashi or
 * necojarashiNew overlaps its trigger.
 */
using UnityEngine;

public class LifeMinus : MonoBehaviour {
	public GameObject gameManager;
	// Use this for initialization
	void Start () {
		Color tempColor = GetComponent<Renderer>().material.color;
		tempColor.a = 0f;
		GetComponent<Renderer>().material.color = tempColor;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// 判定取れたら
	void OnTriggerEnter2D(Collider2D collision)
	{
	}

	/// <summary>
	/// Stay, not Enter, so the hit object is set again on every physics step of the overlap.
	/// </summary>
	void OnTriggerStay2D(Collider2D collision)
	{
		if (collision.gameObject.name == "necojarashi" || collision.gameObject.name == "necojarashiNew" )
		{
			gameManager.gameObject.GetComponent<GameManager>().SetNecoronomHitObj(this.gameObject);
		}
	}

	void OnTriggerExit2D(Collider2D collision) 
	{
	}	
	/// <summary>
	/// ライフ減
	/// </summary>
	public void ShowLifeMinus()
	{
		// iTween calls oncomplete by method name, so renaming HideLifeMinus ends the flash after
		// fading in; the whole flash is 0.1 in, 0.1 held, 0.1 out.
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 1, "time",  0.1f,"oncomplete", "HideLifeMinus"));
	}

	/// <summary>
	/// ライフ減間を消す
	/// </summary>
	void HideLifeMinus()
	{
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0, "time",  0.1f,"delay",0.1f, "oncomplete", "HideLifeMinusComplete"));
	}

	void HideLifeMinusComplete()
	{
		return;
	}
}
