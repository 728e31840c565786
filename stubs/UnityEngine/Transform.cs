// Unity engine stand-in: Transform (plain model: a child's world position/angles are its parent's
// plus its own; no scale or rotation inheritance).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[SerializeField] Vector3 m_LocalPosition;
		[SerializeField] Vector3 m_LocalEulerAngles;
		[SerializeField] Vector3 m_LocalScale = Vector3.one;
		[NonSerialized] internal Transform m_Parent;
		[NonSerialized] internal List<Transform> m_Children = new List<Transform>();

		internal Transform() { }

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Vector3 position
		{
			// World position here is the parent's position plus the local one, ignoring the
			// parent's rotation and scale; Unity transforms the local position by both.
			get { return (object)m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
			set { m_LocalPosition = (object)m_Parent == null ? value : value - m_Parent.position; }
		}
		public Vector3 localEulerAngles { get { return m_LocalEulerAngles; } set { m_LocalEulerAngles = Wrap(value); } }
		public Vector3 eulerAngles
		{
			// Angles here just add per axis and wrap to 0..360, where Unity composes the rotations
			// as quaternions.
			get { return (object)m_Parent == null ? m_LocalEulerAngles : Wrap(m_Parent.eulerAngles + m_LocalEulerAngles); }
			set { m_LocalEulerAngles = Wrap((object)m_Parent == null ? value : value - m_Parent.eulerAngles); }
		}
		public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } set { eulerAngles = value.eulerAngles; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

		static Vector3 Wrap(Vector3 e) { return new Vector3(Mathf.Repeat(e.x, 360f), Mathf.Repeat(e.y, 360f), Mathf.Repeat(e.z, 360f)); }

		// ---- hierarchy ----

		public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }
		public Transform root { get { Transform t = this; while ((object)t.m_Parent != null) t = t.m_Parent; return t; } }
		public int childCount { get { return m_Children.Count; } }
		public Transform GetChild(int index) { return m_Children[index]; }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			for (Transform t = p; (object)t != null; t = t.m_Parent)
				if (ReferenceEquals(t, this)) return;
			Vector3 pos = position, euler = eulerAngles;
			SetParentRaw(p);
			if (worldPositionStays) { position = pos; eulerAngles = euler; }
			World.SyncTree(gameObject);
		}

		internal void SetParentRaw(Transform p)
		{
			if ((object)m_Parent != null) m_Parent.m_Children.RemoveAll(c => ReferenceEquals(c, this));
			m_Parent = p;
			if ((object)p != null) p.m_Children.Add(this);
		}

		/// <summary>The direct child of that name (or "a/b" path), active or not.</summary>
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.m_Children)
					if (c.gameObject.m_Name == part) { next = c; break; }
				if ((object)next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string n) { return Find(n); }

		/// <summary>Enumerates the children (a snapshot, so destroying them while looping is safe).</summary>
		public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }
	}
}
