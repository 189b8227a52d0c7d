// Stands in for the Unity engine: plain physics with axis-aligned box colliders and falling bodies.
using System;

namespace UnityEngine {

	public class Collider : Component {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		// The box in world space, turned to the axes.
		internal void Bounds(out Vector3 min, out Vector3 max) {
			Vector3 c = transform.TransformPoint(center), half = Vector3.Scale(size, transform.lossyScale) / 2;
			min = c - half;
			max = c + half;
		}

		internal bool Overlaps(BoxCollider other) {
			Bounds(out Vector3 min, out Vector3 max);
			other.Bounds(out Vector3 otherMin, out Vector3 otherMax);
			for (int i = 0; i < 3; i++) if (max[i] < otherMin[i] || otherMax[i] < min[i]) return false;
			return true;
		}
	}

	public class Rigidbody : Component {
		public float mass = 1;
		public float drag;
		public bool isKinematic;
		public Vector3 velocity, angularVelocity;

		public void AddForce(Vector3 force) { velocity = velocity + force / mass * Time.fixedDeltaTime; }
		/// <summary>
		/// Torque is divided by mass here, not by an inertia tensor as in Unity, and Move never
		/// turns the body.
		/// </summary>
		public void AddTorque(float x, float y, float z) { angularVelocity = angularVelocity + new Vector3(x, y, z) / mass * Time.fixedDeltaTime; }

		internal void Move(float dt) {
			if (isKinematic) return;
			velocity = (velocity + Vector3.down * 9.81f * dt) * Mathf.Clamp(1 - drag * dt, 0, 1);
			transform.position = transform.position + velocity * dt;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		// The nearest non-trigger box that the ray enters from outside within maxDistance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			direction = direction.normalized;
			foreach (BoxCollider box in Host.Colliders()) {
				if (box.isTrigger) continue;
				box.Bounds(out Vector3 min, out Vector3 max);
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					if (direction[i] == 0) {
						if (origin[i] < min[i] || origin[i] > max[i]) exit = -1;
						continue;
					}
					float a = (min[i] - origin[i]) / direction[i], b = (max[i] - origin[i]) / direction[i];
					enter = Math.Max(enter, Math.Min(a, b));
					exit = Math.Min(exit, Math.Max(a, b));
				}
				if (enter >= 0 && enter <= exit && enter <= maxDistance && (hitInfo.collider is null || enter < hitInfo.distance))
					hitInfo = new RaycastHit { collider = box, distance = enter, point = origin + direction * enter };
			}
			return !(hitInfo.collider is null);
		}
	}
}
