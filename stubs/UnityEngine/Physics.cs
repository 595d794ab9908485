// Stand-in for the Unity engine: taps and the rays that find the colliders under them.
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	// A 1 by 1 box round its object's position.
	public class BoxCollider : Component
	{
	}

	public static class Physics
	{
		public static RaycastHit[] RaycastAll(Ray ray)
		{
			return GameObject.scene.Where(g => g.activeInHierarchy && g.GetComponent<BoxCollider>() != null
				&& System.Math.Abs(g.transform.position.x - ray.origin.x) < 0.5f && System.Math.Abs(g.transform.position.y - ray.origin.y) < 0.5f)
				.Select(g => new RaycastHit { transform = g.transform }).ToArray();
		}
	}

	public class Camera
	{
		public static Camera main = new Camera();

		// A ray along z through the point.
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { origin = position };
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
	}
}
