// A stand-in for the Unity engine: colliders, Physics.Raycast, Rigidbody motion and collision messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public struct Ray
	{
		Vector3 dir;
		public Vector3 origin;
		public Vector3 direction { get { return dir; } set { dir = value.normalized; } }
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }
		public Vector3 GetPoint(float distance) { return origin + dir * distance; }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size / 2f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }

		// Entry distance along a unit ray, or -1; as in Unity, a ray starting inside a collider misses it.
		internal virtual float Intersect(Vector3 o, Vector3 d, out Vector3 normal) { normal = Vector3.zero; return -1f; }
		internal virtual Vector3 BoxSize { get { return Vector3.zero; } }
		// World-space box around the collider (its corners turned with the transform).
		public Bounds bounds
		{
			get
			{
				Vector3 h = BoxSize / 2f, min = Vector3.one * float.MaxValue, max = -min;
				for (int i = 0; i < 8; i++)
				{
					Vector3 p = transform.TransformPoint(center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
					min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
					max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
				}
				return new Bounds((min + max) / 2f, max - min);
			}
		}

		// Box test in the collider's own space, so the box turns and scales with its transform.
		internal float IntersectBox(Vector3 o, Vector3 d, out Vector3 normal)
		{
			normal = Vector3.zero;
			Vector3 lo = transform.InverseTransformPoint(o) - center;
			Vector3 ld = transform.InverseTransformPoint(o + d) - center - lo;
			Vector3 h = BoxSize / 2f;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			int axis = -1; float sign = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ld[i]) < 1e-9f) { if (lo[i] < -h[i] || lo[i] > h[i]) return -1f; continue; }
				float t1 = (-h[i] - lo[i]) / ld[i], t2 = (h[i] - lo[i]) / ld[i];
				float s = -1f;
				if (t1 > t2) { float tt = t1; t1 = t2; t2 = tt; s = 1f; }
				if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
				if (t2 < tmax) tmax = t2;
			}
			if (tmax < tmin || tmax < 0f) return -1f;
			if (tmin < 0f) return -1f;
			Vector3 n = Vector3.zero; n[axis] = sign;
			normal = transform.TransformDirection(n);
			return tmin;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 BoxSize { get { return size; } }
		internal override float Intersect(Vector3 o, Vector3 d, out Vector3 normal) { return IntersectBox(o, d, out normal); }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2f;
		public int direction = 1;
		internal override Vector3 BoxSize
		{
			get { Vector3 s = new Vector3(radius * 2f, radius * 2f, radius * 2f); s[direction] = Math.Max(height, radius * 2f); return s; }
		}
		/// <summary>
		/// Unlike Unity, which tests the rounded capsule shape, this stub casts against the
		/// capsule's bounding box, so rays passing near the rounded ends report hits that Unity
		/// would miss.
		/// </summary>
		internal override float Intersect(Vector3 o, Vector3 d, out Vector3 normal) { return IntersectBox(o, d, out normal); }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override Vector3 BoxSize { get { return Vector3.one * (radius * 2f); } }
		internal override float Intersect(Vector3 o, Vector3 d, out Vector3 normal)
		{
			normal = Vector3.zero;
			Vector3 s = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			Vector3 c = transform.TransformPoint(center);
			Vector3 oc = o - c;
			float b = Vector3.Dot(oc, d), q = oc.sqrMagnitude - r * r;
			if (q <= 0f) return -1f;
			float disc = b * b - q;
			if (b > 0f || disc < 0f) return -1f;
			float t = -b - (float)Math.Sqrt(disc);
			normal = (o + d * t - c).normalized;
			return t;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
		public Collider thisCollider, otherCollider;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public Vector3 relativeVelocity;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f, drag;
		public bool useGravity = true, isKinematic;

		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
		public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			// This stub changes velocity at once, so it can be read back right after the call,
			// whereas Unity queues forces and applies them at the next physics step.
			if (mode == ForceMode.Force) velocity += force * (Time.fixedDeltaTime / mass);
			else if (mode == ForceMode.Acceleration) velocity += force * Time.fixedDeltaTime;
			else if (mode == ForceMode.Impulse) velocity += force / mass;
			else velocity += force;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		public const int DefaultRaycastLayers = -5;

		public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit h; return Raycast(origin, direction, out h, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask); }
		public static bool Raycast(Ray ray, float maxDistance) { RaycastHit h; return Raycast(ray.origin, ray.direction, out h, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			RaycastHit[] all = Cast(origin, direction, maxDistance, layerMask, null);
			hitInfo = all.Length > 0 ? all[0] : new RaycastHit();
			return all.Length > 0;
		}

		// Every hit of enabled colliders on active objects, nearest first.
		internal static RaycastHit[] Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, GameObject ignore)
		{
			var hits = new List<RaycastHit>();
			Vector3 d = direction.normalized;
			if (d == Vector3.zero) return hits.ToArray();
			foreach (GameObject go in Engine.Live())
			{
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				if (ignore != null && go.transform.IsChildOf(ignore.transform)) continue;
				foreach (Component c in go.components)
				{
					Collider col = c as Collider;
					if (col == null || !col.enabled || col.destroyed) continue;
					Vector3 n;
					float t = col.Intersect(origin, d, out n);
					if (t < 0f || t > maxDistance) continue;
					hits.Add(new RaycastHit { point = origin + d * t, normal = n, distance = t, collider = col });
				}
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}

		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
		static Dictionary<Rigidbody, Vector3> last = new Dictionary<Rigidbody, Vector3>();
		internal static void Reset() { touching.Clear(); last.Clear(); gravity = new Vector3(0f, -9.81f, 0f); }

		// Moves each body by its velocity; where its path from last frame meets another collider, both sides get OnCollisionEnter once.
		internal static void Step(float dt)
		{
			var now = new HashSet<KeyValuePair<Collider, Collider>>();
			var seen = new Dictionary<Rigidbody, Vector3>();
			var events = new List<RaycastHit>();
			var bodies = new List<Collider>();
			foreach (GameObject go in Engine.Live())
			{
				Rigidbody rb = go.GetComponent<Rigidbody>();
				if (rb == null || !go.activeInHierarchy) continue;
				if (!rb.isKinematic)
				{
					if (rb.useGravity) rb.velocity += gravity * dt;
					rb.velocity *= Math.Max(0f, 1f - rb.drag * dt);
					rb.transform.position += rb.velocity * dt;
				}
				Vector3 from, to = rb.transform.position;
				if (!last.TryGetValue(rb, out from)) from = to;
				seen[rb] = to;
				Collider own = go.GetComponentInChildren<Collider>();
				if (own == null || !own.enabled) continue;
				Vector3 path = to - from;
				// A moving body meets what its path brings within its own reach.
				float reach = path == Vector3.zero ? 0f : own.bounds.extents.magnitude;
				foreach (RaycastHit h in Cast(from, path == Vector3.zero ? Vector3.forward : path, path.magnitude + reach, DefaultRaycastLayers, go))
				{
					Rigidbody other = h.collider.attachedRigidbody;
					// Triggers are skipped and no OnTriggerEnter is ever sent, while Unity reports
					// trigger overlaps through its trigger messages.
					if (h.collider.isTrigger || rb.isKinematic && (other == null || other.isKinematic)) continue;
					var pair = new KeyValuePair<Collider, Collider>(own, h.collider);
					now.Add(pair);
					var back = new KeyValuePair<Collider, Collider>(h.collider, own);
					if (!touching.Contains(pair) && !touching.Contains(back) && !now.Contains(back))
					{
						events.Add(h);
						bodies.Add(own);
					}
					// A moving body that reaches a collider without a rigidbody is set onto the
					// hit point and stopped dead, with none of the bounce or slide Unity's solver
					// gives, and bodies meeting other rigidbodies get no response and pass through
					// each other.
					if (!rb.isKinematic && other == null)
					{
						rb.transform.position = h.point;
						rb.velocity = Vector3.zero;
						break;
					}
				}
				seen[rb] = rb.transform.position;
			}
			touching = now;
			last = seen;
			for (int i = 0; i < events.Count; i++)
			{
				if (!bodies[i] || !events[i].collider) continue;
				Send(bodies[i], events[i].collider, events[i].point);
				Send(events[i].collider, bodies[i], events[i].point);
			}
		}

		static void Send(Collider self, Collider other, Vector3 point)
		{
			// Each collision carries a single contact whose normal stays zero, unlike Unity, which
			// fills in the contact normal.
			var c = new Collision { collider = other, contacts = new[] { new ContactPoint { point = point, thisCollider = self, otherCollider = other } } };
			Rigidbody rb = other.attachedRigidbody;
			// relativeVelocity is only the other body's velocity, or zero if it has none, whereas
			// Unity gives the difference between both bodies' velocities.
			if (rb != null) c.relativeVelocity = rb.velocity;
			foreach (Component m in self.gameObject.components.ToArray())
				if (m is MonoBehaviour && self) Engine.Call((MonoBehaviour)m, "OnCollisionEnter", c);
		}
	}
}
