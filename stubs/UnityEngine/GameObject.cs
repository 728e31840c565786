// Unity engine stand-in: GameObject (components, activation, tags, Find, SendMessage).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> m_Components = new List<Component>();
		[NonSerialized] internal bool m_ActiveSelf = true;
		[NonSerialized] internal string m_Tag = "Untagged";
		[NonSerialized] internal int m_Layer;
		[NonSerialized] internal bool m_Keep;      // DontDestroyOnLoad (on a root)
		[NonSerialized] internal bool m_Asset;     // a prefab or other asset: in no scene
		[NonSerialized] internal bool m_Hidden;    // engine-owned (the camera): in no scene
		[NonSerialized] internal bool m_Delivered; // activation callbacks delivered (live and active)
		[NonSerialized] Transform m_Transform;

		public GameObject(string name) : this(name, false) { World.SyncOne(this); }

		internal GameObject(string name, bool clone)
		{
			m_Name = name;
			m_Transform = new Transform();
			Attach(m_Transform);
			World.Register(this);
		}

		internal void Attach(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
			World.RegisterComponent(c);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }

		/// <summary>
		/// This stub accepts any tag string, unlike Unity, which throws when the tag is not defined
		/// in the project.
		/// </summary>
		public string tag { get { return m_Tag; } set { m_Tag = value; } }
		public int layer { get { return m_Layer; } set { m_Layer = value; } }

		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
					if (!t.gameObject.m_ActiveSelf) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			m_ActiveSelf = value;
			World.SyncTree(this);
		}

		// ---- components ----

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform)) return m_Transform;
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (m_Delivered) World.Deliver(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>() { return ComponentsOf(typeof(T)).ConvertAll(c => (T)(object)c).ToArray(); }
		internal List<Component> ComponentsOf(Type type)
		{
			var list = new List<Component>();
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c)) list.Add(c);
			return list;
		}

		/// <summary>The first of that type on this active object or its active children, depth first.</summary>
		public T GetComponentInChildren<T>()
		{
			var list = new List<Component>();
			Collect(this, typeof(T), list);
			return (T)(object)(list.Count > 0 ? list[0] : null);
		}
		static void Collect(GameObject go, Type type, List<Component> list)
		{
			if (!go.activeInHierarchy) return;
			list.AddRange(go.ComponentsOf(type));
			foreach (Transform child in go.transform.m_Children) Collect(child.gameObject, type, list);
		}

		// ---- messages ----

		public void SendMessage(string methodName) { Messages.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Messages.Send(this, methodName, value, true, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { Messages.Send(this, methodName, null, false, options); }

		// ---- finding ----

		/// <summary>The first active object of that name (or "a/b" path), not one being destroyed.</summary>
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			bool rooted = name.StartsWith("/");
			foreach (GameObject go in World.SceneObjects())
			{
				if (go.m_Name != path[path.Length - 1]) continue;
				Transform t = go.transform;
				bool ok = true;
				for (int i = path.Length - 2; i >= 0 && ok; i--)
				{
					if (path[i] == "" && i == 0) break;
					t = t.m_Parent;
					ok = (object)t != null && t.gameObject.m_Name == path[i];
				}
				if (ok && rooted && (object)t.m_Parent != null) ok = false;
				if (ok) return go;
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var list = new List<GameObject>();
			foreach (GameObject go in World.SceneObjects())
				if (go.m_Tag == tag) list.Add(go);
			return list.ToArray();
		}
	}
}
