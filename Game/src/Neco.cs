/*
 * Controls one cat sprite from spawn to removal. Awake rolls a 1-in-10 chance, only while the
 * GameManager's count is under 49, to keep the child "ketsu_gb" visible, and otherwise destroys
 * it. Start fades the cat in, spawns a smoke effect and starts a three-second timer that
 * reschedules itself. Runaway swaps to the fleeing sprite and slides the cat 10 units sideways,
 * after which RunawayComplete destroys it and its children. ChangeAnimation sets the Animator
 * flags and physics layer, and NewNecoAnimationEnd resets to Normal, reports the cat to
 * GameManager and plays smoke and sparkle effects.
 */
using UnityEngine;

public class Neco : MonoBehaviour
{
	public Sprite neconige;
	public Sprite necoFurikaeru;

	public GameObject appearObj;
	public GameObject NecoAppearParticle;

	public bool IsLast100neco;
	public bool isNew;

	SpriteRenderer MainSpriteRenderer;
	Animator animator;
	public GameObject mokumoku;
	public GameObject kirakira;

	/// <summary>
	/// Looked up by name in Awake and reused by NewNecoAnimationEnd to report back to GameManager.
	/// </summary>
	GameObject gameManager;

	void Awake ()
	{
		GameObject ketsu_gb = gameObject.transform.FindChild ("ketsu_gb").gameObject;
		gameManager = GameObject.Find ("GameManager");

		int count = gameManager.GetComponent<GameManager> ().getNecoCount ();
		// Random.Range with ints excludes the upper bound, so chance is 0–9 and only 0 passes: a
		// 1-in-10 chance, and none at all once the count reaches 49.
		int chance = Random.Range (0, 10);
		if (chance < 1 && count < 49) {//パーセント程度で生成


			Color renderColor = ketsu_gb.GetComponent<Renderer> ().material.color;
			renderColor.a = 1.0f;
			ketsu_gb.GetComponent<Renderer> ().material.color = renderColor;

		} else {
			Color renderColor = ketsu_gb.GetComponent<Renderer> ().material.color;
			renderColor.a = 0;
			ketsu_gb.GetComponent<Renderer> ().material.color = renderColor;

			// Reading Renderer.material creates a per-renderer copy, so that copy is destroyed
			// along with the child.
			Destroy (ketsu_gb.GetComponent<Renderer> ().material);
			Destroy (ketsu_gb);
		}

	}

	void Start ()
	{
		animator = GetComponent<Animator> ();
		MainSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();


		// Starting fully transparent lets ShowNeco's 0.1 s fade bring the cat in from alpha 0 to
		// 1.
		Color renderColor = GetComponent<Renderer> ().material.color;
		renderColor.a = 0.0f;
		GetComponent<Renderer> ().material.color = renderColor;	
		ShowNeco ();

		// necoMove reschedules itself, so this one call starts a timer that fires every 3 seconds
		// for as long as the object exists.
		Invoke ("necoMove", 3.0f);

		Appear ();
	}

	void Update ()
	{
		// GameManager.paused is a static flag read every frame; speed 0 holds the current
		// animation frame rather than disabling the Animator.
		if (GameManager.paused) {
			animator.speed = 0.0f;
		} else {
			animator.speed = 1.0f;
		}
	}

	/// <summary>
	/// Maps a cat id to one of six cries; ids not listed, such as 0, 33 or negatives, fall back to
	/// the same cry as id 1.
	/// </summary>
	public void necoNaki (int id)
	{
		SESoundsType se;
		switch (id) {
		case 1:
		case 5:
		case 8:
		case 16:
		case 17:
		case 22:
		case 32:
			se = SESoundsType.SE_NECOSELECT_NA;
			break;
		case 3:
		case 6:
		case 9:
		case 12:
		case 23:
		case 25:
		case 30:
			se = SESoundsType.SE_NECOSELECT_NYA;
			break;
		case 2:
		case 7:
		case 14:
		case 21:
		case 24:
		case 28:
			se = SESoundsType.SE_NECOSELECT_NE;
			break;
		case 10:
		case 13:
		case 18:
		case 19:
		case 31:
			se = SESoundsType.SE_NECOSELECT_MUN;
			break;
		case 11:
		case 27:
		case 29:
			se = SESoundsType.SE_NECOSELECT_NI;
			break;
		case 4:
		case 15:
		case 20:
		case 26:
			se = SESoundsType.SE_NECOSELECT_O;
			break;
		default:
			se = SESoundsType.SE_NECOSELECT_NA;
			break;
		}
		SoundManager.Instance.PlaySE ((int)se);
	}

	void necoMove ()
	{

		// Each axis gets a size of 0–2 world units and a random sign, and is mirrored if the step
		// from the current position would leave the camera's viewport; e.g. x 4.5 with a right
		// edge at 5 and a step of +1.2 becomes -1.2.
		float moveX = Random.Range (0.0f, 2.0f);		
		float moveY = Random.Range (0.0f, 2.0f);


		if (Random.Range (0, 2) < 1) {
			moveX = moveX * (-1);
		}			
		if (Random.Range (0, 2) < 1) {
			moveY = moveY * (-1);
		}			

		Vector2 minPos = Camera.main.ViewportToWorldPoint (new Vector2 (0f, 0f));
		Vector2 maxPos = Camera.main.ViewportToWorldPoint (new Vector2 (1f, 1f));

		if (gameObject.transform.position.x + moveX < minPos.x || gameObject.transform.position.x + moveX > maxPos.x) {
			moveX = moveX * (-1);
		}
		if (gameObject.transform.position.y + moveY < minPos.y || gameObject.transform.position.y + moveY > maxPos.y) {
			moveY = moveY * (-1);
		}

		Invoke ("necoMove", 3.0f);
	}

