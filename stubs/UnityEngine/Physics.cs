// Stand-in for Unity's physics: BoxCollider as a box along the world axes (rotation and scale
// ignored), Rigidbody standing on solid tops with friction, falling and moving by its velocity,
// trigger and collision messages between touching boxes, and Physics.Raycast.
using System.Collections.Generic;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody body = t.gameObject.GetComponent<Rigidbody>();
					if (body != null) return body;
				}
				return null;
			}
		}

		internal virtual Vector3 Min { get { return transform.position; } }
		internal virtual Vector3 Max { get { return transform.position; } }

		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider : Collider {
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override Vector3 Min { get { return transform.position + center - size * 0.5f; } }
		internal override Vector3 Max { get { return transform.position + center + size * 0.5f; } }
	}

	public class Rigidbody : Component {
		public Vector3 velocity = Vector3.zero;
		public bool useGravity = true;
	}

	public class Collision {
		public Collider collider { get; internal set; }
	}

	public struct RaycastHit {
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics {
		/// <summary>
		/// Unity exposes gravity as the settable vector Physics.gravity, (0, -9.81, 0) by default,
		/// while here it is a fixed downward number that scripts cannot change.
		/// </summary>
		public const float Gravity = -9.81f;
		/// <summary>The dynamic friction of Unity's default material.</summary>
		const float Friction = 0.6f;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Reset() {
			touching.Clear();
		}

		static List<Collider> LiveColliders() {
			List<Collider> found = new List<Collider>();
			foreach (GameObject go in Engine.objects) {
				if (!go.activeInHierarchy) continue;
				foreach (Component component in go.components) {
					if (component is Collider collider && collider.Live) found.Add(collider);
				}
			}
			return found;
		}

		/// <summary>One fixed step: rigidbody motion, then the messages of pairs that begin or end touching.</summary>
		internal static void Step(float step) {
			List<Collider> colliders = LiveColliders();
			foreach (GameObject go in Engine.objects.ToArray()) {
				Rigidbody body = go.activeInHierarchy ? go.GetComponent<Rigidbody>() : null;
				if (body != null) MoveBody(body, colliders, step);
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> began = new List<(Collider, Collider)>();
			Rigidbody[] bodies = colliders.ConvertAll(collider => collider.attachedRigidbody).ToArray();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					if ((bodies[i] == null && bodies[j] == null) || bodies[i] == bodies[j]) continue;
					if (!Touch(colliders[i], colliders[j])) continue;
					now.Add((colliders[i], colliders[j]));
					if (!touching.Contains((colliders[i], colliders[j]))) began.Add((colliders[i], colliders[j]));
				}
			}
			List<(Collider, Collider)> ended = new List<(Collider, Collider)>();
			foreach ((Collider, Collider) pair in touching) {
				if (!now.Contains(pair) && pair.Item1.Live && pair.Item2.Live) ended.Add(pair);
			}
			touching = now;
			foreach ((Collider a, Collider b) in began) {
				if (a.isTrigger || b.isTrigger) {
					Notify(a, "OnTriggerEnter", b);
					Notify(b, "OnTriggerEnter", a);
				} else {
					Notify(a, "OnCollisionEnter", new Collision { collider = b });
					Notify(b, "OnCollisionEnter", new Collision { collider = a });
				}
			}
			foreach ((Collider a, Collider b) in ended) {
				// Only pairs with a trigger get an exit message here, unlike Unity, which also
				// sends OnCollisionExit when two solid colliders stop touching; no Stay messages
				// are sent either.
				if (a.isTrigger || b.isTrigger) {
					Notify(a, "OnTriggerExit", b);
					Notify(b, "OnTriggerExit", a);
				}
			}
		}

		static void Notify(Collider target, string message, object argument) {
			if (target.gameObject.activeInHierarchy) target.gameObject.SendMessage(message, argument);
		}

		static bool Touch(Collider a, Collider b) {
			Vector3 minA = a.Min, maxA = a.Max, minB = b.Min, maxB = b.Max;
			return minA.x <= maxB.x && minB.x <= maxA.x && minA.y <= maxB.y && minB.y <= maxA.y && minA.z <= maxB.z && minB.z <= maxA.z;
		}

		/// <summary>Stands on the highest solid top under its x and z that lies between 1 above and
		/// 0.1 below it, where friction slows it along the ground, else falls with gravity when
		/// useGravity is on; then moves by its velocity.</summary>
		static void MoveBody(Rigidbody body, List<Collider> colliders, float step) {
			Vector3 position = body.transform.position;
			float top = float.NegativeInfinity;
			foreach (Collider collider in colliders) {
				if (collider.isTrigger || collider.attachedRigidbody == body) continue;
				Vector3 min = collider.Min, max = collider.Max;
				if (position.x < min.x || position.x > max.x || position.z < min.z || position.z > max.z) continue;
				if (max.y <= position.y + 1f && max.y >= position.y - 0.1f && max.y > top) top = max.y;
			}
			Vector3 velocity = body.velocity;
			if (!float.IsNegativeInfinity(top)) {
				position.y = top;
				if (velocity.y < 0f) velocity.y = 0f;
				float ground = new Vector3(velocity.x, 0f, velocity.z).magnitude;
				float slowed = Mathf.Max(0f, ground - Friction * -Gravity * step);
				if (ground > 0f) {
					velocity.x *= slowed / ground;
					velocity.z *= slowed / ground;
				}
			} else if (body.useGravity) {
				velocity.y += Gravity * step;
			}
			body.velocity = velocity;
			body.transform.position = position + velocity * step;
		}

		public static bool Raycast(Ray ray, float distance) {
			RaycastHit hit;
			// In Unity these shorter overloads default the mask to DefaultRaycastLayers, which
			// leaves out the Ignore Raycast layer, while passing -1 here tests every layer.
			return Raycast(ray.origin, ray.direction, out hit, distance, -1);
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) {
			return Raycast(ray.origin, ray.direction, out hit, distance, -1);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) {
			return Raycast(origin, direction, out hit, distance, -1);
		}

		/// <summary>The nearest hit among enabled colliders of active objects in the layer mask,
		/// triggers included, leaving out a collider that holds the ray's start.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask) {
			hit = new RaycastHit();
			Vector3 dir = direction.normalized;
			float nearest = float.PositiveInfinity;
			foreach (Collider collider in LiveColliders()) {
				if ((layerMask & (1 << collider.gameObject.layer)) == 0) continue;
				Vector3 min = collider.Min, max = collider.Max;
				if (Inside(origin, min, max)) continue;
				if (!Intersect(origin, dir, min, max, out float enter, out Vector3 normal)) continue;
				if (enter > distance || enter >= nearest) continue;
				nearest = enter;
				hit = new RaycastHit { point = origin + dir * enter, normal = normal, collider = collider };
			}
			return hit.collider != null;
		}

		static bool Inside(Vector3 p, Vector3 min, Vector3 max) {
			return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
		}

		static bool Intersect(Vector3 origin, Vector3 dir, Vector3 min, Vector3 max, out float enter, out Vector3 normal) {
			enter = 0f;
			float exit = float.PositiveInfinity;
			normal = Vector3.zero;
			float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int axis = 0; axis < 3; axis++) {
				if (Mathf.Abs(d[axis]) < 1e-8f) {
					if (o[axis] < lo[axis] || o[axis] > hi[axis]) return false;
					continue;
				}
				float t1 = (lo[axis] - o[axis]) / d[axis], t2 = (hi[axis] - o[axis]) / d[axis];
				float sign = -1f;
				if (t1 > t2) {
					float swap = t1; t1 = t2; t2 = swap;
					sign = 1f;
				}
				if (t1 > enter) {
					enter = t1;
					normal = new Vector3(axis == 0 ? sign : 0f, axis == 1 ? sign : 0f, axis == 2 ? sign : 0f);
				}
				exit = Mathf.Min(exit, t2);
				if (enter > exit) return false;
			}
			return true;
		}
	}
}
