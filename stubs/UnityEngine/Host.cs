// Engine stand-in: the host side of the loop (what Unity's player does), driven by the player
// program or a test. Not part of Unity's API.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		static Host() { NativeInternal.Hook(); }

		/// <summary>Simulated seconds a frame (Time.deltaTime).</summary>
		public static float Step = 1f / 60f;

		/// <summary>Registers a scene: build creates its objects (no Awake runs while it builds).</summary>
		public static void AddScene(int buildIndex, string name, Action build)
		{
			World.scenes[buildIndex] = new KeyValuePair<string, Action>(name, build);
		}

		/// <summary>Registers an asset for Resources.Load (a prefab GameObject, a controller, art).
		/// A GameObject given here becomes an asset: out of every scene, never awake or updated,
		/// kept across loads; Instantiate clones it into the scene.</summary>
		public static void AddResource(string path, Object asset)
		{
			if (string.IsNullOrEmpty(asset.name))
				asset.name = path.Substring(path.LastIndexOf('/') + 1);
			MakeAsset(asset);
			Resources.Add(path, asset);
		}

		/// <summary>Makes a GameObject (and its children) an asset that is not in any scene, without
		/// registering a path (a prefab that a field points at).</summary>
		public static T MakeAsset<T>(T asset) where T : Object
		{
			if (asset is GameObject go)
			{
				go.m_Asset = true;
				World.SyncTree(go);
			}
			return asset;
		}

		/// <summary>Loads the scene: builds it, runs Awake of its active objects in creation order, then
		/// (on the first load only) the [RuntimeInitializeOnLoadMethod] static methods once.</summary>
		public static void Start(int buildIndex)
		{
			if (!World.scenes.ContainsKey(buildIndex)) throw new ArgumentException("No scene with build index " + buildIndex);
			if (initialStatics == null) initialStatics = ScriptStatics();
			World.LoadNow(buildIndex, false);
		}

		/// <summary>Runs one frame: input, Start, Update, due invokes and coroutines, tweens' Updates,
		/// physics contacts, destroys (before rendering), end of frame, pending scene loads.</summary>
		public static void Frame()
		{
			World.frame++;
			World.deltaTime = Step;
			World.time += World.deltaTime;
			Input.BeginFrame();
			World.StartPhase();
			World.UpdatePhase("Update");
			World.InvokePhase();
			Coroutines.Tick();
			World.AnimatorPhase();
			Physics2D.Step();
			World.UpdatePhase("LateUpdate");
			World.DestroyPhase();
			Coroutines.EndOfFrame();
			World.LoadPhase();
		}

		/// <summary>Runs frames for that many simulated seconds.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / Step);
			for (int i = 0; i < frames; i++) Frame();
		}

		/// <summary>Touches the screen at a screen point for the next frame (down and held in that
		/// frame, up in the frame after).</summary>
		public static void Touch(Vector3 screenPosition) { Input.pending = screenPosition; }

		/// <summary>Sends OnApplicationPause(paused) to every active behaviour.</summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour mb in World.behaviours.ToArray())
				if (!mb.m_Destroyed && mb.m_Awoken && mb.gameObject.m_Delivered)
					Messages.CallLifecycle(mb, "OnApplicationPause", paused, true);
		}

		/// <summary>True when some other collider overlaps this one now.</summary>
		public static bool IsTouched(Collider2D collider) { return Physics2D.IsTouched(collider); }

		/// <summary>The root objects of the loaded scene(s) and the kept ones, in creation order.</summary>
		public static List<GameObject> Roots() { return World.Roots(); }

		/// <summary>Name and build index of the scene loaded last.</summary>
		public static string SceneName { get { return World.sceneName; } }
		public static int SceneIndex { get { return World.sceneIndex; } }

		/// <summary>Forgets every object, scene, asset, timer and input (a test's fresh start). The
		/// static fields of the game's script classes go back to their initial values, as when Unity
		/// reloads the scripts.</summary>
		public static void Reset()
		{
			World.Reset();
			Resources.assets.Clear();
			Input.Reset();
			Random.Reset();
			Physics2D.Reset();
			Material.Reset();
			Camera.Reset();
			Advertisements.Advertisement.Reset();
			GUI.color = Color.white;
			Step = 1f / 60f;
			ResetScriptStatics();
		}

		// The scripts' static fields as they were before the first load, put back by Reset.
		static Dictionary<FieldInfo, object> initialStatics;

		static Dictionary<FieldInfo, object> ScriptStatics()
		{
			var values = new Dictionary<FieldInfo, object>();
			foreach (Type t in World.ScriptTypes())
			{
				if (!typeof(Object).IsAssignableFrom(t) || t.ContainsGenericParameters) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) values[f] = f.GetValue(null);
			}
			return values;
		}

		static void ResetScriptStatics()
		{
			if (initialStatics == null) return;
			foreach (var pair in initialStatics) pair.Key.SetValue(null, pair.Value);
		}
	}

	/// Animator controllers as the host builds them (the real ones are assets made in the editor):
	///   new RuntimeAnimatorController { name = "...", defaultClip = clip, boolClips = { ["isNew"] = clip } }
	///   new AnimationClip { name = "...", length = 1.5f, events = { new AnimationEvent { time = 1.5f, functionName = "F", floatParameter = 0 } } }
}
