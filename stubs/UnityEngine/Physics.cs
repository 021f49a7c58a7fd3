// Stand-in for the Unity engine's physics, plain: 2D bodies with gravity that land on solid boxes,
// trigger boxes that report when they begin and stop overlapping, and 3D boxes for rays and
// triggers. Host.Frame runs it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum ForceMode2D { Force, Impulse }
	public enum CollisionDetectionMode2D { Discrete, Continuous }

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1f;
		public bool isKinematic;
		public CollisionDetectionMode2D collisionDetectionMode;
		float _mass = 1f;

		public float mass { get => _mass; set => _mass = Math.Max (value, 0.0001f); }

		public void AddForce (Vector2 force, ForceMode2D mode = ForceMode2D.Force) {
			// A kinematic body's velocity changes here too, where Unity's AddForce has no effect
			// on a kinematic body.
			float scale = mode == ForceMode2D.Impulse ? 1f / mass : Physics2D.Step / mass;
			velocity = velocity + force * scale;
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 offset;

		public Rigidbody2D attachedRigidbody {
			get {
				for (Transform t = transform; t is not null; t = t._parent) {
					Rigidbody2D body = t.gameObject.GetComponent<Rigidbody2D> ();
					if (body is not null) {
						return body;
					}
				}
				return null;
			}
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1f, 1f);

		internal float Bottom (float y) => y + offset.y - size.y / 2f;
		internal float Top => transform.position.y + offset.y + size.y / 2f;

		internal bool Overlaps (BoxCollider2D other) {
			Vector3 a = transform.position + (Vector3)offset, b = other.transform.position + (Vector3)other.offset;
			return Math.Abs (a.x - b.x) * 2f < size.x + other.size.x && Math.Abs (a.y - b.y) * 2f < size.y + other.size.y;
		}
	}

	public static class Physics2D {
		internal const float Step = 0.02f;
		internal static HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)> ();
		internal static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)> ();

		public static void IgnoreCollision (Collider2D collider1, Collider2D collider2) => ignored.Add ((collider1, collider2));

		static bool Ignored (Collider2D a, Collider2D b) => ignored.Contains ((a, b)) || ignored.Contains ((b, a));

		internal static void Simulate (List<GameObject> active) {
			List<BoxCollider2D> boxes = active.SelectMany (g => g.components.OfType<BoxCollider2D> ()).Where (c => c.enabled).ToList ();
			List<BoxCollider2D> ground = boxes.Where (c => !c.isTrigger && c.attachedRigidbody is null).ToList ();

			foreach (Rigidbody2D body in active.SelectMany (g => g.components.OfType<Rigidbody2D> ()).ToList ()) {
				if (!body.isKinematic) {
					body.velocity.y -= 9.81f * body.gravityScale * Step;
				}
				float before = body.transform.position.y;
				body.transform.position += (Vector3)(body.velocity * Step);
				if (body.isKinematic || body.velocity.y > 0f) {
					continue;
				}
				// A solid box that comes down onto a solid box without a body rests on its top.
				foreach (BoxCollider2D box in boxes.Where (c => !c.isTrigger && ReferenceEquals (c.gameObject, body.gameObject))) {
					foreach (BoxCollider2D floor in ground.Where (f => !Ignored (box, f) && box.Overlaps (f) && box.Bottom (before) >= f.Top - 0.001f)) {
						body.transform.position += new Vector3 (0f, floor.Top - box.Bottom (body.transform.position.y));
						body.velocity.y = 0f;
					}
				}
			}

			var touching = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
			List<BoxCollider2D> moving = boxes.Where (c => c.attachedRigidbody is not null).ToList ();
			foreach (BoxCollider2D a in moving) {
				foreach (BoxCollider2D b in boxes) {
					if (ReferenceEquals (a, b) || (a.isTrigger == false && b.isTrigger == false) || Ignored (a, b) || touching.Contains ((b, a)) || !a.Overlaps (b)) {
						continue;
					}
					touching.Add ((a, b));
					if (!contacts.Remove ((a, b)) && !contacts.Remove ((b, a))) {
						Host.Send (a.gameObject, "OnTriggerEnter2D", b);
						Host.Send (b.gameObject, "OnTriggerEnter2D", a);
					}
				}
			}
			foreach ((BoxCollider2D a, BoxCollider2D b) in contacts) {
				Host.Send (a.gameObject, "OnTriggerExit2D", b);
				Host.Send (b.gameObject, "OnTriggerExit2D", a);
			}
			contacts = touching;
		}
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal float[] Min => Corner (-0.5f);
		internal float[] Max => Corner (0.5f);

		float[] Corner (float side) {
			Vector3 c = transform.position + center + size * side;
			return new[] { c.x, c.y, c.z };
		}

		internal bool Overlaps (BoxCollider other) =>
			Enumerable.Range (0, 3).All (i => Min[i] < other.Max[i] && other.Min[i] < Max[i]);
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		internal static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)> ();

		// The nearest box along the ray; a ray with no direction finds nothing, and a box the ray
		// starts in is not hit.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = default;
			Vector3 d = direction.normalized;
			if (d.magnitude == 0f) {
				return false;
			}
			float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
			foreach (BoxCollider box in Host.ActiveObjects ().SelectMany (g => g.components.OfType<BoxCollider> ())) {
				float near = 0f, far = maxDistance;
				float[] min = box.Min, max = box.Max;
				bool inside = true;
				for (int i = 0; i < 3 && near <= far; i++) {
					inside &= o[i] > min[i] && o[i] < max[i];
					if (dir[i] == 0f) {
						near = o[i] < min[i] || o[i] > max[i] ? float.MaxValue : near;
						continue;
					}
					float t1 = (min[i] - o[i]) / dir[i], t2 = (max[i] - o[i]) / dir[i];
					near = Math.Max (near, Math.Min (t1, t2));
					far = Math.Min (far, Math.Max (t1, t2));
				}
				if (!inside && near <= far && (hitInfo.collider is null || near < hitInfo.distance)) {
					hitInfo = new RaycastHit { collider = box, distance = near };
				}
			}
			return hitInfo.collider is not null;
		}

		internal static void Simulate (List<GameObject> active) {
			List<BoxCollider> boxes = active.SelectMany (g => g.components.OfType<BoxCollider> ()).ToList ();
			var touching = new HashSet<(BoxCollider, BoxCollider)> ();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider a = boxes[i], b = boxes[j];
					// A pair with one trigger reports OnTriggerEnter here even with no Rigidbody
					// on either side, and OnTriggerExit is never sent; Unity needs a Rigidbody on
					// one side and sends both.
					if ((a.isTrigger || b.isTrigger) && a.Overlaps (b)) {
						touching.Add ((a, b));
						if (!contacts.Contains ((a, b))) {
							Host.Send (a.gameObject, "OnTriggerEnter", b);
							Host.Send (b.gameObject, "OnTriggerEnter", a);
						}
					}
				}
			}
			contacts = touching;
		}
	}
}
