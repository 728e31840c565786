// Replacement of the iTween tweening plug-in: the calls the scripts make, run on the frame clock.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A tween is a component on the object it changes. It waits its delay, then eases the object's
/// alpha, position or rotation over its time, and at the end sends its oncomplete message and
/// removes itself. Keys are read whatever their case.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutExpo,
		easeInOutSine,
		easeInOutCirc
	}

	enum Kind { Fade, Move, Rotate, Shake }

	Kind kind;
	bool by;			// MoveBy: x/y/z are offsets
	bool isLocal;
	Hashtable args;
	float time, delay, elapsed;
	EaseType ease;
	bool started, stopped;

	// Fade: each renderer/graphic with its alpha at the start.
	float alpha;
	List<Action<float>> faders;

	// Move/Rotate: start and end values; Move/Shake: offset applied so far.
	Vector3 from, to, applied;

	/// <summary>The keys lower-cased: the tweens read them whatever their case.</summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable (args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash [((string)args [i]).ToLowerInvariant ()] = args [i + 1];
		}
		return hash;
	}

	/// <summary>Fades the object and, each with a tween of its own that calls nothing back, its
	/// children.</summary>
	public static void FadeTo (GameObject target, Hashtable args)
	{
		foreach (Transform child in target.transform) {
			Hashtable copy = (Hashtable)args.Clone ();
			copy.Remove ("oncomplete");
			FadeTo (child.gameObject, copy);
		}
		Launch (target, args, Kind.Fade, false);
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, args, Kind.Move, false);
	}

	public static void MoveBy (GameObject target, Hashtable args)
	{
		Launch (target, args, Kind.Move, true);
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Launch (target, args, Kind.Rotate, false);
	}

	public static void ShakePosition (GameObject target, Hashtable args)
	{
		Launch (target, args, Kind.Shake, false);
	}

	/// <summary>Removes every tween of the object.</summary>
	public static void Stop (GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween> ()) {
			tween.Dispose ();
		}
	}

	static void Launch (GameObject target, Hashtable args, Kind kind, bool by)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.by = by;
		tween.args = args;
		tween.time = tween.Float ("time", 1f);
		tween.delay = tween.Float ("delay", 0f);
		tween.isLocal = args.Contains ("islocal") && Convert.ToBoolean (args ["islocal"]);
		tween.ease = EaseType.easeOutExpo;
		if (args.Contains ("easetype")) {
			object e = args ["easetype"];
			tween.ease = e is EaseType ? (EaseType)e : (EaseType)Enum.Parse (typeof(EaseType), e.ToString (), true);
		}

		// Time 0 without delay ends within the call, as the script goes on at once.
		if (tween.time <= 0f && tween.delay <= 0f) {
			tween.Step (0f);
		}
	}

	void Update ()
	{
		Step (Time.deltaTime);
	}

	void Step (float dt)
	{
		if (stopped) {
			return;
		}
		elapsed += dt;
		// A small margin, so that a sum of frame steps reaches the time it adds up to.
		if (elapsed < delay - 0.0001f) {
			return;
		}
		if (!started) {
			Begin ();
		}
		float run = elapsed - delay;
		float t = run >= time - 0.0001f ? 1f : Mathf.Clamp01 (run / time);
		Apply (t);
		if (t >= 1f) {
			Complete ();
		}
	}

	/// <summary>Takes the start values and replaces a running tween of the same kind.</summary>
	void Begin ()
	{
		started = true;
		foreach (iTween other in GetComponents<iTween> ()) {
			if (other != this && other.started && !other.stopped && other.kind == kind) {
				other.Dispose ();
			}
		}

		Vector3 pos = isLocal ? transform.localPosition : transform.position;
		switch (kind) {
		case Kind.Fade:
			alpha = Float ("alpha", Float ("a", 0f));
			faders = new List<Action<float>> ();
			AddFaders ();
			break;
		case Kind.Move:
			from = pos;
			if (by) {
				to = Axes (Vector3.zero);
				applied = Vector3.zero;
			} else {
				to = Axes (args.Contains ("position") ? Position (args ["position"]) : pos);
			}
			break;
		case Kind.Rotate:
			from = transform.eulerAngles;
			to = Axes (from);
			break;
		case Kind.Shake:
			to = Axes (args.Contains ("amount") ? (Vector3)args ["amount"] : Vector3.zero);
			applied = Vector3.zero;
			break;
		}
	}

	void Apply (float t)
	{
		float e = Ease (t);
		switch (kind) {
		case Kind.Fade:
			foreach (Action<float> f in faders) {
				f (e);
			}
			break;
		case Kind.Move:
			if (by) {
				Offset (to * e);
			} else {
				SetPosition (Vector3.LerpUnclamped (from, to, e));
			}
			break;
		case Kind.Rotate:
			transform.eulerAngles = new Vector3 (Clerp (from.x, to.x, e), Clerp (from.y, to.y, e), Clerp (from.z, to.z, e));
			break;
		case Kind.Shake:
			if (t >= 1f) {
				Offset (Vector3.zero);
			} else {
				float d = 1f - t;
				Offset (new Vector3 (UnityEngine.Random.Range (-to.x * d, to.x * d), UnityEngine.Random.Range (-to.y * d, to.y * d), UnityEngine.Random.Range (-to.z * d, to.z * d)));
			}
			break;
		}
	}

	void Complete ()
	{
		Dispose ();
		if (!args.Contains ("oncomplete")) {
			return;
		}
		GameObject target = gameObject;
		if (args.Contains ("oncompletetarget")) {
			object o = args ["oncompletetarget"];
			target = o is GameObject ? (GameObject)o : GameObject.Find (o.ToString ());
		}
		if (target == null) {
			return;
		}
		string message = (string)args ["oncomplete"];
		if (args.Contains ("oncompleteparams")) {
			target.SendMessage (message, args ["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
		} else {
			target.SendMessage (message, SendMessageOptions.DontRequireReceiver);
		}
	}

	void Dispose ()
	{
		stopped = true;
		Destroy (this);
	}

	// Fade: the object's renderer (material colour, and a sprite's colour) and UI Image/Text
	// colour go from their own alpha to the tween's.
	void AddFaders ()
	{
		Renderer r = GetComponent<Renderer> ();
		if (r != null) {
			AddFader (() => r.material.color, c => r.material.color = c);
			SpriteRenderer sr = r as SpriteRenderer;
			if (sr != null) {
				AddFader (() => sr.color, c => sr.color = c);
			}
		}
		Image image = GetComponent<Image> ();
		if (image != null) {
			AddFader (() => image.color, c => image.color = c);
		}
		Text text = GetComponent<Text> ();
		if (text != null) {
			AddFader (() => text.color, c => text.color = c);
		}
	}

	void AddFader (Func<Color> get, Action<Color> set)
	{
		float a0 = get ().a;
		faders.Add (e => {
			Color c = get ();
			c.a = Mathf.LerpUnclamped (a0, alpha, e);
			set (c);
		});
	}

	void SetPosition (Vector3 p)
	{
		if (isLocal) {
			transform.localPosition = p;
		} else {
			transform.position = p;
		}
	}

	// Moves by the change of the offset, so that other moves of the object add up.
	void Offset (Vector3 offset)
	{
		Vector3 p = isLocal ? transform.localPosition : transform.position;
		SetPosition (p + offset - applied);
		applied = offset;
	}

	// The value with the axes the tween names replaced.
	Vector3 Axes (Vector3 v)
	{
		if (args.Contains ("x")) v.x = Float ("x", 0f);
		if (args.Contains ("y")) v.y = Float ("y", 0f);
		if (args.Contains ("z")) v.z = Float ("z", 0f);
		return v;
	}

	static Vector3 Position (object o)
	{
		return o is Transform ? ((Transform)o).position : (Vector3)o;
	}

	float Float (string key, float value)
	{
		return args.Contains (key) ? Convert.ToSingle (args [key]) : value;
	}

	// Shortest way round between two angles.
	static float Clerp (float start, float end, float e)
	{
		float diff = ((end - start) % 360f + 540f) % 360f - 180f;
		return start + diff * e;
	}

	float Ease (float t)
	{
		switch (ease) {
		case EaseType.easeOutExpo:
			return t >= 1f ? 1f : 1f - Mathf.Pow (2f, -10f * t);
		case EaseType.easeInOutSine:
			return -0.5f * (Mathf.Cos (Mathf.PI * t) - 1f);
		case EaseType.easeInOutCirc:
			t *= 2f;
			if (t < 1f) {
				return -0.5f * (Mathf.Sqrt (1f - t * t) - 1f);
			}
			t -= 2f;
			return 0.5f * (Mathf.Sqrt (1f - t * t) + 1f);
		default:
			return t;
		}
	}
}
