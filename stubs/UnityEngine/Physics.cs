// Stand-in for Unity's physics: colliders with plain world bounds, raycasts, trigger messages and mouse-down hits.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public struct Bounds
	{
		public Vector3 min, max;
		public Vector3 center { get { return (min + max) * 0.5f; } }
		public Vector3 size { get { return max - min; } }
	}

	public class Collider : Component
	{
		bool isEnabled = true;
		public bool isTrigger;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }

		protected virtual Vector3 localCenter { get { return Vector3.zero; } }
		protected virtual Vector3 localSize { get { return Vector3.one; } }

		internal bool live { get { return isEnabled && !destroyed && gameObject.active; } }

		// the world box around the collider's local box
		public Bounds bounds
		{
			get
			{
				Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
				Vector3 c = localCenter, h = localSize * 0.5f;
				for (int i = 0; i < 8; i++)
				{
					Vector3 p = transform.TransformPoint(c + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
					min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
					max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
				}
				return new Bounds { min = min, max = max };
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		protected override Vector3 localCenter { get { return center; } }
		protected override Vector3 localSize { get { return size; } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		protected override Vector3 localCenter { get { return center; } }
		protected override Vector3 localSize { get { return Vector3.one * radius * 2; } }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2;
		public int direction = 1;
		protected override Vector3 localCenter { get { return center; } }
		protected override Vector3 localSize
		{
			get
			{
				float d = radius * 2, l = Math.Max(height, d);
				return new Vector3(direction == 0 ? l : d, direction == 1 ? l : d, direction == 2 ? l : d);
			}
		}
	}

	public static class Physics
	{
		// rays pass through the "Ignore Raycast" layer unless a mask asks for it
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray.origin, ray.direction, out hit, distance, DefaultRaycastLayers); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			direction.Normalize();
			float best = distance;
			foreach (Collider c in Engine.components.OfType<Collider>())
			{
				if (!c.live || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float d;
				if (Hit(c, origin, direction, out d) && d <= best)
				{
					best = d;
					hit.collider = c;
					hit.distance = d;
					hit.point = origin + direction * d;
				}
			}
			return hit.collider != null;
		}

		// slab test of a ray against the collider's world box; a ray starting inside hits at 0
		static bool Hit(Collider c, Vector3 o, Vector3 d, out float distance)
		{
			// Raycasts and overlaps use the world box around the collider, so spheres and capsules
			// act as boxes here, unlike Unity, which tests the true shape.
			Bounds b = c.bounds;
			Vector3 min = b.min, max = b.max;
			float near = 0, far = float.PositiveInfinity;
			distance = 0;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-8f)
				{
					if (os[i] < mins[i] || os[i] > maxs[i]) return false;
					continue;
				}
				float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			// Unity reports no hit for a collider the ray starts inside.
			distance = near;
			return true;
		}

		// sends OnTriggerEnter to both sides of a pair that starts to overlap, and OnTriggerStay while it does
		internal static void Step(HashSet<(Collider, Collider)> touching)
		{
			List<Collider> live = Engine.components.OfType<Collider>().Where(c => c.live).ToList();
			Vector3[] mins = new Vector3[live.Count], maxs = new Vector3[live.Count];
			for (int i = 0; i < live.Count; i++)
			{
				Bounds b = live[i].bounds;
				mins[i] = b.min;
				maxs[i] = b.max;
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					// No Rigidbody is needed on either side here, unlike Unity, which sends
					// trigger messages only when one of the pair has a Rigidbody.
					if ((!a.isTrigger && !b.isTrigger) || a.gameObject == b.gameObject) continue;
					if (mins[i].x <= maxs[j].x && maxs[i].x >= mins[j].x && mins[i].y <= maxs[j].y && maxs[i].y >= mins[j].y && mins[i].z <= maxs[j].z && maxs[i].z >= mins[j].z)
						now.Add((a, b));
				}
			foreach ((Collider a, Collider b) in now)
			{
				string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				Tell(a, message, b);
				Tell(b, message, a);
			}
			// Pairs that stop overlapping are dropped with no message, unlike Unity, which sends
			// OnTriggerExit.
			touching.Clear();
			touching.UnionWith(now);
		}

		// the collider's object hears of it, and so does the object of the body it belongs to, up its parents
		static void Tell(Collider c, string message, Collider other)
		{
			if (!c.live || !other.live) return;
			Messages.Send(c.gameObject, message, other);
			for (Transform t = c.transform.parent; t != null; t = t.parent)
				if (t.GetComponent<Rigidbody>() != null)
				{
					Messages.Send(t.gameObject, message, other);
					return;
				}
		}

		// OnMouseDown goes to the collider under the mouse, seen through the cameras from the top one down
		internal static void MouseDown()
		{
			foreach (Camera cam in Camera.allCameras.OrderByDescending(c => c.depth))
			{
				RaycastHit hit;
				Ray ray = cam.ScreenPointToRay(Input.mousePosition);
				if (Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity, cam.cullingMask & DefaultRaycastLayers))
				{
					Messages.Send(hit.collider.gameObject, "OnMouseDown", null);
					return;
				}
			}
		}
	}
}
