/*
 * Keeps one scene controller alive across loads, using a static flag so that later copies destroy
 * themselves. Next loads a scene by its SceneEnum index and plays a page sound, and the GoTo
 * methods wrap it; a positive static count makes Update step back through the scenes array.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour
{
	public static int count = 0;
	public static int[] scenes = new int[10];
	static bool created = false;

	float alphaFadeValue;
	bool fade = true;

	void Awake ()
	{
		if( !created ) {
			DontDestroyOnLoad (gameObject);
			created = true;
		} else {
			Destroy( gameObject );
		}
	}
	// Use this for initialization
	void Start ()
	{

	}
	// シーンが開始したら呼ばれる
	void OnLevelWasLoaded(int level)
	{

	}
	
	void Update ()
	{
		//Fade Backボタンとは別で、戻るボタンが来たら戻る
		if (count > 0)
			Prev ();

		// Clamp01 caps the per-frame fade step at 1, even after a long frame.
		float f = Mathf.Clamp01 (Time.deltaTime);
		if (fade) {
			alphaFadeValue -= f;
		} else {
			if (alphaFadeValue < 1.0f) {
				alphaFadeValue += f;

				if (alphaFadeValue > 0.8) {
					// Loads scenes[count - 1] and then decrements: count 3 loads scenes[2] and
					// leaves count at 2.
					Application.LoadLevel (scenes [count-- - 1]);
					fade = true;
					alphaFadeValue = 1.0f;
				}
											
			}
		}

		if (alphaFadeValue < 0f)
			alphaFadeValue = 0.0f;
		
		GUI.color = new Color (0.0f, 0.0f, 0.0f, alphaFadeValue);
	}

	void OnGUI ()
	{
	}

	public void Next (SceneEnum e)
	{

		alphaFadeValue = 1.0f;
		fade = true;

		//SE
		SoundManager.Instance.PlaySE ((int)SESoundsType.SE_PAGE);

		Application.LoadLevel ((int)e);
	}

	public void Prev ()
	{

		fade = false;
		alphaFadeValue = 0f;
		// count is decremented first, so count 2 loads scenes[1] and leaves count at 1.
		Application.LoadLevel (scenes[count = count -1]);


	}

	public void GoToTitleScene ()
	{
		Next (SceneEnum.SceneTitle);
	}

	public void GoToGameScene ()
	{
		Next (SceneEnum.SceneGame);
	}

	public void GoToCollectionScene ()
	{
		Next (SceneEnum.SceneCollection);

	}

	public void GoToOptionScene ()
	{
		Next (SceneEnum.SceneOprion);
	}
	public void GoToCreditScene ()
	{
		Next (SceneEnum.SceneCredit);
	}
	public void GoToStoryScene ()
	{
		Next (SceneEnum.SceneStory);
	}

	public void GameToCollection ()
	{
		Application.LoadLevelAdditive ("CollectionScene");
	}

	public void CollectionToGame ()
	{
	}
}
