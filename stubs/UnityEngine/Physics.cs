// Stand-in for Unity's 2D physics: gravity and forces on non-kinematic bodies, MovePosition, and
// trigger and collision messages when bounding boxes start or keep overlapping. No collision response.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D { Force }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1f, gravityScale = 1f;
		public bool isKinematic;
		internal Vector2 force;
		internal Vector2? target;

		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) => this.force += force;
		public void MovePosition(Vector2 position) => target = position;
	}

	public class Collider2D : Component
	{
		public bool isTrigger;

		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (var t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody2D>() is Rigidbody2D r) return r;
				return null;
			}
		}

		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}

	public class PolygonCollider2D : Collider2D
	{
		/// <summary>Local to the transform's position.</summary>
		public Vector2[] points = new Vector2[0];

		public override Bounds bounds
		{
			get
			{
				Vector3 p = transform.position;
				float x0 = points.Min(q => q.x), x1 = points.Max(q => q.x), y0 = points.Min(q => q.y), y1 = points.Max(q => q.y);
				return new Bounds(new Vector3(p.x + (x0 + x1) / 2, p.y + (y0 + y1) / 2, p.z), new Vector3(x1 - x0, y1 - y0));
			}
		}

		public bool OverlapPoint(Vector2 point)
		{
			Vector2 p = point - (Vector2)transform.position;
			bool inside = false;
			for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
			{
				Vector2 a = points[i], b = points[j];
				if ((a.y > p.y) != (b.y > p.y) && p.x < a.x + (p.y - a.y) * (b.x - a.x) / (b.y - a.y)) inside = !inside;
			}
			return inside;
		}
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	static class Physics
	{
		static readonly Vector2 gravity = new Vector2(0f, -9.81f);
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		internal static void Step()
		{
			var live = Host.Live();
			float dt = Time.deltaTime;
			foreach (var rb in live.OfType<Rigidbody2D>())
			{
				// A kinematic body's velocity is zeroed every step here, so it moves only through
				// MovePosition; a Unity kinematic Rigidbody2D ignores gravity and forces but still
				// moves at its velocity.
				rb.velocity = rb.isKinematic ? Vector2.zero : rb.velocity + (gravity * rb.gravityScale + rb.force * (1f / rb.mass)) * dt;
				Vector3 p = rb.transform.position;
				if (rb.target is Vector2 to) rb.transform.position = new Vector3(to.x, to.y, p.z);
				else rb.transform.position = p + (Vector3)(rb.velocity * dt);
				rb.force = Vector2.zero;
				rb.target = null;
			}
			var cols = live.OfType<Collider2D>().Select(c => (c, body: c.attachedRigidbody, box: c.bounds)).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					var (a, ra, ba) = cols[i];
					var (b, rb, bb) = cols[j];
					if (ra == rb || !ba.Intersects(bb)) continue;
					var pair = (a, b);
					now.Add(pair);
					bool first = !touching.Contains(pair);
					// Triggers get only OnTriggerEnter2D, once per new overlap; this stub never
					// sends OnTriggerStay2D, OnTriggerExit2D or OnCollisionExit2D, which Unity
					// does.
					if (a.isTrigger || b.isTrigger)
					{
						if (!first) continue;
						a.gameObject.SendMessage("OnTriggerEnter2D", b);
						b.gameObject.SendMessage("OnTriggerEnter2D", a);
					}
					else
					{
						string message = first ? "OnCollisionEnter2D" : "OnCollisionStay2D";
						a.gameObject.SendMessage(message, new Collision2D { gameObject = b.gameObject });
						b.gameObject.SendMessage(message, new Collision2D { gameObject = a.gameObject });
					}
				}
			touching = now;
		}
	}
}
