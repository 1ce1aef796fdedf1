// Headless stand-in for the Unity engine: box colliders and ray casts against them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true, isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one, center;
		internal override void CopyTo(Component clone) {
			var b = (BoxCollider)clone;
			b.enabled = enabled; b.isTrigger = isTrigger; b.size = size; b.center = center;
		}
		// Distance along the ray to the oriented box, or -1. A ray starting inside the box does not hit it.
		internal float Intersect(Ray ray) {
			Transform t = transform;
			Quaternion inv = Quaternion.Inverse(t.rotation);
			Vector3 o = inv * (ray.origin - t.TransformPoint(center)), d = inv * ray.direction;
			Vector3 h = Vector3.Scale(size, t.lossyScale) / 2;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				float he = Math.Abs(h[i]);
				if (Math.Abs(d[i]) < 1e-9f) { if (Math.Abs(o[i]) > he) return -1; continue; }
				float t1 = (-he - o[i]) / d[i], t2 = (he - o[i]) / d[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			return tmin <= tmax && tmin >= 0 ? tmin : -1;
		}
	}

	public struct RaycastHit {
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics {
		public const int IgnoreRaycastLayer = 1 << 2, DefaultRaycastLayers = ~IgnoreRaycastLayer;
		public static bool Raycast(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) {
			return RaycastAll(ray, maxDistance, layerMask).Length > 0;
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) {
			RaycastHit[] all = RaycastAll(ray, maxDistance, layerMask);
			hitInfo = all.FirstOrDefault();
			return all.Length > 0;
		}
		/// <summary>
		/// Only enabled box colliders are tested, and hits come sorted nearest first, while Unity
		/// tests every collider type and gives RaycastAll hits in no set order.
		/// </summary>
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) {
			var hits = new List<RaycastHit>();
			foreach (GameObject go in Engine.Hierarchy(false)) {
				if ((layerMask & (1 << go.layer)) == 0) continue;
				foreach (Component c in go.components) {
					if (!(c is BoxCollider b) || !b.enabled || b.destroyed) continue;
					float d = b.Intersect(ray);
					if (d >= 0 && d <= maxDistance) hits.Add(new RaycastHit { collider = b, distance = d, point = ray.GetPoint(d) });
				}
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}
	}
}
