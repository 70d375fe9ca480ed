// Stand-in for the Unity engine's physics types. Nothing is simulated: a Rigidbody keeps its values and
// AddForce changes its velocity as the ForceMode says. Moving, falling and colliding are done by a test
// or the host, which then sends OnTriggerEnter, OnCollisionEnter and the other messages itself.
// Raycast, CapsuleCast and CheckSphere answer from the world-space bounds of BoxCollider and
// SphereCollider.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;
		public Vector3 centerOfMass;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
		public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
		/// <summary>
		/// Velocity changes at once here, scaled by Time.fixedDeltaTime for Force and Acceleration.
		/// Unity instead stores the force and applies it at the next physics step.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			velocity += Change(force, mode);
		}

		public void AddTorque(Vector3 torque) { AddTorque(torque, ForceMode.Force); }
		public void AddTorque(float x, float y, float z) { AddTorque(new Vector3(x, y, z), ForceMode.Force); }
		public void AddTorque(float x, float y, float z, ForceMode mode) { AddTorque(new Vector3(x, y, z), mode); }
		/// <summary>
		/// Force and Impulse torques are divided by mass here, as a force would be. Unity divides
		/// torque by the body's inertia tensor instead.
		/// </summary>
		public void AddTorque(Vector3 torque, ForceMode mode)
		{
			if (isKinematic) return;
			angularVelocity += Change(torque, mode);
		}

		Vector3 Change(Vector3 v, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: return v * (Time.fixedDeltaTime / mass);
				case ForceMode.Acceleration: return v * Time.fixedDeltaTime;
				case ForceMode.Impulse: return v / mass;
				default: return v;
			}
		}

		/// <summary>A body at rest sleeps; nothing else puts it to sleep here.</summary>
		public bool IsSleeping() { return velocity.sqrMagnitude < 1e-6f && angularVelocity.sqrMagnitude < 1e-6f; }
		/// <summary>
		/// Does nothing here; in Unity it wakes a sleeping body.
		/// </summary>
		public void WakeUp() { }
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}

	public class Collider : Component
	{
		[SerializeField]
		bool mEnabled = true;
		public bool isTrigger;
		public bool enabled { get { return mEnabled; } set { mEnabled = value; } }

		/// <summary>The world-space box that the casts test; empty for colliders without a shape here.</summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		internal virtual bool HasShape { get { return false; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>The axis-aligned box around the collider turned by its transform.</summary>
		public override Bounds bounds
		{
			get
			{
				Vector3 half = Vector3.Scale(size, transform.lossyScale) * 0.5f;
				Quaternion r = transform.rotation;
				Vector3 ext = Vector3.zero;
				foreach (Vector3 axis in new[] { Vector3.right * half.x, Vector3.up * half.y, Vector3.forward * half.z })
				{
					Vector3 a = r * axis;
					ext += new Vector3(Math.Abs(a.x), Math.Abs(a.y), Math.Abs(a.z));
				}
				return new Bounds(transform.TransformPoint(center), ext * 2);
			}
		}
		internal override bool HasShape { get { return true; } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
				return new Bounds(transform.TransformPoint(center), Vector3.one * (r * 2));
			}
		}
		internal override bool HasShape { get { return true; } }
	}

	/// <summary>
	/// Has no shape in this stub, so Raycast, CapsuleCast and CheckSphere never find it; in Unity
	/// they test its mesh.
	/// </summary>
	public class MeshCollider : Collider { }

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
		public ContactPoint(Vector3 point, Vector3 normal) { this.point = point; this.normal = normal; }
	}

	/// <summary>
	/// What OnCollisionEnter/Stay/Exit receive; the test or host that collides makes it. Its object is
	/// the one whose rigidbody the collider belongs to, else the collider's own.
	/// </summary>
	public class Collision
	{
		public Collider collider { get; private set; }
		public ContactPoint[] contacts { get; private set; }
		public Rigidbody rigidbody { get { return collider.GetComponentInParent<Rigidbody>(); } }
		public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
		public Transform transform { get { return gameObject.transform; } }

		public Collision(Collider other, params ContactPoint[] contacts)
		{
			collider = other;
			// With no contacts given, one is made at the other collider's position with an upward
			// normal; in Unity the contacts come from where the colliders really touch.
			this.contacts = contacts.Length > 0 ? contacts : new[] { new ContactPoint(other.transform.position, Vector3.up) };
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }

		static readonly string[] sNames = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		/// <summary>The built-in layers; the project's own layer names are not here, so they give -1.</summary>
		public static int NameToLayer(string layerName) { return Array.IndexOf(sNames, layerName); }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		static IEnumerable<Collider> Colliders(int layerMask)
		{
			foreach (GameObject go in EngineHost.SceneObjects())
			{
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (Component comp in go.mComponents.ToArray())
				{
					if (comp is Collider c && c.enabled && c.HasShape) yield return c;
				}
			}
		}

		/// <summary>Where the ray from o along unit d first enters the box grown by r; -1 if never.</summary>
		static float Enter(Bounds b, Vector3 o, Vector3 d, float r)
		{
			Vector3 min = b.min - Vector3.one * r, max = b.max + Vector3.one * r;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dd[i]) < 1e-8f)
				{
					if (oo[i] < lo[i] || oo[i] > hi[i]) return -1;
					continue;
				}
				float t1 = (lo[i] - oo[i]) / dd[i], t2 = (hi[i] - oo[i]) / dd[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			if (tmax < Math.Max(tmin, 0)) return -1;
			return Math.Max(tmin, 0);
		}

		static bool Cast(Vector3[] origins, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = float.PositiveInfinity;
			foreach (Collider c in Colliders(layerMask))
			{
				foreach (Vector3 o in origins)
				{
					float t = Enter(c.bounds, o, d, radius);
					if (t >= 0 && t <= maxDistance && t < best)
					{
						best = t;
						hitInfo = new RaycastHit { collider = c, distance = t, point = o + d * t };
					}
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// A ray that starts inside a collider's box hits it at distance 0 here, while Unity's
		/// Raycast does not report colliders that contain the origin. The boxes tested are
		/// axis-aligned bounds, not the real sphere or turned box.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Cast(new[] { origin }, 0, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
		}

		public static bool CapsuleCast(Vector3 point1, Vector3 point2, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return CapsuleCast(point1, point2, radius, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
		}
		/// <summary>The capsule is swept as five spheres along its axis, each tested against the grown boxes.</summary>
		public static bool CapsuleCast(Vector3 point1, Vector3 point2, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			Vector3[] origins = new Vector3[5];
			for (int i = 0; i < origins.Length; i++) origins[i] = Vector3.Lerp(point1, point2, i / 4f);
			return Cast(origins, radius, direction, out hitInfo, maxDistance, layerMask);
		}

		public static bool CheckSphere(Vector3 position, float radius, int layerMask)
		{
			foreach (Collider c in Colliders(layerMask))
			{
				Bounds b = c.bounds;
				Vector3 min = b.min, max = b.max;
				Vector3 near = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
				if ((near - position).sqrMagnitude <= radius * radius) return true;
			}
			return false;
		}
	}
}