	public void ShowNeco ()
	{
		iTween.FadeTo (gameObject, iTween.Hash ("alpha", 1, "time", 0.1f));

	}

	void HideNeco ()
	{
		// iTween's oncomplete calls HideNecoComplete by name on this object once the 0.1 s delay
		// and 0.1 s fade have run.
		iTween.FadeTo (gameObject, iTween.Hash ("alpha", 0, "time", 0.1f, "delay", 0.1f, "oncomplete", "HideNecoComplete"));
	}

	void HideNecoComplete ()
	{
	}


	public void Runaway ()
	{
		// The Animator is stopped and disabled before the sprite swap so it no longer drives this
		// object.
		GetComponent<Animator> ().speed = 0f;
		GetComponent<Animator> ().enabled = false;
		MainSpriteRenderer.sprite = neconige;

		int addX = 10;
		Vector3 scl = transform.localScale;

		// A cat at or left of x 0 runs 10 units left with scale.x 1; one to the right runs 10
		// units right with scale.x -1, mirroring the sprite. E.g. starting at x -2 it ends near x
		// -12.
		if (gameObject.transform.position.x <= 0) {
			scl.x = 1;
			addX = addX * (-1);
		} else {
			scl.x = -1;
			addX = addX * (1);
		}
		transform.localScale = scl;


		// RunawayComplete is named as the oncomplete callback, so the cat is destroyed once the
		// 0.5 s move ends.
		iTween.MoveBy (gameObject, iTween.Hash ("x", addX, "time", 0.5f, "oncomplete", "RunawayComplete", "easetype", iTween.EaseType.easeInOutCirc));

	}

	public void RunawayComplete ()
	{
		iTween.Stop (gameObject);
		// Each child's material copy is destroyed before the child itself, the same cleanup Awake
		// does for ketsu_gb; the cat's own material and object follow.
		foreach (Transform child in gameObject.transform) {	
			Destroy (child.gameObject.GetComponent<Renderer> ().material);
			Destroy (child.gameObject);
		}
		
		Destroy (gameObject.GetComponent<Renderer> ().material);	
		Destroy (gameObject);
	}

	public void Appear ()
	{

		if (!isNew) {
			// The smoke goes 1 unit below the cat at z - 0.1 and is removed after 1.5 s; new cats
			// skip it here and get it in NewNecoAnimationEnd instead.
			GameObject mokumokuObj = (GameObject)GameObject.Instantiate (mokumoku, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y - 1f, gameObject.transform.position.z - 0.1f), Quaternion.identity);
			Destroy (mokumokuObj, 1.5f);
		}
	}

	// アニメーション関連

	public void NewNecoAnimationStart ()
	{
		ChangeAnimation ((int)NecoAnimationState.NewNeco);
	}


	public void NewNecoAnimationEnd ()
	{
		ChangeAnimation ((int)NecoAnimationState.Normal);
		// Resetting to Normal first puts the cat back on the CharacterCollide layer before
		// GameManager is told the animation has ended.
		gameManager.gameObject.GetComponent<GameManager> ().NewNecoAnimationEnd (this.gameObject);

		GameObject mokumokuObj = (GameObject)GameObject.Instantiate (mokumoku, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y - 1f, gameObject.transform.position.z - 0.1f), Quaternion.identity);
		Destroy (mokumokuObj, 1.5f);
		// The sparkle sits 0.5 below the cat at z - 0.2, 0.1 further along -z than the smoke; both
		// are destroyed after 1.5 s.
		GameObject kirakiraObj = (GameObject)GameObject.Instantiate (kirakira, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y - 0.5f, gameObject.transform.position.z - 0.2f), Quaternion.identity);
		Destroy (kirakiraObj, 1.5f);


	}

	/// <summary>
	/// NewNeco and Comp100Neco move the cat to the NewNecoTouch layer. Normal and unknown values
	/// clear every flag and restore CharacterCollide.
	/// </summary>
	public void ChangeAnimation (int state)
	{
		// Only Normal and the default branch clear flags; NewNeco, Furikaeri and Comp100Neco each
		// set one flag and leave the others as they were.
		switch (state) {
		case (int)NecoAnimationState.Normal:
			GetComponent<Animator> ().SetBool ("isNew", false);
			GetComponent<Animator> ().SetBool ("isFuri", false);
			GetComponent<Animator> ().SetBool ("is100neco", false);
			gameObject.layer = (int)cs.Layers.CharacterCollide;
			break;

		case (int)NecoAnimationState.NewNeco:
			GetComponent<Animator> ().SetBool ("isNew", true);
			gameObject.layer = (int)cs.Layers.NewNecoTouch;
			break;

		case (int)NecoAnimationState.Furikaeri:
			GetComponent<Animator> ().SetBool ("isFuri", true);
			gameObject.layer = (int)cs.Layers.CharacterCollide;
			break;

		case (int)NecoAnimationState.Comp100Neco:
			GetComponent<Animator> ().SetBool ("is100neco", true);
			gameObject.layer = (int)cs.Layers.NewNecoTouch;
			break;

		default:				
			GetComponent<Animator> ().SetBool ("isNew", false);
			GetComponent<Animator> ().SetBool ("isFuri", false);
			GetComponent<Animator> ().SetBool ("is100neco", false);
			gameObject.layer = (int)cs.Layers.CharacterCollide;
			break;
		}
	}

}
