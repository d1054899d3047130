// Stand-in for Unity's 2-D physics (Unity engine; not rebuilt): box-shaped colliders as world AABBs, bodies with gravity and velocity pushed out of solid colliders, and the trigger/collision messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
		public Vector2 offset { get; set; }

		internal virtual Vector2 localSize { get { return Vector2.zero; } }

		public Rigidbody2D attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody2D>(); } }

		// World box: transform.position + offset, both scaled by the lossy scale (rotation ignored).
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector2 size = localSize;
				Vector3 c = transform.position + new Vector3(offset.x * s.x, offset.y * s.y, 0f);
				return new Bounds(c, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0f));
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = Vector2.one;
		public float edgeRadius { get; set; }

		internal override Vector2 localSize { get { return size + new Vector2(edgeRadius * 2f, edgeRadius * 2f); } }
	}

	public class Rigidbody2D : Component
	{
		internal Vector2 force;
		internal bool hasTarget;
		internal Vector2 target;

		public Vector2 velocity { get; set; }
		public float gravityScale { get; set; } = 1f;
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public RigidbodyType2D bodyType { get; set; }
		public bool simulated { get; set; } = true;
		public bool freezeRotation { get; set; }
		public RigidbodyConstraints2D constraints { get; set; }

		public bool isKinematic
		{
			get { return bodyType == RigidbodyType2D.Kinematic; }
			set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
		}

		public Vector2 position
		{
			get { return transform.position; }
			set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
		}

		public float rotation
		{
			get { return transform.eulerAngles.z; }
			set { transform.rotation = Quaternion.Euler(0f, 0f, value); }
		}

		public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }

		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			if (bodyType != RigidbodyType2D.Dynamic) return;
			if (mode == ForceMode2D.Impulse) velocity += force / Math.Max(mass, 0.0001f);
			else this.force += force;
		}
	}

	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
		public Collider2D otherCollider { get; internal set; }
		public Rigidbody2D rigidbody { get; internal set; }
		public Rigidbody2D otherRigidbody { get; internal set; }
		public Vector2 relativeVelocity { get; internal set; }
		public bool enabled { get; internal set; } = true;
		public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public enum ForceMode2D
	{
		Force = 0,
		Impulse = 1
	}

	public enum RigidbodyType2D
	{
		Dynamic = 0,
		Kinematic = 1,
		Static = 2
	}

	[Flags]
	public enum RigidbodyConstraints2D
	{
		None = 0,
		FreezePositionX = 1,
		FreezePositionY = 2,
		FreezePosition = 3,
		FreezeRotation = 4,
		FreezeAll = 7
	}

	public static class Physics2D
	{
		sealed class Pair
		{
			public Collider2D a, b;
		}

		public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);

		static readonly List<Collider2D> colliders = new List<Collider2D>();
		static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
		static Dictionary<long, Pair> triggers = new Dictionary<long, Pair>();
		static Dictionary<long, Pair> contacts = new Dictionary<long, Pair>();

		internal static void register(Component c)
		{
			if (c is Collider2D col) colliders.Add(col);
			else if (c is Rigidbody2D rb) bodies.Add(rb);
		}

		internal static void compact()
		{
			colliders.RemoveAll(c => c.m_Destroyed);
			bodies.RemoveAll(b => b.m_Destroyed);
		}

		internal static void reset()
		{
			colliders.Clear();
			bodies.Clear();
			triggers.Clear();
			contacts.Clear();
			gravity = new Vector2(0f, -9.81f);
		}

		static long key(Collider2D a, Collider2D b)
		{
			int x = Math.Min(a.m_InstanceId, b.m_InstanceId), y = Math.Max(a.m_InstanceId, b.m_InstanceId);
			return ((long)x << 32) | (uint)y;
		}

		static bool live(Rigidbody2D rb) { return rb != null && !rb.m_Destroyed && rb.simulated && rb.m_Go.activeInHierarchy; }

		internal static void simulate(float dt)
		{
			foreach (Rigidbody2D rb in bodies.ToArray())
			{
				if (!live(rb)) continue;
				if (rb.bodyType == RigidbodyType2D.Static)
				{
					rb.velocity = Vector2.zero;
					continue;
				}
				if (rb.hasTarget)
				{
					rb.hasTarget = false;
					rb.position = rb.target;
					continue;
				}
				Vector2 v = rb.velocity;
				if (rb.bodyType == RigidbodyType2D.Dynamic)
				{
					v += (gravity * rb.gravityScale + rb.force / Math.Max(rb.mass, 0.0001f)) * dt;
					v *= 1f / (1f + rb.drag * dt);
				}
				rb.force = Vector2.zero;
				// Constraints only zero the velocity along frozen axes, and freezeRotation and
				// FreezeRotation change nothing because bodies here never turn, unlike Unity,
				// where dynamic bodies rotate under torque and collisions.
				if ((rb.constraints & RigidbodyConstraints2D.FreezePositionX) != 0) v.x = 0f;
				if ((rb.constraints & RigidbodyConstraints2D.FreezePositionY) != 0) v.y = 0f;
				rb.velocity = v;
				rb.transform.position += (Vector3)(v * dt);
			}

			List<Collider2D> active = new List<Collider2D>();
			Dictionary<Collider2D, Rigidbody2D> bodyOf = new Dictionary<Collider2D, Rigidbody2D>(ReferenceEqualityComparer.Instance);
			foreach (Collider2D c in colliders)
			{
				if (c.m_Destroyed || !c.isActiveAndEnabled) continue;
				active.Add(c);
				Rigidbody2D rb = c.attachedRigidbody;
				bodyOf[c] = live(rb) ? rb : null;
			}

			Dictionary<long, Pair> nowTriggers = new Dictionary<long, Pair>();
			Dictionary<long, Pair> nowContacts = new Dictionary<long, Pair>();
			List<Collision2D[]> entered = new List<Collision2D[]>();
			for (int i = 0; i < active.Count; i++)
			{
				Collider2D a = active[i];
				Rigidbody2D ra = bodyOf[a];
				if (ra == null) continue;
				for (int j = 0; j < active.Count; j++)
				{
					Collider2D b = active[j];
					Rigidbody2D rbb = bodyOf[b];
					if (j == i || rbb == ra || (rbb != null && j < i)) continue;
					if (!overlap(a.bounds, b.bounds, out Vector2 push)) continue;
					long k = key(a, b);
					if (a.isTrigger || b.isTrigger)
					{
						nowTriggers[k] = new Pair { a = a, b = b };
						continue;
					}
					bool da = ra.bodyType == RigidbodyType2D.Dynamic, db = rbb != null && rbb.bodyType == RigidbodyType2D.Dynamic;
					if (!da && !db) continue;
					Vector2 va = ra.velocity, vb = rbb == null ? Vector2.zero : rbb.velocity;
					// Only one body moves, the first if it is dynamic, and nothing adds friction
					// or bounce, whereas Unity shares the correction between two dynamic bodies by
					// mass and applies friction and bounciness.
					if (da) separate(ra, push);
					else separate(rbb, -push);
					nowContacts[k] = new Pair { a = a, b = b };
					if (!contacts.ContainsKey(k))
					{
						entered.Add(new Collision2D[] {
							new Collision2D { collider = b, otherCollider = a, rigidbody = rbb, otherRigidbody = ra, relativeVelocity = vb - va },
							new Collision2D { collider = a, otherCollider = b, rigidbody = ra, otherRigidbody = rbb, relativeVelocity = va - vb } });
					}
				}
			}

			Dictionary<long, Pair> oldTriggers = triggers, oldContacts = contacts;
			triggers = nowTriggers;
			contacts = nowContacts;
			foreach (KeyValuePair<long, Pair> p in nowTriggers)
			{
				string m = oldTriggers.ContainsKey(p.Key) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
				notify(p.Value.a, m, p.Value.b, bodyOf);
				notify(p.Value.b, m, p.Value.a, bodyOf);
			}
			foreach (KeyValuePair<long, Pair> p in oldTriggers)
			{
				if (nowTriggers.ContainsKey(p.Key)) continue;
				notify(p.Value.a, "OnTriggerExit2D", p.Value.b, bodyOf);
				notify(p.Value.b, "OnTriggerExit2D", p.Value.a, bodyOf);
			}
			// Only the Enter and Exit collision messages are sent, while Unity also sends
			// OnCollisionStay2D on every step that a contact lasts.
			foreach (Collision2D[] e in entered)
			{
				notify(e[0].otherCollider, "OnCollisionEnter2D", e[0], bodyOf);
				notify(e[1].otherCollider, "OnCollisionEnter2D", e[1], bodyOf);
			}
			foreach (KeyValuePair<long, Pair> p in oldContacts)
			{
				if (nowContacts.ContainsKey(p.Key)) continue;
				Collider2D a = p.Value.a, b = p.Value.b;
				notify(a, "OnCollisionExit2D", new Collision2D { collider = b, otherCollider = a, rigidbody = b.m_Destroyed ? null : b.attachedRigidbody }, bodyOf);
				notify(b, "OnCollisionExit2D", new Collision2D { collider = a, otherCollider = b, rigidbody = a.m_Destroyed ? null : a.attachedRigidbody }, bodyOf);
			}
		}

		// Overlap of two boxes; push is the least move of the first out of the second.
		static bool overlap(Bounds a, Bounds b, out Vector2 push)
		{
			push = Vector2.zero;
			float ox = Math.Min(a.max.x, b.max.x) - Math.Max(a.min.x, b.min.x);
			float oy = Math.Min(a.max.y, b.max.y) - Math.Max(a.min.y, b.min.y);
			if (ox <= 0f || oy <= 0f) return false;
			if (ox < oy) push.x = a.center.x < b.center.x ? -ox : ox;
			else push.y = a.center.y < b.center.y ? -oy : oy;
			return true;
		}

		static void separate(Rigidbody2D rb, Vector2 push)
		{
			rb.transform.position += (Vector3)push;
			Vector2 v = rb.velocity;
			if (push.x != 0f && Math.Sign(v.x) == -Math.Sign(push.x)) v.x = 0f;
			if (push.y != 0f && Math.Sign(v.y) == -Math.Sign(push.y)) v.y = 0f;
			rb.velocity = v;
		}

		// To the scripts on the collider's object and, for a child collider, on its body's object.
		static void notify(Collider2D self, string message, object arg, Dictionary<Collider2D, Rigidbody2D> bodyOf)
		{
			if (self.m_Destroyed || self.m_Go.m_Destroyed) return;
			EngineHost.sendMessage(self.m_Go, message, arg);
			if (bodyOf.TryGetValue(self, out Rigidbody2D rb) && rb != null && rb.m_Go != self.m_Go && !rb.m_Go.m_Destroyed)
				EngineHost.sendMessage(rb.m_Go, message, arg);
		}
	}
}
