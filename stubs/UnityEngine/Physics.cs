// Stand-in for the Unity engine (not the engine itself): colliders and the ray and sphere casts
// against the enabled sphere and box colliders of active objects, nearest first.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;

		/// <summary>Distance along the ray to this collider grown by radius, or -1 when missed.</summary>
		internal virtual float Intersect(Ray ray, float radius) { return -1f; }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		internal override float Intersect(Ray ray, float grow)
		{
			Vector3 s = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))) + grow;
			Vector3 c = transform.TransformPoint(center);
			float along = Vector3.Dot(c - ray.origin, ray.direction);
			float miss = (ray.GetPoint(along) - c).sqrMagnitude;
			if (miss > r * r) return -1f;
			float t = along - (float)Math.Sqrt(r * r - miss);
			// When the ray starts inside the sphere this takes the exit point, so the sphere
			// counts as hit, whereas a Unity raycast misses a collider that contains its origin.
			if (t < 0f) t = along + (float)Math.Sqrt(r * r - miss);
			return t < 0f ? -1f : t;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override float Intersect(Ray ray, float grow)
		{
			// The ray is taken into the box's own space, where the box is axis aligned.
			Quaternion inv = Quaternion.Inverse(transform.rotation);
			Vector3 s = transform.lossyScale;
			Vector3 o = inv * (ray.origin - transform.TransformPoint(center));
			Vector3 d = inv * ray.direction;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] origin = { o.x, o.y, o.z }, dir = { d.x, d.y, d.z };
			float[] half = { Math.Abs(size.x * s.x) * 0.5f + grow, Math.Abs(size.y * s.y) * 0.5f + grow, Math.Abs(size.z * s.z) * 0.5f + grow };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dir[i]) < 1e-9f)
				{
					if (Math.Abs(origin[i]) > half[i]) return -1f;
					continue;
				}
				float t1 = (-half[i] - origin[i]) / dir[i], t2 = (half[i] - origin[i]) / dir[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || far < 0f) return -1f;
			// When the ray starts inside the box this gives a hit at distance 0, where a Unity
			// raycast misses.
			return Math.Max(near, 0f);
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			RaycastHit[] hits = Cast(new Ray(origin, direction), 0f);
			hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}

		public static RaycastHit[] SphereCastAll(Ray ray, float radius)
		{
			return Cast(ray, radius);
		}

		private static RaycastHit[] Cast(Ray ray, float radius)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Collider c in go.GetComponents<Collider>())
				{
					if (!c.enabled) continue;
					float d = c.Intersect(ray, radius);
					if (d >= 0f) hits.Add(new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) });
				}
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}
	}
}
