// Player: the start. Loads the title, then reads one command a line from stdin and runs the frames.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	const int FramesPerSecond = 60;

	public static int Main (string[] args)
	{
		Console.OutputEncoding = Encoding.UTF8;
		Scenes.Register ();
		Guard (() => Host.Start (Scenes.Title));
		int loads = Scenes.Loads;
		Frame ();
		SceneLine ();

		string line;
		while ((line = Console.ReadLine ()) != null) {
			line = line.Trim ();
			if (line.Length == 0 || line.StartsWith ("#")) {
				continue;
			}
			Console.WriteLine ("> " + line);
			if (line == "quit") {
				break;
			}
			try {
				Command (line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) {
				Print (e);
			}
			// A scene loaded at the end of a frame: its first frame runs (its Starts) before the next
			// command, as Unity draws a frame before the user can touch it.
			if (Scenes.Loads != loads) {
				loads = Scenes.Loads;
				Frame ();
				SceneLine ();
			}
		}
		return 0;
	}

	static void SceneLine ()
	{
		Console.WriteLine ("[scene " + Host.SceneIndex + " " + Host.SceneName + "]");
	}

	static void Command (string[] words)
	{
		string name = words.Length > 1 ? words [1] : null;
		switch (words [0]) {
		case "wait":
			float seconds = Seconds (words, 1, -1f);
			if (seconds < 0f) {
				Error ("usage: wait SECONDS");
				break;
			}
			Frames (seconds);
			break;
		case "tap":
			Tap (name);
			break;
		case "press":
			Press (name);
			break;
		case "slide":
			Slide (name, words.Length > 2 ? words [2] : null);
			break;
		case "until":
			Until (name, Seconds (words, 2, 5f));
			break;
		case "dialog":
			Dialog (name);
			break;
		case "app":
			if (name != "pause" && name != "resume") {
				Error ("usage: app pause|resume");
				break;
			}
			Guard (() => Host.ApplicationPause (name == "pause"));
			break;
		case "show":
			Show (name);
			break;
		default:
			Error ("unknown command: " + words [0]);
			break;
		}
	}

	static float Seconds (string[] words, int index, float byDefault)
	{
		float seconds;
		if (words.Length > index && float.TryParse (words [index], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			return seconds;
		}
		return byDefault;
	}

	/// <summary>Runs that many seconds of frames.</summary>
	static void Frames (float seconds)
	{
		int frames = Mathf.RoundToInt (seconds * FramesPerSecond);
		for (int i = 0; i < frames; i++) {
			Frame ();
		}
	}

	static void Frame ()
	{
		Guard (Host.Frame);
	}

	/// <summary>Runs the step; an exception it lets out is printed and the player goes on.</summary>
	static void Guard (Action step)
	{
		try {
			step ();
		} catch (Exception e) {
			Print (e);
		}
	}

	static void Print (Exception e)
	{
		if (e is System.Reflection.TargetInvocationException && e.InnerException != null) {
			e = e.InnerException;
		}
		Console.WriteLine ("Exception: " + e.GetType ().Name + ": " + e.Message);
		string[] stack = (e.StackTrace ?? "").Split ('\n');
		for (int i = 0; i < stack.Length && i < 4; i++) {
			Console.WriteLine ("  " + stack [i].Trim ());
		}
	}

	static void Error (string message)
	{
		Console.WriteLine ("error: " + message);
	}

	/// <summary>The first active object of that name, in the scene's order (null: error printed).</summary>
	static GameObject Find (string name)
	{
		if (name == null) {
			Error ("an object name is needed");
			return null;
		}
		foreach (GameObject root in Host.Roots ()) {
			GameObject found = Find (root, name);
			if (found != null) {
				return found;
			}
		}
		Error ("no active object named " + name);
		return null;
	}

	static GameObject Find (GameObject go, string name)
	{
		if (go == null || !go.activeSelf) {
			return null;
		}
		if (go.name == name) {
			return go;
		}
		foreach (Transform child in go.transform) {
			GameObject found = Find (child.gameObject, name);
			if (found != null) {
				return found;
			}
		}
		return null;
	}

	/// <summary>The T of the first active object of that name (null: error printed, "NAME has no
	/// what" when the object lacks it).</summary>
	static T Find<T> (string name, string what) where T : Component
	{
		GameObject go = Find (name);
		if (go == null) {
			return null;
		}
		T component = go.GetComponent<T> ();
		if (component == null) {
			Error (name + " has no " + what);
		}
		return component;
	}

	/// <summary>The world centre of a box collider: its offset turned with the object's z rotation.</summary>
	static Vector3 Centre (BoxCollider2D box)
	{
		Transform t = box.gameObject.transform;
		float rad = t.eulerAngles.z * Mathf.Deg2Rad;
		Vector2 o = box.offset;
		Vector3 p = t.position;
		return new Vector3 (p.x + o.x * Mathf.Cos (rad) - o.y * Mathf.Sin (rad), p.y + o.x * Mathf.Sin (rad) + o.y * Mathf.Cos (rad), p.z);
	}

	/// <summary>Touches the screen for one frame (at NAME's collider, else at a spot no collider
	/// covers), then runs two more frames.</summary>
	static void Tap (string name)
	{
		Vector3 screen;
		if (name != null) {
			BoxCollider2D box = Find<BoxCollider2D> (name, "collider");
			if (box == null) {
				return;
			}
			screen = Camera.main.WorldToScreenPoint (Centre (box));
		} else {
			screen = FreeSpot ();
		}
		Host.Touch (screen);
		Frame ();
		Frame ();
		Frame ();
	}

	/// <summary>The screen's centre, or the first point of a coarse grid that no collider covers.</summary>
	static Vector3 FreeSpot ()
	{
		Vector3 centre = new Vector3 (Screen.width / 2f, Screen.height / 2f, 0f);
		if (Physics2D.OverlapPoint (Camera.main.ScreenToWorldPoint (centre)) == null) {
			return centre;
		}
		for (int y = 1; y < 8; y++) {
			for (int x = 1; x < 4; x++) {
				Vector3 spot = new Vector3 (Screen.width * x / 4f, Screen.height * y / 8f, 0f);
				if (Physics2D.OverlapPoint (Camera.main.ScreenToWorldPoint (spot)) == null) {
					return spot;
				}
			}
		}
		return centre;
	}

	static void Press (string name)
	{
		Button button = Find<Button> (name, "button");
		if (button == null) {
			return;
		}
		if (!button.enabled) {
			Error (name + "'s button is disabled");
			return;
		}
		Guard (button.onClick.Invoke);
		Frame ();
	}

	static void Slide (string name, string text)
	{
		float value;
		if (text == null || !float.TryParse (text, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
			Error ("usage: slide NAME VALUE");
			return;
		}
		Slider slider = Find<Slider> (name, "slider");
		if (slider == null) {
			return;
		}
		Guard (() => slider.value = value);
		Frame ();
	}

	static void Until (string name, float seconds)
	{
		BoxCollider2D box = Find<BoxCollider2D> (name, "collider");
		if (box == null) {
			return;
		}
		int frames = Mathf.RoundToInt (seconds * FramesPerSecond);
		for (int i = 0; i < frames; i++) {
			Frame ();
			if (box != null && Host.IsTouched (box)) {
				Console.WriteLine ("until " + name + ": touched");
				return;
			}
		}
		Console.WriteLine ("until " + name + ": timed out");
	}

	static void Dialog (string answer)
	{
		if (answer != "yes" && answer != "no") {
			Error ("usage: dialog yes|no");
			return;
		}
		if (!DialogManager.Instance.IsOpen) {
			Error ("no dialog is open");
			return;
		}
		Guard (() => DialogManager.Instance.Answer (answer == "yes"));
		Frame ();
	}

	/// <summary>Prints the active objects (under NAME), indented by depth, with texts, sprites, slider
	/// values and the sounds playing.</summary>
	static void Show (string name)
	{
		if (name != null) {
			GameObject go = Find (name);
			if (go != null) {
				Show (go, 0);
			}
			return;
		}
		foreach (GameObject root in Host.Roots ()) {
			if (root != null && root.activeSelf) {
				Show (root, 0);
			}
		}
	}

	static void Show (GameObject go, int depth)
	{
		StringBuilder line = new StringBuilder ();
		line.Append (' ', depth * 2).Append (go.name);
		Text text = go.GetComponent<Text> ();
		if (text != null && !string.IsNullOrEmpty (text.text)) {
			line.Append ("  \"").Append (text.text.Replace ("\n", "\\n")).Append ('"');
		}
		SpriteRenderer sr = go.GetComponent<SpriteRenderer> ();
		if (sr != null && sr.sprite != null) {
			line.Append ("  [").Append (sr.sprite.name).Append (']');
		}
		Image image = go.GetComponent<Image> ();
		if (image != null && image.sprite != null) {
			line.Append ("  [").Append (image.sprite.name).Append (']');
		}
		Slider slider = go.GetComponent<Slider> ();
		if (slider != null) {
			line.Append ("  value ").Append (slider.value.ToString (CultureInfo.InvariantCulture));
		}
		foreach (AudioSource source in go.GetComponents<AudioSource> ()) {
			if (source.isPlaying) {
				line.Append ("  playing ").Append (source.clip.name).Append (" at ").Append (source.volume.ToString (CultureInfo.InvariantCulture));
			}
		}
		Console.WriteLine (line.ToString ());
		foreach (Transform child in go.transform) {
			if (child.gameObject.activeSelf) {
				Show (child.gameObject, depth + 1);
			}
		}
	}
}
