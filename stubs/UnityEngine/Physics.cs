// Stands in for the Unity engine: box colliders, raycasts and trigger overlaps, without any physics simulation.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	// a box of size around its object's position
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 gap = transform.position - other.transform.position;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(gap[i]) * 2 >= size[i] + other.size[i]) { return false; }
			}
			return true;
		}

		// distance along the ray to the box; a ray that starts inside the box does not hit it
		internal bool Hit(Ray ray, out float distance)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			Vector3 centre = transform.position;
			for (int i = 0; i < 3; i++)
			{
				float low = centre[i] - size[i] / 2, high = centre[i] + size[i] / 2, o = ray.origin[i], d = ray.direction[i];
				if (d == 0)
				{
					if (o < low || o > high) { distance = 0; return false; }
					continue;
				}
				float t1 = (low - o) / d, t2 = (high - o) / d;
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			distance = near;
			return near <= far && near > 0;
		}
	}

	public class Rigidbody : Component { }

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => Raycast(new Ray(origin, direction), out _, maxDistance, layerMask);

		// the nearest enabled box of an active object whose layer is in the mask
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit();
			foreach (GameObject o in Host.objects)
			{
				if (!o.activeInHierarchy || (layerMask & (1 << o.layer)) == 0) { continue; }
				foreach (Component c in o.components)
				{
					if (c is BoxCollider box && box.enabled && box.Hit(ray, out float distance) && distance <= maxDistance && (hit.collider is null || distance < hit.distance))
					{
						hit = new RaycastHit { point = ray.origin + ray.direction * distance, distance = distance, collider = box };
					}
				}
			}
			return !(hit.collider is null);
		}
	}
}
