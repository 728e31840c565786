/*
 * Runs the fever icon's on-screen moves and reports each finished move to GameManager. Showing
 * fades the icon in, raises it to y = 1 and calls FeverStart(false). Hiding drops it to y = -4,
 * fades it out and calls GameReady. Pausing makes the same drop and calls FeverPause, and resuming
 * repeats the show and calls FeverResume. ShowFeverOn separately flashes feverOn over feverOff.
 * isShowing becomes true when a show or resume starts, but becomes false only when a hide or pause
 * finishes.
 */
using UnityEngine;

public class NecoronomeFever : MonoBehaviour
{
	public GameObject gameManager;
	public GameObject feverOn;
	public GameObject feverOff;

	public bool isShowing;

	void Awake()
	{
	}

	// Start is called before the first frame update
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void ShowFeverOn()
	{
		SoundManager.Instance.PlaySE(7);
		iTween.FadeTo(feverOff, iTween.Hash("alpha", 0, "time", 0f));
		// iTween otherwise sends oncomplete to the tweened object, feverOn. This argument names
		// this object as the receiver of HideFeverOn, which restores feverOff after about 0.01 s.
		iTween.FadeTo(feverOn, iTween.Hash("alpha", 1, "time", 0.01f, "oncomplete", "HideFeverOn", "onCompletetarget", this.gameObject));//完全に不透明になる
	}

	public void HideFeverOn()
	{
		iTween.FadeTo(feverOn, iTween.Hash("alpha", 0, "time", 0f));//完全に透明になる
		iTween.FadeTo(feverOff, iTween.Hash("alpha", 1, "time", 0f));
	}

	// FEVER START// 画面下から必要位置までアイコンが出現する
	public void ShowNecoronome()
	{
		if (isShowing)
		{
			return;
		}

		isShowing = true;

		// The icon fades in over the first 0.5 s. Because the move has a 0.5 s delay, it rises
		// over the next 0.5 s, so FeverStart runs about 1 s after the call.
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 1, "time", 0.5f));//ゆっくり半透明から完全に不透明になる
        iTween.FadeTo(feverOn, iTween.Hash("alpha", 0, "time", 0.1f));//速く完全に透明になる
		iTween.MoveTo(this.gameObject, iTween.Hash("y", 1f, "time", 0.5f, "delay", 0.5f, "oncomplete", "ShowNecoronomeComplete", "easetype", iTween.EaseType.easeInOutCirc));//登場
	}

	public void ShowNecoronomeComplete()
	{
		gameManager.gameObject.GetComponent<GameManager>().FeverStart(false);
	}

	// FEVER END
	public void HideNecoronome()
	{
		if (!isShowing)
		{
			return;
		}

		iTween.MoveTo(this.gameObject, iTween.Hash("y", -4f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutCirc));//消える
		// The fade waits 0.5 s for the drop to finish, so the completion method runs about 1 s
		// after the call. isShowing stays true until then, and a show during that time returns
		// early.
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0, "delay", 0.5f, "time", 0.5f, "oncomplete", "HideNecoronomeFeverComplete"));
	}

	/// <summary>
	/// Private, but still reached, because iTween invokes completion methods through SendMessage,
	/// which finds private methods.
	/// </summary>
	private void HideNecoronomeFeverComplete()
	{
		isShowing = false;
		gameManager.gameObject.GetComponent<GameManager>().GameReady();
	}

	// FEVER PAUSE
	public void PauseNecoronome()
	{
		// Returns early unless a show has started; otherwise it mirrors HideNecoronome but reports
		// FeverPause instead of GameReady.
		if (!isShowing)
		{
			return;
		}
		iTween.MoveTo(this.gameObject, iTween.Hash("y", -4f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutCirc));//消える
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0, "delay", 0.5f, "time", 0.5f, "oncomplete", "PauseNecoronomeComplete"));
	}
	public void PauseNecoronomeComplete()
	{
		isShowing = false;
		gameManager.gameObject.GetComponent<GameManager>().FeverPause();
	}

	// FEVER RESUME
	public void ResumeNecoronome()
	{
		// Needs isShowing to be false, which only a finished hide or pause sets, so a resume
		// during the 1 s pause animation is ignored.
		if (isShowing)
		{
			return;
		}

		isShowing = true;
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 1, "time", 0.5f));//ゆっくり半透明から完全に不透明になる
        iTween.FadeTo(feverOn, iTween.Hash("alpha", 0, "time", 0.1f));//速く完全に透明になる
		iTween.MoveTo(this.gameObject, iTween.Hash("y", 1f, "time", 0.5f, "delay", 0.5f, "oncomplete", "ResumeNecoronomeComplete", "easetype", iTween.EaseType.easeInOutCirc));//登場
	}
	public void ResumeNecoronomeComplete()
	{
		gameManager.gameObject.GetComponent<GameManager>().FeverResume();
	}
}
