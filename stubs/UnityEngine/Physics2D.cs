// Unity engine stand-in: 2D colliders (boxes turned with the object's z rotation), OverlapPoint, and
// the trigger contacts (OnTriggerEnter2D/Stay2D/Exit2D) the loop sends each frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
		public Vector2 offset { get; set; }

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
	}

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = Vector2.one;
		internal override Vector2 BoxSize { get { return size; } }
	}

	public static class Physics2D
	{
		static readonly List<KeyValuePair<Collider2D, Collider2D>> contacts = new List<KeyValuePair<Collider2D, Collider2D>>();

		internal static void Reset() { contacts.Clear(); }

		static bool Usable(Collider2D c)
		{
			return !c.m_Destroyed && c.enabled && c.gameObject.m_Delivered;
		}

		/// <summary>The collider under the point: of those that hold it, the last created.</summary>
		public static Collider2D OverlapPoint(Vector2 point)
		{
			for (int i = World.colliders.Count - 1; i >= 0; i--)
			{
				Collider2D c = World.colliders[i];
				if (Usable(c) && c.OverlapPoint(point)) return c;
			}
			return null;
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
			Messages.Send(self.gameObject, message, other, true, SendMessageOptions.DontRequireReceiver);
		}
	}
}
