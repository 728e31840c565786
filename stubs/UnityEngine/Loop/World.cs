// Unity engine stand-in: the loaded objects and the lifecycle (Awake/OnEnable/Start/Update/OnDisable/
// OnDestroy), delayed destroys, invokes and scene loading that Host drives.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal sealed class Invocation
	{
		public MonoBehaviour owner;
		public string method;
		public double due;
		public long seq;
	}

	internal static class World
	{
		internal const double Eps = 1e-6;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Animator> animators = new List<Animator>();
		internal static readonly List<Collider2D> colliders = new List<Collider2D>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<Object, double> dying = new Dictionary<Object, double>(ReferenceEqualityComparer.Instance);

		internal static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		internal static readonly List<KeyValuePair<int, bool>> pendingLoads = new List<KeyValuePair<int, bool>>();
		internal static int sceneIndex = -1;
		internal static string sceneName = "";
		static bool firstLoadDone;

		internal static bool started, building;
		internal static double time;
		internal static float deltaTime;
		internal static int frame;
		static long seq;

		internal static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.m_Destroyed = true;
				foreach (Component c in go.m_Components) c.m_Destroyed = true;
			}
			objects.Clear(); behaviours.Clear(); animators.Clear(); colliders.Clear(); invokes.Clear();
			destroys.Clear(); dying.Clear(); scenes.Clear(); pendingLoads.Clear();
			Coroutines.all.Clear();
			sceneIndex = -1; sceneName = "";
			firstLoadDone = started = building = false;
			time = 0; deltaTime = 0f; frame = 0;
		}

		// ---- registry ----

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void RegisterComponent(Component c)
		{
			if (c is MonoBehaviour mb) behaviours.Add(mb);
			else if (c is Animator a) animators.Add(a);
			else if (c is Collider2D col) colliders.Add(col);
		}

		internal static bool IsAsset(GameObject go)
		{
			for (Transform t = go.transform; (object)t != null; t = t.m_Parent)
				if (t.gameObject.m_Asset || t.gameObject.m_Hidden) return true;
			return false;
		}

		/// <summary>Part of a running scene (not an asset, not while a scene is being built).</summary>
		internal static bool Live(GameObject go) { return started && !building && !go.m_Destroyed && !IsAsset(go); }

		internal static bool IsDying(GameObject go)
		{
			if (dying.Count == 0) return false;
			for (Transform t = go.transform; (object)t != null; t = t.m_Parent)
				if (dying.TryGetValue(t.gameObject, out double due) && due <= time + Eps) return true;
			return false;
		}

		/// <summary>Active scene objects in creation order, skipping those being destroyed.</summary>
		internal static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.m_Destroyed && go.activeInHierarchy && !IsAsset(go) && !IsDying(go)) yield return go;
		}

		internal static List<Object> FindObjects(Type type)
		{
			var list = new List<Object>();
			foreach (GameObject go in SceneObjects())
			{
				if (type.IsInstanceOfType(go)) list.Add(go);
				foreach (Component c in go.m_Components)
					if (type.IsInstanceOfType(c)) list.Add(c);
			}
			return list;
		}

		internal static List<GameObject> Roots()
		{
			var list = new List<GameObject>();
			foreach (GameObject go in objects)
				if (!go.m_Destroyed && (object)go.transform.m_Parent == null && !go.m_Asset && !go.m_Hidden) list.Add(go);
			return list;
		}

		// ---- activation ----

		internal static void SyncTree(GameObject go)
		{
			SyncOne(go);
			foreach (Transform child in go.transform.m_Children.ToArray()) SyncTree(child.gameObject);
		}

		/// <summary>Delivers Awake/OnEnable or OnDisable when the object's live active state changed.</summary>
		internal static void SyncOne(GameObject go)
		{
			bool now = go.activeInHierarchy && Live(go);
			if (now == go.m_Delivered) return;
			go.m_Delivered = now;
			if (now)
			{
				foreach (Component c in go.m_Components.ToArray())
				{
					if (!go.m_Delivered) break;
					Deliver(c);
				}
			}
			else Deactivate(go);
		}

		/// <summary>A component of an object that is active in a running scene: Awake (once), OnEnable,
		/// or the animator's default clip.</summary>
		internal static void Deliver(Component c)
		{
			if (c.m_Destroyed) return;
			if (c is MonoBehaviour mb)
			{
				if (!mb.m_Awoken)
				{
					mb.m_Awoken = true;
					Messages.CallLifecycle(mb, "Awake");
				}
				if (mb.enabled && !mb.m_Destroyed && mb.gameObject.m_Delivered) mb.SendOnEnable();
			}
			else if (c is Animator a && a.enabled) a.Restart();
		}

		static void Deactivate(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour mb)) continue;
				Coroutines.Stop(co => ReferenceEquals(co.owner, mb));
				mb.SendOnDisable();
			}
		}

		// ---- frame phases ----

		internal static void StartPhase()
		{
			bool any = true;
			for (int pass = 0; any && pass < 100; pass++)
			{
				any = false;
				foreach (MonoBehaviour mb in behaviours.ToArray())
				{
					if (mb.m_Started || !mb.m_Awoken || mb.m_Destroyed || !mb.enabled || !mb.gameObject.m_Delivered) continue;
					mb.m_Started = true;
					any = true;
					Messages.CallLifecycle(mb, "Start");
				}
			}
		}

		internal static void UpdatePhase(string method)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.m_Started && !mb.m_Destroyed && mb.enabled && mb.gameObject.m_Delivered)
					Messages.CallLifecycle(mb, method);
		}

		internal static void AnimatorPhase()
		{
			foreach (Animator a in animators.ToArray())
				if (!a.m_Destroyed && a.enabled && a.gameObject.m_Delivered) a.Advance(deltaTime);
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float t)
		{
			invokes.Add(new Invocation { owner = mb, method = method, due = time + t, seq = ++seq });
		}

		internal static void InvokePhase()
		{
			for (int guard = 0; guard < 10000; guard++)
			{
				Invocation next = null;
				foreach (Invocation inv in invokes)
					if (inv.due <= time + Eps && (next == null || inv.due < next.due || (inv.due == next.due && inv.seq < next.seq))) next = inv;
				if (next == null) return;
				MonoBehaviour mb = next.owner;
				invokes.Remove(next);
				if (Object.IsNull(mb) || !mb.gameObject.m_Delivered) continue;
				MethodInfo m = Messages.Find(mb.GetType(), next.method, null, false);
				if (m == null) Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + next.method + " couldn't be called.");
				else Messages.InvokeOrStart(mb, m, null, false);
			}
		}

		// ---- destroy ----

		internal static void ScheduleDestroy(Object obj, float t)
		{
			double due = time + Math.Max(0f, t);
			if (dying.TryGetValue(obj, out double old) && old <= due) return;
			dying[obj] = due;
			destroys.Add(new KeyValuePair<Object, double>(obj, due));
		}

		internal static void DestroyPhase()
		{
			var due = new List<Object>();
			destroys.RemoveAll(p =>
			{
				if (p.Value > time + Eps) return false;
				due.Add(p.Key);
				return true;
			});
			foreach (Object o in due) DestroyNow(o);
			Compact();
		}

		internal static void DestroyNow(Object o)
		{
			dying.Remove(o);
			if (o.m_Destroyed) return;
			if (o is GameObject go) DestroyTree(go);
			else if (o is Transform) Debug.LogError("Can't destroy Transform component of '" + o.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
			else if (o is Component c)
			{
				if (c is MonoBehaviour mb) Retire(mb, true);
				c.gameObject.m_Components.RemoveAll(x => ReferenceEquals(x, c));
				c.m_Destroyed = true;
			}
			else o.m_Destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			var tree = new List<GameObject>();
			Collect(go, tree);
			foreach (GameObject g in tree)
				if (g.m_Delivered) { g.m_Delivered = false; Deactivate(g); }
			foreach (GameObject g in tree)
				foreach (Component c in g.m_Components.ToArray())
					if (c is MonoBehaviour mb) Retire(mb, false);
			go.transform.SetParentRaw(null);
			foreach (GameObject g in tree)
			{
				g.m_Destroyed = true;
				dying.Remove(g);
				foreach (Component c in g.m_Components) c.m_Destroyed = true;
			}
		}

		static void Collect(GameObject go, List<GameObject> tree)
		{
			tree.Add(go);
			foreach (Transform child in go.transform.m_Children) Collect(child.gameObject, tree);
		}

		static void Retire(MonoBehaviour mb, bool disable)
		{
			Coroutines.Stop(co => ReferenceEquals(co.owner, mb));
			invokes.RemoveAll(i => ReferenceEquals(i.owner, mb));
			if (disable) mb.SendOnDisable();
			if (mb.m_Awoken) Messages.CallLifecycle(mb, "OnDestroy");
		}

		static void Compact()
		{
			objects.RemoveAll(g => g.m_Destroyed);
			behaviours.RemoveAll(c => c.m_Destroyed);
			animators.RemoveAll(c => c.m_Destroyed);
			colliders.RemoveAll(c => c.m_Destroyed);
			invokes.RemoveAll(i => Object.IsNull(i.owner));
		}

		// ---- scenes ----

		internal static int SceneIndexOf(string name)
		{
			foreach (var s in scenes)
				if (s.Value.Key == name) return s.Key;
			return -1;
		}

		internal static void RequestLoad(int index, bool additive)
		{
			if (!scenes.ContainsKey(index))
			{
				Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			pendingLoads.Add(new KeyValuePair<int, bool>(index, additive));
		}

		internal static void LoadPhase()
		{
			for (int guard = 0; pendingLoads.Count > 0 && guard < 100; guard++)
			{
				var next = pendingLoads[0];
				pendingLoads.RemoveAt(0);
				LoadNow(next.Key, next.Value);
			}
		}

		/// <summary>Destroys the scene (unless additive), builds the new one, then runs Awake of its active
		/// objects in creation order, and on the first load the [RuntimeInitializeOnLoadMethod] methods.</summary>
		internal static void LoadNow(int index, bool additive)
		{
			var scene = scenes[index];
			if (!additive)
			{
				foreach (GameObject go in Roots())
					if (!go.m_Keep && !go.m_Destroyed) DestroyNow(go);
				Compact();
				sceneIndex = index;
				sceneName = scene.Key;
			}
			started = true;
			int firstId = Object.NextId;
			building = true;
			try { scene.Value(); }
			finally { building = false; }
			foreach (GameObject go in objects.ToArray())
				if (go.m_Id > firstId && !go.m_Destroyed) SyncOne(go);
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.m_Destroyed && mb.gameObject.m_Delivered) Messages.CallLifecycle(mb, "OnLevelWasLoaded", index, true);
			if (!firstLoadDone)
			{
				firstLoadDone = true;
				RunRuntimeInitializers();
			}
		}

		/// <summary>
		/// Every parameterless static method marked with the attribute runs here, once, after the
		/// first loaded scene's Awake and OnEnable calls, and the attribute's load type is never
		/// read. Unity runs only the AfterSceneLoad methods (the default) at this point; it runs
		/// the other load types earlier, before the first scene's Awake.
		/// </summary>
		static void RunRuntimeInitializers()
		{
			foreach (Type t in ScriptTypes())
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute), false) && m.GetParameters().Length == 0)
						Messages.InvokeOrStart(null, m, null, false);
		}

		/// <summary>The types of the loaded assemblies that use the engine (the game's scripts).</summary>
		internal static IEnumerable<Type> ScriptTypes()
		{
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (!ReferencesEngine(asm)) continue;
				Type[] types;
				try { types = asm.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
					if (t != null) yield return t;
			}
		}

		internal static bool ReferencesEngine(Assembly asm)
		{
			if (asm.IsDynamic) return false;
			foreach (AssemblyName n in asm.GetReferencedAssemblies())
				if (n.Name == "UnityEngine") return true;
			return false;
		}
	}
}
