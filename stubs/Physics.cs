// Stand-in for Unity's physics, kept plain: every collider is an axis-aligned box centred on its
// transform and sized by its scale; bodies move by their velocity; contacts push a moving body out.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine {
	public class Collider : Component {
		public bool isTrigger;

		internal Vector3 min { get { return transform.position - transform.localScale / 2; } }
		internal Vector3 max { get { return transform.position + transform.localScale / 2; } }
	}

	public class CharacterController : Collider {
		public float height = 2;
	}

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag, angularDrag = 0.05f, maxAngularVelocity = 7;
		public bool useGravity = true, isKinematic, freezeRotation;
		internal bool sleeping;

		public void AddForce (Vector3 force) {
			velocity += force / mass * Time.deltaTime;
		}

		/// <summary>
		/// The torque changes angular velocity directly, with no division by mass or inertia. In
		/// Unity the same torque turns a heavier or larger body more slowly.
		/// </summary>
		public void AddTorque (Vector3 torque) {
			angularVelocity += torque * Time.deltaTime;
			if (angularVelocity.magnitude > maxAngularVelocity)
				angularVelocity = angularVelocity.normalized * maxAngularVelocity;
		}

		/// <summary>
		/// upwardsModifier is ignored, and a radius of 0 pushes nothing. In Unity the modifier
		/// lifts the push, and a radius of 0 applies the full force at any distance.
		/// </summary>
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) {
			Vector3 away = transform.position - explosionPosition;
			if (away.magnitude < explosionRadius)
				velocity += away.normalized * (explosionForce * (1 - away.magnitude / explosionRadius) / mass * Time.deltaTime);
		}

		public void Sleep () {
			sleeping = true;
		}

		public void WakeUp () {
			sleeping = false;
		}
	}

	public class Collision {
		public readonly GameObject gameObject;

		internal Collision (GameObject other) {
			gameObject = other;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			foreach (Collider c in Host.Live<Collider>()) {
				Vector3 min = c.min, max = c.max;
				float near = 0, far = distance;
				bool inside = true;
				for (int i = 0; i < 3; i++) {
					inside &= origin[i] >= min[i] && origin[i] <= max[i];
					if (Math.Abs(d[i]) < 1e-6f) {
						if (origin[i] < min[i] || origin[i] > max[i])
							far = -1;
						continue;
					}
					float t1 = (min[i] - origin[i]) / d[i], t2 = (max[i] - origin[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (!inside && near <= far && (!hitInfo.collider || near < hitInfo.distance))
					hitInfo = new RaycastHit { collider = c, distance = near };
			}
			return hitInfo.collider;
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius) {
			return Host.Live<Collider>().FindAll(c => {
				Vector3 closest = position, min = c.min, max = c.max;
				for (int i = 0; i < 3; i++)
					closest[i] = Math.Clamp(position[i], min[i], max[i]);
				return Vector3.Distance(closest, position) <= radius;
			}).ToArray();
		}

		// One physics step: bodies move, then contacts are found, sent and resolved.
		internal static void Step () {
			float dt = Time.deltaTime;
			foreach (Rigidbody b in Host.Live<Rigidbody>()) {
				if (b.isKinematic || b.sleeping)
					continue;
				if (b.useGravity)
					b.velocity += gravity * dt;
				b.velocity *= Math.Max(0, 1 - b.drag * dt);
				b.angularVelocity *= Math.Max(0, 1 - b.angularDrag * dt);
				b.transform.position += b.velocity * dt;
			}
			List<Collider> all = Host.Live<Collider>();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = 0; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.rigidbody, rb = b.rigidbody;
					if (!ra || a.gameObject == b.gameObject || (rb && j < i) || !a.alive || !b.alive)
						continue;
					Vector3 overlap = Vector3.zero, aMin = a.min, aMax = a.max, bMin = b.min, bMax = b.max;
					for (int k = 0; k < 3; k++)
						overlap[k] = Math.Min(aMax[k], bMax[k]) - Math.Max(aMin[k], bMin[k]);
					if (Math.Min(overlap.x, Math.Min(overlap.y, overlap.z)) < -1e-3f)
						continue;
					bool was = touching.Contains((a, b));
					now.Add((a, b));
					// Trigger overlaps send only OnTriggerEnter, when the pair first touches.
					// Unlike Unity, no OnTriggerStay or OnTriggerExit is ever sent.
					if (a.isTrigger || b.isTrigger) {
						if (!was) {
							Host.SendTo(a.gameObject, "OnTriggerEnter", b);
							Host.SendTo(b.gameObject, "OnTriggerEnter", a);
						}
						continue;
					}
					ra.WakeUp();
					if (rb)
						rb.WakeUp();
					if (!ra.isKinematic)
						PushOut(ra, b.transform.position, overlap);
					else if (rb && !rb.isKinematic)
						PushOut(rb, a.transform.position, overlap);
					string message = was ? "OnCollisionStay" : "OnCollisionEnter";
					Host.SendTo(a.gameObject, message, new Collision(b.gameObject));
					Host.SendTo(b.gameObject, message, new Collision(a.gameObject));
				}
			foreach ((Collider a, Collider b) in touching)
				if (!now.Contains((a, b)) && !a.isTrigger && !b.isTrigger) {
					Host.SendTo(a.gameObject, "OnCollisionExit", new Collision(b.gameObject));
					Host.SendTo(b.gameObject, "OnCollisionExit", new Collision(a.gameObject));
				}
			touching = now;
		}

		// Out along the axis of least overlap, losing the speed that points into the other box.
		static void PushOut (Rigidbody body, Vector3 other, Vector3 overlap) {
			int axis = overlap.x < overlap.y ? (overlap.x < overlap.z ? 0 : 2) : (overlap.y < overlap.z ? 1 : 2);
			float side = body.transform.position[axis] >= other[axis] ? 1 : -1;
			Vector3 position = body.transform.position, velocity = body.velocity;
			position[axis] += side * Math.Max(0, overlap[axis]);
			if (velocity[axis] * side < 0)
				velocity[axis] = 0;
			body.transform.position = position;
			body.velocity = velocity;
		}

		internal static void Reset () {
			touching.Clear();
		}
	}
}
