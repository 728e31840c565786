// Stand-in of the native dialog plug-in: prints the dialog and keeps its callback until the user answers.
using System;
using UnityEngine;

/// <summary>
/// The host answers the open dialog with Answer(yes); its callback runs once.
/// </summary>
public class DialogManager
{
	static DialogManager instance;

	public static DialogManager Instance {
		get {
			if (instance == null) {
				instance = new DialogManager ();
			}
			return instance;
		}
	}

	string decide = "OK", cancel = "Cancel", close = "Close";
	Action<bool> callback;

	public bool IsOpen {
		get { return callback != null; }
	}

	public void SetLabel (string decide, string cancel, string close)
	{
		this.decide = decide;
		this.cancel = cancel;
		this.close = close;
	}

	public void ShowSubmitDialog (string message, Action<bool> del)
	{
		Show (message, "[" + close + "]", del);
	}

	public void ShowSelectDialog (string message, Action<bool> del)
	{
		Show (message, "[" + decide + " / " + cancel + "]", del);
	}

	void Show (string message, string labels, Action<bool> del)
	{
		Debug.Log ("Dialog: " + message.Replace ("\n", " ") + " " + labels);
		callback = del;
	}

	/// <summary>The user answers the open dialog (host side, not part of the plug-in).</summary>
	public void Answer (bool yes)
	{
		Action<bool> del = callback;
		callback = null;
		if (del != null) {
			del (yes);
		}
	}
}
