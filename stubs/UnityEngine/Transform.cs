// Unity engine stand-in: Transform (plain model: a child's world position/angles are its parent's
// plus its own; no scale or rotation inheritance), RectTransform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World = 0, Self = 1 }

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
			get { return (object)m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
			set { m_LocalPosition = (object)m_Parent == null ? value : value - m_Parent.position; }
		}
		public Vector3 localEulerAngles { get { return m_LocalEulerAngles; } set { m_LocalEulerAngles = Wrap(value); } }
		public Vector3 eulerAngles
		{
			get { return (object)m_Parent == null ? m_LocalEulerAngles : Wrap(m_Parent.eulerAngles + m_LocalEulerAngles); }
			set { m_LocalEulerAngles = Wrap((object)m_Parent == null ? value : value - m_Parent.eulerAngles); }
		}
		public Quaternion localRotation { get { return Quaternion.Euler(localEulerAngles); } set { localEulerAngles = value.eulerAngles; } }
		public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } set { eulerAngles = value.eulerAngles; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
		public Vector3 lossyScale { get { return (object)m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); } }

		static Vector3 Wrap(Vector3 e) { return new Vector3(Mathf.Repeat(e.x, 360f), Mathf.Repeat(e.y, 360f), Mathf.Repeat(e.z, 360f)); }

		public void Translate(Vector3 translation) { position += translation; }
		public void Translate(Vector3 translation, Space relativeTo) { position += translation; }
		public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }
		public void Translate(float x, float y, float z, Space relativeTo) { position += new Vector3(x, y, z); }
		public void Rotate(Vector3 eulers) { localEulerAngles += eulers; }
		public void Rotate(Vector3 eulers, Space relativeTo) { localEulerAngles += eulers; }
		public void Rotate(float x, float y, float z) { localEulerAngles += new Vector3(x, y, z); }
		public Vector3 TransformPoint(Vector3 p) { return position + p; }
		public Vector3 InverseTransformPoint(Vector3 p) { return p - position; }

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

		internal void MoveTo(Transform other)
		{
			other.m_LocalPosition = m_LocalPosition;
			other.m_LocalEulerAngles = m_LocalEulerAngles;
			other.m_LocalScale = m_LocalScale;
			other.m_Parent = m_Parent;
			if ((object)m_Parent != null) m_Parent.m_Children[m_Parent.m_Children.IndexOf(this)] = other;
			other.m_Children = m_Children;
			foreach (Transform c in m_Children) c.m_Parent = other;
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

		public bool IsChildOf(Transform p)
		{
			for (Transform t = this; (object)t != null; t = t.m_Parent)
				if (ReferenceEquals(t, p)) return true;
			return false;
		}
		public int GetSiblingIndex() { return (object)m_Parent == null ? 0 : m_Parent.m_Children.IndexOf(this); }
		public void SetSiblingIndex(int index)
		{
			if ((object)m_Parent == null) return;
			m_Parent.m_Children.Remove(this);
			m_Parent.m_Children.Insert(Mathf.Clamp(index, 0, m_Parent.m_Children.Count), this);
		}
		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
		public void DetachChildren() { foreach (Transform c in m_Children.ToArray()) c.SetParent(null); }

		/// <summary>Enumerates the children (a snapshot, so destroying them while looping is safe).</summary>
		public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
		public Vector2 sizeDelta { get; set; }
		public Vector2 anchorMin { get; set; }
		public Vector2 anchorMax { get; set; }
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
		public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }
	}
}
