// Stand-in for the Unity engine: box colliders and a ray cast against them.
using System;

namespace UnityEngine
{
	public class BoxCollider : Behaviour
	{
		// In the space of the collider's transform.
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	public static class Physics
	{
		// The nearest enabled box collider of a live object that the ray crosses within distance;
		// direction is taken as a unit vector.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (GameObject go in Engine.objects)
			{
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box == null || !box.enabled) continue;
				Vector3 scale = go.transform.lossyScale;
				Vector3 center = go.transform.position + Vector3.Scale(scale, box.center);
				Vector3 half = Vector3.Scale(scale, box.size) * 0.5f;
				float near = 0f, far = distance;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					float lo = center[i] - Math.Abs(half[i]), hi = center[i] + Math.Abs(half[i]);
					if (direction[i] == 0f)
					{
						if (origin[i] < lo || origin[i] > hi) near = float.MaxValue;
						continue;
					}
					float t1 = (lo - origin[i]) / direction[i], t2 = (hi - origin[i]) / direction[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hitInfo.distance)
					hitInfo = new RaycastHit { transform = go.transform, distance = near };
			}
			return hitInfo.transform != null;
		}
	}
}
