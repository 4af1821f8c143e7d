// Plain stand-in for the Unity engine, written for this project: box colliders, rays and rigidbodies
// moved by their velocity (mass 1, no gravity, no collisions).
using System;
using System.Linq;

namespace UnityEngine {

	public class Collider : Component {
	}

	/// <summary>
	/// An axis-aligned box of the given size around the object's position plus center.
	/// </summary>
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3 (1f, 1f, 1f);
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component {

		public Vector3 velocity;

		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force) {
			bool overTime = mode == ForceMode.Force || mode == ForceMode.Acceleration;
			velocity = velocity + force * (overTime ? Time.deltaTime : 1f);
		}

		public void AddForceAtPosition (Vector3 force, Vector3 position) {
			AddForce (force);
		}
	}

	public struct RaycastHit {
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public static class Physics {

		/// <summary>
		/// The nearest collider of an active object that the ray enters within maxDistance; the
		/// normal is that of the face it enters by.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit ();
			Vector3 ray = direction.normalized;
			foreach (BoxCollider box in Engine.Live ().SelectMany (obj => obj.components.OfType<BoxCollider> ())) {
				Vector3 from = origin - (box.transform.position + box.center);
				float enter = float.NegativeInfinity;
				float exit = float.PositiveInfinity;
				int face = 0;
				for (int axis = 0; axis < 3; axis++) {
					float half = box.size[axis] * 0.5f;
					if (Math.Abs (ray[axis]) < 1e-9f) {
						exit = Math.Abs (from[axis]) > half ? float.NegativeInfinity : exit;
						continue;
					}
					float near = (-Math.Sign (ray[axis]) * half - from[axis]) / ray[axis];
					float far = (Math.Sign (ray[axis]) * half - from[axis]) / ray[axis];
					if (near > enter) {
						enter = near;
						face = axis;
					}
					exit = Math.Min (exit, far);
				}
				if (enter < 0f || enter > exit || enter > maxDistance || hitInfo.collider && enter >= hitInfo.distance) {
					continue;
				}
				var normal = new float[3];
				normal[face] = -Math.Sign (ray[face]);
				hitInfo = new RaycastHit { point = origin + ray * enter, normal = new Vector3 (normal[0], normal[1], normal[2]), distance = enter, collider = box };
			}
			return hitInfo.collider;
		}
	}
}
