using UnityEngine;

/// <summary>
/// Opens one panel at a time: opening a panel closes the one open before. A panel is an Animator
/// whose bool "Open" is set while it is open; a closed panel's object is turned off.
/// </summary>
public class ScreenManager : MonoBehaviour
{
	// Panel open from the start of the scene (may stay empty).
	public Animator initiallyOpen;

	// The panel open now.
	private Animator m_Open;

	const string k_OpenTransitionName = "Open";

	void OnEnable ()
	{
		if (initiallyOpen == null) {
			return;
		}
		OpenPanel (initiallyOpen);
	}

	public void OpenPanel (Animator anim)
	{
		if (m_Open == anim) {
			return;
		}

		anim.gameObject.SetActive (true);
		CloseCurrent ();

		m_Open = anim;
		m_Open.SetBool (k_OpenTransitionName, true);
	}

	public void CloseCurrent ()
	{
		if (m_Open == null) {
			return;
		}

		m_Open.SetBool (k_OpenTransitionName, false);
		m_Open.gameObject.SetActive (false);
		m_Open = null;
	}
}
