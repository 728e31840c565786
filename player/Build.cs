// Player: the small helpers the scene builders share (objects, components, blank art, fields by name).
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Build
{
	static Texture2D texture;

	/// <summary>Forgets the blank texture (a new host after Host.Reset).</summary>
	public static void Reset ()
	{
		texture = null;
	}

	/// <summary>A new object, under parent when given, at that local position.</summary>
	public static GameObject Obj (string name, GameObject parent = null, float x = 0f, float y = 0f)
	{
		GameObject go = new GameObject (name);
		if (parent != null) {
			go.transform.SetParent (parent.transform);
		}
		go.transform.localPosition = new Vector3 (x, y, 0f);
		return go;
	}

	/// <summary>The SceneManager kept across loads (built by the title).</summary>
	public static global::SceneManager KeptSceneManager ()
	{
		return GameObject.Find ("SceneManager").GetComponent<global::SceneManager> ();
	}

	/// <summary>Turns the object off (inactive at load) and hands it back.</summary>
	public static GameObject Off (GameObject go)
	{
		go.SetActive (false);
		return go;
	}

	/// <summary>A blank placeholder sprite with that name.</summary>
	public static Sprite Blank (string name)
	{
		if (texture == null) {
			texture = new Texture2D (4, 4);
		}
		Sprite sprite = Sprite.Create (texture, new Rect (0f, 0f, 4f, 4f), new Vector2 (0.5f, 0.5f));
		sprite.name = name;
		return sprite;
	}

	/// <summary>A silent placeholder clip with that name.</summary>
	public static AudioClip Sound (string name)
	{
		return AudioClip.Create (name, 44100, 1, 44100, false);
	}

	/// <summary>A SpriteRenderer showing a blank sprite of that name (none when null).</summary>
	public static SpriteRenderer SR (GameObject go, string sprite = null)
	{
		SpriteRenderer sr = go.AddComponent<SpriteRenderer> ();
		if (sprite != null) {
			sr.sprite = Blank (sprite);
		}
		return sr;
	}

	public static BoxCollider2D Box (GameObject go, float w, float h, bool trigger = false, float ox = 0f, float oy = 0f)
	{
		BoxCollider2D box = go.AddComponent<BoxCollider2D> ();
		box.size = new Vector2 (w, h);
		box.offset = new Vector2 (ox, oy);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>A tap target: a sprite of its name with a 0.8 box collider.</summary>
	public static GameObject Target (GameObject parent, string name, float x, float y)
	{
		GameObject go = Obj (name, parent, x, y);
		SR (go, name);
		Box (go, 0.8f, 0.8f);
		return go;
	}

	/// <summary>A child object with a Button whose onClick runs action.</summary>
	public static Button Btn (GameObject parent, string name, UnityAction action, float x = 0f, float y = 0f)
	{
		GameObject go = Obj (name, parent, x, y);
		return Click (go, action);
	}

	/// <summary>Adds a Button to the object, its onClick running action.</summary>
	public static Button Click (GameObject go, UnityAction action)
	{
		Button button = go.AddComponent<Button> ();
		button.onClick.AddListener (action);
		return button;
	}

	public static Text Txt (GameObject parent, string name, float x = 0f, float y = 0f)
	{
		return Obj (name, parent, x, y).AddComponent<Text> ();
	}

	public static Image Img (GameObject parent, string name, string sprite = null, float x = 0f, float y = 0f)
	{
		Image image = Obj (name, parent, x, y).AddComponent<Image> ();
		if (sprite != null) {
			image.sprite = Blank (sprite);
		}
		return image;
	}

	public static AnimationClip Clip (string name, float length)
	{
		return new AnimationClip { name = name, length = length };
	}

	public static AnimationClip Event (AnimationClip clip, float time, string function, float value = 0f)
	{
		clip.events.Add (new AnimationEvent { time = time, functionName = function, floatParameter = value });
		return clip;
	}

	/// <summary>A blank animator controller: a default clip of one second that calls nothing.</summary>
	public static RuntimeAnimatorController Ctrl (string name, AnimationClip defaultClip = null)
	{
		return new RuntimeAnimatorController { name = name, defaultClip = defaultClip ?? Clip (name, 1f) };
	}

	/// <summary>An Animator with a blank controller of that name.</summary>
	public static Animator Anim (GameObject go, string controller)
	{
		Animator animator = go.AddComponent<Animator> ();
		animator.runtimeAnimatorController = Ctrl (controller);
		return animator;
	}

	/// <summary>Sets a field (any visibility, declared on the type or a base) or a property by name.</summary>
	public static void Set (object target, string member, object value)
	{
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		for (Type type = target.GetType (); type != null; type = type.BaseType) {
			FieldInfo field = type.GetField (member, flags | BindingFlags.DeclaredOnly);
			if (field != null) {
				field.SetValue (target, value);
				return;
			}
			PropertyInfo property = type.GetProperty (member, flags | BindingFlags.DeclaredOnly);
			if (property != null && property.CanWrite) {
				property.SetValue (target, value);
				return;
			}
		}
		throw new MissingMemberException (target.GetType ().Name, member);
	}
}
