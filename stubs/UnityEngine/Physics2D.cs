// Unity engine stand-in: 2D colliders (boxes turned with the object's z rotation), OverlapPoint, and
// the trigger contacts (OnTriggerEnter2D/Stay2D/Exit2D) the loop sends each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
		public Vector2 offset { get; set; }
		public Rigidbody2D attachedRigidbody { get { return GetComponent<Rigidbody2D>(); } }

		internal virtual Vector2 BoxSize { get { return Vector2.one; } }

		/// <summary>Centre, half extents and axes of the box in the world.</summary>
		internal void Box(out Vector2 centre, out Vector2 half, out Vector2 u, out Vector2 v)
		{
			Transform t = transform;
			Vector3 s = t.localScale;
			float a = t.eulerAngles.z * Mathf.Deg2Rad;
			u = new Vector2(Mathf.Cos(a), Mathf.Sin(a));
			v = new Vector2(-u.y, u.x);
			Vector2 off = new Vector2(offset.x * s.x, offset.y * s.y);
			centre = (Vector2)t.position + u * off.x + v * off.y;
			half = new Vector2(Mathf.Abs(BoxSize.x * s.x) / 2f, Mathf.Abs(BoxSize.y * s.y) / 2f);
		}

		public bool OverlapPoint(Vector2 point)
		{
			Box(out Vector2 c, out Vector2 h, out Vector2 u, out Vector2 v);
			Vector2 d = point - c;
			return Mathf.Abs(Vector2.Dot(d, u)) <= h.x && Mathf.Abs(Vector2.Dot(d, v)) <= h.y;
		}

		public bool IsTouching(Collider2D other) { return Physics2D.Overlaps(this, other); }

		public Bounds bounds
		{
			get
			{
				Box(out Vector2 c, out Vector2 h, out Vector2 u, out Vector2 v);
				Vector2 e = new Vector2(Mathf.Abs(u.x) * h.x + Mathf.Abs(v.x) * h.y, Mathf.Abs(u.y) * h.x + Mathf.Abs(v.y) * h.y);
				return new Bounds(new Vector3(c.x, c.y, transform.position.z), new Vector3(e.x * 2f, e.y * 2f, 0f));
			}
		}
	}

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = Vector2.one;
		internal override Vector2 BoxSize { get { return size; } }
	}

	public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }

	public sealed class Rigidbody2D : Component
	{
		public bool isKinematic { get; set; }
		public float gravityScale { get; set; } = 1f;
		public RigidbodyType2D bodyType { get; set; }
		public Vector2 velocity { get; set; }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size / 2f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Contains(Vector3 p)
		{
			Vector3 lo = min, hi = max;
			return p.x >= lo.x && p.x <= hi.x && p.y >= lo.y && p.y <= hi.y && p.z >= lo.z && p.z <= hi.z;
		}
	}

	public static class Physics2D
	{
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;

		static readonly List<KeyValuePair<Collider2D, Collider2D>> contacts = new List<KeyValuePair<Collider2D, Collider2D>>();

		internal static void Reset() { contacts.Clear(); }

		static bool Usable(Collider2D c)
		{
			return !c.m_Destroyed && c.enabled && c.gameObject.m_Delivered;
		}

		/// <summary>The collider under the point: of those that hold it, the last created.</summary>
		public static Collider2D OverlapPoint(Vector2 point) { return OverlapPoint(point, AllLayers); }
		public static Collider2D OverlapPoint(Vector2 point, int layerMask)
		{
			for (int i = World.colliders.Count - 1; i >= 0; i--)
			{
				Collider2D c = World.colliders[i];
				if (Usable(c) && (layerMask & (1 << c.gameObject.layer)) != 0 && c.OverlapPoint(point)) return c;
			}
			return null;
		}
		public static Collider2D[] OverlapPointAll(Vector2 point)
		{
			var list = new List<Collider2D>();
			foreach (Collider2D c in World.colliders)
				if (Usable(c) && c.OverlapPoint(point)) list.Add(c);
			return list.ToArray();
		}

		/// <summary>Oriented-box overlap (separating axes).</summary>
		internal static bool Overlaps(Collider2D a, Collider2D b)
		{
			a.Box(out Vector2 ca, out Vector2 ha, out Vector2 ua, out Vector2 va);
			b.Box(out Vector2 cb, out Vector2 hb, out Vector2 ub, out Vector2 vb);
			Vector2 d = cb - ca;
			foreach (Vector2 axis in new[] { ua, va, ub, vb })
			{
				float ra = ha.x * Mathf.Abs(Vector2.Dot(ua, axis)) + ha.y * Mathf.Abs(Vector2.Dot(va, axis));
				float rb = hb.x * Mathf.Abs(Vector2.Dot(ub, axis)) + hb.y * Mathf.Abs(Vector2.Dot(vb, axis));
				if (Mathf.Abs(Vector2.Dot(d, axis)) > ra + rb) return false;
			}
			return true;
		}

		/// <summary>True when some other usable collider overlaps this one now.</summary>
		internal static bool IsTouched(Collider2D c)
		{
			if (Object.IsNull(c) || !Usable(c)) return false;
			foreach (Collider2D o in World.colliders)
				if (!ReferenceEquals(o, c) && !ReferenceEquals(o.gameObject, c.gameObject) && Usable(o) && Overlaps(c, o)) return true;
			return false;
		}

		/// <summary>The frame's contact phase: Enter for new contacts, Stay for every contact (after
		/// Enter), Exit for ended ones; sent to the scripts of both objects.</summary>
		internal static void Step()
		{
			var usable = World.colliders.FindAll(Usable);
			var now = new List<KeyValuePair<Collider2D, Collider2D>>();
			for (int i = 0; i < usable.Count; i++)
				for (int j = i + 1; j < usable.Count; j++)
					if (!ReferenceEquals(usable[i].gameObject, usable[j].gameObject) && Overlaps(usable[i], usable[j]))
						now.Add(new KeyValuePair<Collider2D, Collider2D>(usable[i], usable[j]));
			var old = new List<KeyValuePair<Collider2D, Collider2D>>(contacts);
			contacts.Clear();
			contacts.AddRange(now);
			foreach (var p in now)
			{
				if (!old.Exists(o => Same(o, p))) Both(p, "OnTriggerEnter2D");
				Both(p, "OnTriggerStay2D");
			}
			foreach (var p in old)
				if (!now.Exists(o => Same(o, p))) Both(p, "OnTriggerExit2D");
		}

		static bool Same(KeyValuePair<Collider2D, Collider2D> a, KeyValuePair<Collider2D, Collider2D> b)
		{
			return ReferenceEquals(a.Key, b.Key) && ReferenceEquals(a.Value, b.Value);
		}

		static void Both(KeyValuePair<Collider2D, Collider2D> p, string message)
		{
			Tell(p.Key, p.Value, message);
			Tell(p.Value, p.Key, message);
		}

		static void Tell(Collider2D self, Collider2D other, string message)
		{
			if (self.m_Destroyed || !self.gameObject.m_Delivered) return;
			foreach (Component c in self.gameObject.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
				var m = Messages.Find(mb.GetType(), message, other, true);
				if (m != null) Messages.InvokeOrStart(mb, m, other, true);
			}
		}
	}
}
