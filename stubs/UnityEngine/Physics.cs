// Stand-in for the Unity engine (not Unity itself): box colliders, rigidbody, collisions and
// raycasts, all axis-aligned.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>
		/// Sizes the box by size alone; Unity also applies the transform's scale and rotation to a
		/// BoxCollider.
		/// </summary>
		internal Vector3 min { get { return transform.position + center - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + center + size * 0.5f; } }

		internal bool Overlaps(Collider other)
		{
			Vector3 a = min, b = max, c = other.min, d = other.max;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}

		internal float Hit(Ray ray)
		{
			float near = 0, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-6f)
				{
					if (o[i] < lo[i] || o[i] > hi[i])
						return -1;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}
	}

	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		public void MovePosition(Vector3 position) { transform.position = position; }
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		/// <summary>
		/// Keeps direction as given; Unity's Ray normalizes it, so distances here count lengths of
		/// direction.
		/// </summary>
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (var c in Engine.Components<Collider>())
			{
				float t = c.Hit(ray);
				if (t >= 0 && t < hit.distance)
					hit = new RaycastHit { collider = c, distance = t };
			}
			return hit.collider != null;
		}
	}
}
