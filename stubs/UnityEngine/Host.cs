// Engine stand-in: the host side of the loop (what Unity's player does), driven by the player
// program or a test. Not part of Unity's API.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Simulated seconds a frame (Time.deltaTime).</summary>
		public static float Step = 1f / 60f;

		/// <summary>Registers a scene: build creates its objects (no Awake runs while it builds).</summary>
		public static void AddScene(int buildIndex, string name, Action build) { throw new NotImplementedException(); }

		/// <summary>Registers an asset for Resources.Load (a prefab GameObject, a controller, art).
		/// A GameObject given here becomes an asset: out of every scene, never awake or updated,
		/// kept across loads; Instantiate clones it into the scene.</summary>
		public static void AddResource(string path, Object asset) { throw new NotImplementedException(); }

		/// <summary>Makes a GameObject (and its children) an asset that is not in any scene, without
		/// registering a path (a prefab that a field points at).</summary>
		public static T MakeAsset<T>(T asset) where T : Object { throw new NotImplementedException(); }

		/// <summary>Loads the scene: builds it, runs Awake of its active objects in creation order, then
		/// (on the first load only) the [RuntimeInitializeOnLoadMethod] static methods once.</summary>
		public static void Start(int buildIndex) { throw new NotImplementedException(); }

		/// <summary>Runs one frame: input, Start, Update, due invokes and coroutines, tweens' Updates,
		/// physics contacts, end of frame, destroys, pending scene loads.</summary>
		public static void Frame() { throw new NotImplementedException(); }

		/// <summary>Runs frames for that many simulated seconds.</summary>
		public static void Run(float seconds) { throw new NotImplementedException(); }

		/// <summary>Touches the screen at a screen point for the next frame (down and held in that
		/// frame, up in the frame after).</summary>
		public static void Touch(Vector3 screenPosition) { throw new NotImplementedException(); }

		/// <summary>Sends OnApplicationPause(paused) to every active behaviour.</summary>
		public static void ApplicationPause(bool paused) { throw new NotImplementedException(); }

		/// <summary>True when some other collider overlaps this one now.</summary>
		public static bool IsTouched(Collider2D collider) { throw new NotImplementedException(); }

		/// <summary>The root objects of the loaded scene(s) and the kept ones, in creation order.</summary>
		public static List<GameObject> Roots() { throw new NotImplementedException(); }

		/// <summary>Name and build index of the scene loaded last.</summary>
		public static string SceneName { get { throw new NotImplementedException(); } }
		public static int SceneIndex { get { throw new NotImplementedException(); } }

		/// <summary>Forgets every object, scene, asset, timer and input (a test's fresh start).</summary>
		public static void Reset() { throw new NotImplementedException(); }
	}

	/// Animator controllers as the host builds them (the real ones are assets made in the editor):
	///   new RuntimeAnimatorController { name = "...", defaultClip = clip, boolClips = { ["isNew"] = clip } }
	///   new AnimationClip { name = "...", length = 1.5f, events = { new AnimationEvent { time = 1.5f, functionName = "F", floatParameter = 0 } } }
}
