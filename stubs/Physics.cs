// Stand-in for the Unity engine's 2D physics (UnityEngine 4.x), plainly: bodies fall with gravity
// and land on top of colliders that have no body, colliders are boxes, and OnTriggerEnter2D /
// OnCollisionEnter2D are sent when a body's collider starts to touch another.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct LayerMask {
		public int value;
		public static implicit operator int (LayerMask m) { return m.value; }
		public static implicit operator LayerMask (int v) { return new LayerMask { value = v }; }
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1f;
		public float gravityScale = 1f;
		[NonSerialized] internal Vector2 force;
		[NonSerialized] internal bool grounded;
		public void AddForce (Vector2 force) { this.force += force; }
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		[NonSerialized] internal bool hasShape = true;
		internal virtual Vector2 Offset { get { return Vector2.zero; } }
		internal virtual Vector2 Extent { get { return Vector2.zero; } }
		internal float MinX { get { return transform.position.x + Offset.x - Extent.x; } }
		internal float MaxX { get { return transform.position.x + Offset.x + Extent.x; } }
		internal float MinY { get { return transform.position.y + Offset.y - Extent.y; } }
		internal float MaxY { get { return transform.position.y + Offset.y + Extent.y; } }
		internal bool Live { get { return !destroyed && enabled && hasShape && gameObject.activeInHierarchy; } }

		// The nearest body on this object or above it.
		internal Rigidbody2D Body {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody2D b = t.GetComponent<Rigidbody2D> ();
					if (b != null)
						return b;
				}
				return null;
			}
		}

		internal bool Touches (Collider2D o) {
			return MinX <= o.MaxX && o.MinX <= MaxX && MinY <= o.MaxY && o.MinY <= MaxY;
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 center;
		public Vector2 size = new Vector2 (1, 1);
		internal override Vector2 Offset { get { return center; } }
		internal override Vector2 Extent { get { return size / 2; } }
	}

	public class CircleCollider2D : Collider2D {
		public Vector2 center;
		public float radius = 0.5f;
		internal override Vector2 Offset { get { return center; } }
		/// <summary>
		/// A circle acts as its bounding square, so its corners touch things that the engine's
		/// circle would miss.
		/// </summary>
		internal override Vector2 Extent { get { return new Vector2 (radius, radius); } }
	}

	// No shape here: it touches nothing.
	public class PolygonCollider2D : Collider2D {
		public PolygonCollider2D () { hasShape = false; }
	}

	public class Collision2D {
		public Collider2D collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics2D {
		public static Vector2 gravity = new Vector2 (0, -9.81f);
		/// <summary>
		/// This setting exists only in this stub. It applies to every grounded body, whereas the
		/// engine takes friction from each collider's physics material.
		/// </summary>
		public static float friction = 0.4f;
		internal static HashSet<long> contacts = new HashSet<long> ();
		internal static Dictionary<Collider2D, int> ids = new Dictionary<Collider2D, int> ();

		public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask) {
			foreach (Collider2D c in Engine.colliders.ToArray ()) {
				if (!c.Live || (layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				float dx = Math.Max (c.MinX - point.x, Math.Max (0, point.x - c.MaxX));
				float dy = Math.Max (c.MinY - point.y, Math.Max (0, point.y - c.MaxY));
				if (dx * dx + dy * dy <= radius * radius)
					return c;
			}
			return null;
		}

		internal static void Step (float dt) {
			Engine.colliders.RemoveAll (c => c.destroyed);
			Engine.bodies.RemoveAll (b => b.destroyed);
			List<Collider2D> all = Engine.colliders.FindAll (c => c.Live);
			List<Collider2D> ground = all.FindAll (c => !c.isTrigger && c.Body == null);
			foreach (Rigidbody2D b in Engine.bodies.ToArray ()) {
				if (!b.gameObject.activeInHierarchy)
					continue;
				Vector2 v = b.velocity + (gravity * b.gravityScale + b.force / b.mass) * dt;
				b.force = Vector2.zero;
				if (b.grounded)
					v.x -= Math.Sign (v.x) * Math.Min (Math.Abs (v.x), friction * Math.Abs (gravity.y * b.gravityScale) * dt);
				List<Collider2D> solid = all.FindAll (c => !c.isTrigger && c.Body == b);
				float before = Bottom (solid);
				b.transform.position = b.transform.position + (Vector3)(v * dt);
				b.grounded = false;
				if (v.y <= 0 && solid.Count > 0) {
					float after = Bottom (solid);
					foreach (Collider2D g in ground) {
						if (before >= g.MaxY - 1e-3f && after <= g.MaxY && solid.Exists (c => c.MinX < g.MaxX && g.MinX < c.MaxX)) {
							b.transform.position = b.transform.position + new Vector3 (0, g.MaxY - after);
							after = g.MaxY;
							v.y = 0;
							b.grounded = true;
						}
					}
				}
				b.velocity = v;
			}
			Contacts (all);
		}

		static float Bottom (List<Collider2D> cs) {
			float y = float.MaxValue;
			foreach (Collider2D c in cs)
				y = Math.Min (y, c.MinY);
			return y;
		}

		static int Id (Collider2D c) {
			int id;
			if (!ids.TryGetValue (c, out id))
				ids [c] = id = ids.Count + 1;
			return id;
		}

		// Messages go to each collider's object and to its body's object; a pair is checked again
		// just before its messages, as an earlier message may have moved or removed it.
		static void Contacts (List<Collider2D> all) {
			var now = new HashSet<long> ();
			var started = new List<Collider2D[]> ();
			foreach (Collider2D a in all) {
				Rigidbody2D ba = a.Body;
				if (ba == null)
					continue;
				foreach (Collider2D o in all) {
					Rigidbody2D bo = o.Body;
					if (bo == ba || (bo != null && Id (o) < Id (a)) || !a.Touches (o))
						continue;
					long key = (long)Id (a) << 32 | (uint)Id (o);
					now.Add (key);
					if (!contacts.Contains (key))
						started.Add (new [] { a, o });
				}
			}
			contacts = now;
			foreach (Collider2D[] p in started) {
				if (!p [0].Live || !p [1].Live || !p [0].Touches (p [1]))
					continue;
				bool trigger = p [0].isTrigger || p [1].isTrigger;
				Send (p [0], p [1], trigger);
				Send (p [1], p [0], trigger);
			}
		}

		/// <summary>
		/// Only enter messages are ever sent: no exit or stay messages, which the engine also
		/// sends.
		/// </summary>
		static void Send (Collider2D self, Collider2D other, bool trigger) {
			var to = new List<GameObject> { self.gameObject };
			Rigidbody2D body = self.Body;
			if (body != null && body.gameObject != self.gameObject)
				to.Add (body.gameObject);
			foreach (GameObject go in to) {
				if (trigger)
					go.SendMessage ("OnTriggerEnter2D", other);
				else
					go.SendMessage ("OnCollisionEnter2D", new Collision2D { collider = other });
			}
		}
	}
}
