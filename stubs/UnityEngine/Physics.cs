// Stand-in for Unity's cameras, box colliders and raycasts: an orthographic camera looking along +z, axis-aligned boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed here; Unity reports the real window size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		float Unit => orthographicSize * 2 / Screen.height;

		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (point.x - Screen.width / 2f) * Unit, c.y + (point.y - Screen.height / 2f) * Unit, c.z + point.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 c = transform.position;
			return new Vector3((point.x - c.x) / Unit + Screen.width / 2f, (point.y - c.y) / Unit + Screen.height / 2f, point.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 point)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(point.x, point.y, 0)), new Vector3(0, 0, 1));
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Solid => gameObject.activeInHierarchy && size != Vector3.zero;

		// The boxes in the running scene that are shown and have a size.
		internal static List<BoxCollider> Solids()
		{
			return PlayerLoop.Active().Select(o => o.GetComponent<BoxCollider>()).Where(c => c != null && c.Solid).ToList();
		}

		internal Vector3 Min => transform.position - size * 0.5f;

		internal Vector3 Max => transform.position + size * 0.5f;

		internal bool Overlaps(BoxCollider o)
		{
			return Min.x < o.Max.x && o.Min.x < Max.x && Min.y < o.Max.y && o.Min.y < Max.y && Min.z < o.Max.z && o.Min.z < Max.z;
		}
	}

	public static class Physics
	{
		// The nearest solid box on a layer in the mask that the ray enters within maxDistance.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask = -1)
		{
			hit = new RaycastHit();
			float nearest = maxDistance;
			foreach (BoxCollider box in BoxCollider.Solids())
			{
				if ((layerMask & 1 << box.gameObject.layer) == 0)
				{
					continue;
				}
				float[] from = Axes(ray.origin), way = Axes(ray.direction), low = Axes(box.Min), high = Axes(box.Max);
				// A ray that starts inside a box hits it at distance 0 here, whereas Unity's
				// raycast ignores colliders that contain the ray's origin.
				float enter = 0, exit = nearest;
				for (int a = 0; a < 3; a++)
				{
					if (Math.Abs(way[a]) < 1e-9f)
					{
						exit = from[a] < low[a] || from[a] > high[a] ? -1 : exit;
						continue;
					}
					float t1 = (low[a] - from[a]) / way[a], t2 = (high[a] - from[a]) / way[a];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter <= exit && (hit.transform == null || enter < nearest))
				{
					nearest = enter;
					hit.transform = box.transform;
				}
			}
			return hit.transform != null;
		}

		static float[] Axes(Vector3 v) => new[] { v.x, v.y, v.z };
	}

	public static class LayerMask
	{
		// Unity's built-in layers; each new name takes the next free user layer.
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null };

		public static int NameToLayer(string layerName)
		{
			// An unknown name gets a new layer here; Unity returns -1 for a layer name that is not
			// defined.
			if (!names.Contains(layerName))
			{
				names.Add(layerName);
			}
			return names.IndexOf(layerName);
		}
	}
}
