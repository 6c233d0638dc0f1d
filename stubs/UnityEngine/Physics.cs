// Stand-in for Unity 4's physics: box colliders, rigidbodies that fall and rest on static colliders,
// raycasts, and trigger and collision enter messages. Rotation plays no part in the boxes.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal bool Active { get { return enabled && Alive && gameObject.activeInHierarchy; } }
		internal virtual Vector3 Center { get { return transform.position; } }
		internal virtual Vector3 Extents { get { return Vector3.zero; } }
	}

	/// <summary>The box: position + center, plus and minus size x localScale / 2.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Vector3 Center { get { return transform.position + center; } }
		internal override Vector3 Extents
		{
			get
			{
				// Only the object's own localScale sizes the box; Unity scales the box by the
				// world scale, which includes every parent's scale.
				Vector3 s = transform.localScale;
				return new Vector3(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y), System.Math.Abs(size.z * s.z)) / 2;
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		public bool useGravity = true;
		public bool isKinematic;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			// The velocity changes at once here, and Force mode scales by Time.deltaTime. In Unity
			// a force added from a script takes effect in the next physics step, scaled by the
			// fixed time step.
			velocity += mode == ForceMode.Impulse ? force / mass : force / mass * Time.deltaTime;
		}

		public void AddTorque(Vector3 torque) { angularVelocity += torque / mass * Time.deltaTime; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		static readonly Vector3 earth = new Vector3(0, -9.81f, 0);
		public static Vector3 gravity = earth;
		static HashSet<KeyValuePair<Collider, Collider>> contacts = new HashSet<KeyValuePair<Collider, Collider>>();

		internal static void Reset()
		{
			gravity = earth;
			contacts.Clear();
		}

		static List<BoxCollider> Colliders()
		{
			return Engine.Live().SelectMany(g => g.GetComponents<BoxCollider>()).Where(c => c.enabled).ToList();
		}

		static bool Overlap(Vector3 centerA, Vector3 extentsA, Collider b)
		{
			Vector3 d = centerA - b.Center, e = extentsA + b.Extents;
			for (int i = 0; i < 3; i++) if (System.Math.Abs(d[i]) >= e[i]) return false;
			return true;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity); }

		/// <summary>Hits the nearest enabled collider on an active object whose box the ray meets.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			foreach (BoxCollider c in Colliders())
			{
				// near starts at 0, so a ray that begins inside a box hits it at distance 0;
				// Unity's raycasts do not report a collider the ray starts inside.
				float near = 0, far = float.MaxValue;
				Vector3 min = c.Center - c.Extents, max = c.Center + c.Extents;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (System.Math.Abs(ray.direction[i]) < 1e-7f)
					{
						if (ray.origin[i] < min[i] || ray.origin[i] > max[i]) near = float.MaxValue;
						continue;
					}
					float t1 = (min[i] - ray.origin[i]) / ray.direction[i], t2 = (max[i] - ray.origin[i]) / ray.direction[i];
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (near > far || near > best) continue;
				best = near;
				hitInfo = new RaycastHit { collider = c, distance = near, point = ray.GetPoint(near) };
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// Moves the non-kinematic rigidbodies; a move along an axis into a static collider (no Rigidbody,
		/// not a trigger) is stopped on that axis. Then pairs that start to overlap or rest against each
		/// other, one of them with a Rigidbody, get OnTriggerEnter or OnCollisionEnter once until they part.
		/// </summary>
		internal static void Step(float dt)
		{
			List<BoxCollider> all = Colliders();
			List<BoxCollider> statics = all.Where(c => !c.isTrigger && c.rigidbody == null).ToList();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			foreach (Rigidbody rb in Engine.Live().SelectMany(g => g.GetComponents<Rigidbody>()).ToList())
			{
				if (rb.isKinematic) continue;
				if (rb.useGravity) rb.velocity += gravity * dt;
				rb.transform.rotation = Quaternion.Euler(rb.angularVelocity.x * dt, rb.angularVelocity.y * dt, rb.angularVelocity.z * dt) * rb.transform.rotation;
				List<BoxCollider> own = all.Where(c => c.gameObject == rb.gameObject && !c.isTrigger).ToList();
				for (int axis = 0; axis < 3; axis++)
				{
					Vector3 move = Vector3.zero;
					move[axis] = rb.velocity[axis] * dt;
					if (move[axis] == 0) continue;
					bool blocked = false;
					foreach (BoxCollider c in own)
					{
						// The box swept along the move, so a fast body does not pass through a thin one.
						Vector3 center = c.Center + move / 2, extents = c.Extents;
						extents[axis] += System.Math.Abs(move[axis]) / 2;
						foreach (BoxCollider s in statics)
						{
							if (Overlap(c.Center, c.Extents, s) || !Overlap(center, extents, s)) continue;
							blocked = true;
							now.Add(Pair(c, s));
						}
					}
					if (blocked) { Vector3 v = rb.velocity; v[axis] = 0; rb.velocity = v; }
					else rb.transform.position += move;
				}
			}
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					if (all[i].rigidbody == null && all[j].rigidbody == null) continue;
					if (Overlap(all[i].Center, all[i].Extents, all[j])) now.Add(Pair(all[i], all[j]));
				}
			}
			HashSet<KeyValuePair<Collider, Collider>> before = contacts;
			contacts = now;
			foreach (KeyValuePair<Collider, Collider> p in now)
			{
				if (before.Contains(p) || !p.Key.Active || !p.Value.Active) continue;
				if (p.Key.isTrigger || p.Value.isTrigger)
				{
					Engine.SendMessage(p.Key.gameObject, "OnTriggerEnter", p.Value);
					Engine.SendMessage(p.Value.gameObject, "OnTriggerEnter", p.Key);
				}
				else
				{
					Engine.SendMessage(p.Key.gameObject, "OnCollisionEnter", new Collision { collider = p.Value });
					Engine.SendMessage(p.Value.gameObject, "OnCollisionEnter", new Collision { collider = p.Key });
				}
			}
		}

		static KeyValuePair<Collider, Collider> Pair(Collider a, Collider b)
		{
			return a.GetHashCode() < b.GetHashCode() ? new KeyValuePair<Collider, Collider>(a, b) : new KeyValuePair<Collider, Collider>(b, a);
		}
	}
}
