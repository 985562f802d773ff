// Stand-in for the engine (UnityEngine): plain box physics. Box colliders are axis-aligned boxes in
// world space; bodies move by velocity and gravity, land on solid boxes, and get the engine's
// trigger/collision messages; Raycast tests rays against the boxes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2 }

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		internal bool Live { get { return !dead && enabled && gameObject.activeInHierarchy; } }
		internal virtual void Bounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		/// <summary>
		/// The box stays axis-aligned here: only position and scale move it and rotation is
		/// ignored, unlike Unity, where a box collider turns with its transform.
		/// </summary>
		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center), s = transform.lossyScale;
			Vector3 e = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2;
			min = c - e; max = c + e;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true, isKinematic;
		public float mass = 1f;
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			velocity += mode == ForceMode.Impulse ? force / mass : mode == ForceMode.VelocityChange ? force
				: mode == ForceMode.Force ? force / mass * Time.deltaTime : force * Time.deltaTime;
		}
	}

	/// <summary>The other side of a contact: gameObject/transform are its rigidbody's object if it has one.</summary>
	public class Collision
	{
		internal Collision(Collider c) { collider = c; Rigidbody r = c.attachedRigidbody; gameObject = r != null ? r.gameObject : c.gameObject; }
		public Collider collider { get; private set; }
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	/// <summary>
	/// Only the collider is filled in by this stub, unlike Unity, where a hit also gives point,
	/// normal and distance.
	/// </summary>
	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public struct LayerMask
	{
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<(Collider, Collider, bool)> contacts = new HashSet<(Collider, Collider, bool)>();

		/// <summary>Nearest box hit (triggers too) within maxDistance; rays starting inside a box miss it; layer 2 is ignored by default.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = -5)
		{
			hitInfo = default(RaycastHit);
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (Collider c in World.colliders.ToArray())
			{
				if (!c.Live || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				c.Bounds(out Vector3 min, out Vector3 max);
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					float o = A(origin, i), v = A(d, i), lo = A(min, i), hi = A(max, i);
					if (Math.Abs(v) < 1e-8f) { if (o < lo || o > hi) far = -1; continue; }
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near >= 0 && near <= far && near <= best) { best = near; hitInfo = new RaycastHit { collider = c }; }
			}
			return hitInfo.collider != null;
		}

		static float A(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

		static bool Overlap(Vector3 amin, Vector3 amax, Vector3 bmin, Vector3 bmax)
		{
			const float e = 1e-4f;
			return amin.x <= bmax.x + e && amax.x >= bmin.x - e && amin.y <= bmax.y + e && amax.y >= bmin.y - e && amin.z <= bmax.z + e && amax.z >= bmin.z - e;
		}

		/// <summary>After Update and coroutines: moves the bodies, then finds contacts and sends their messages.</summary>
		internal static void Step()
		{
			float dt = Time.deltaTime;
			if (dt <= 0) return;
			var live = new List<Collider>();
			var owner = new Dictionary<Collider, Rigidbody>();
			foreach (Collider c in World.colliders) if (c.Live) { live.Add(c); owner[c] = c.attachedRigidbody; }
			var bodies = World.bodies.FindAll(r => !r.dead && r.gameObject.activeInHierarchy);
			foreach (Rigidbody r in bodies)
				if (!r.isKinematic)
				{
					if (r.useGravity) r.velocity += gravity * dt;
					r.transform.position += r.velocity * dt;
				}
			var now = new HashSet<(Collider, Collider, bool)>();
			for (int i = 0; i < bodies.Count; i++)
			{
				Rigidbody r = bodies[i];
				foreach (Collider a in live)
				{
					if (owner[a] != r) continue;
					foreach (Collider b in live)
					{
						Rigidbody rb = owner[b];
						if (rb == r || rb != null && bodies.IndexOf(rb) < i) continue;
						bool trigger = a.isTrigger || b.isTrigger;
						if (!trigger && r.isKinematic && (rb == null || rb.isKinematic)) continue;
						a.Bounds(out Vector3 amin, out Vector3 amax);
						b.Bounds(out Vector3 bmin, out Vector3 bmax);
						if (!Overlap(amin, amax, bmin, bmax)) continue;
						now.Add((a, b, trigger));
						float up = bmax.y - amin.y;
						// A body is only pushed straight up onto a box it lands on, never out
						// sideways, unlike Unity, which resolves overlaps in any direction.
						if (!trigger && !r.isKinematic && up > 0 && amin.y + amax.y > bmin.y + bmax.y
							&& up <= Math.Min(amax.x - bmin.x, bmax.x - amin.x) && up <= Math.Min(amax.z - bmin.z, bmax.z - amin.z))
						{
							r.transform.position += new Vector3(0, up, 0);
							if (r.velocity.y < 0) r.velocity.y = 0;
						}
					}
				}
			}
			var events = new List<(Collider, Collider, bool, string)>();
			foreach (var k in now) events.Add((k.Item1, k.Item2, k.Item3, contacts.Contains(k) ? "Stay" : "Enter"));
			foreach (var k in contacts) if (!now.Contains(k)) events.Add((k.Item1, k.Item2, k.Item3, "Exit"));
			contacts = now;
			foreach (var (a, b, trigger, kind) in events)
			{
				if (a.dead || b.dead) continue;
				string msg = (trigger ? "OnTrigger" : "OnCollision") + kind;
				Notify(a, b, msg, trigger);
				Notify(b, a, msg, trigger);
			}
		}

		static void Notify(Collider self, Collider other, string msg, bool trigger)
		{
			object arg = trigger ? (object)other : new Collision(other);
			Rigidbody r = self.attachedRigidbody;
			SendTo(self.gameObject, msg, arg);
			if (r != null && r.gameObject != self.gameObject) SendTo(r.gameObject, msg, arg);
		}

		static void SendTo(GameObject g, string msg, object arg)
		{
			if (g.dead || !g.activeInHierarchy) return;
			foreach (Component c in g.comps.ToArray()) if (c is MonoBehaviour b && !b.dead) World.Send(b, msg, arg);
		}
	}
}
