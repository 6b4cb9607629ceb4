// Stand-in for Unity's physics API. No physics engine: bodies, colliders and wheels keep the values that scripts,
// the scene or a test set; contacts come from the host (Engine.Touch); a ray meets colliders taken as spheres.
using System;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass, inertiaTensor;
		public Quaternion inertiaTensorRotation;
		public float drag, mass = 1;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }

		/// <summary>Nothing integrates forces here.</summary>
		public void AddRelativeForce(float x, float y, float z) { }
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class WheelCollider : Collider
	{
		public float rpm, motorTorque, steerAngle, suspensionDistance = 0.3f, radius = 0.5f;
		public Vector3 center;

		/// <summary>With no simulated ground there is no ground hit.</summary>
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			return false;
		}
	}

	public struct WheelHit
	{
		public Vector3 point;
		public float sidewaysSlip;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public struct ContactPoint
	{
		public Collider thisCollider, otherCollider;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public static class Physics
	{
		/// <summary>The radius each collider is taken to have around its object.</summary>
		const float Radius = 1;

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Raycast(origin, direction, out hitInfo, distance, ~(1 << 2));
		}

		/// <summary>The nearest active collider on the masked layers that the ray enters within the distance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction * (1 / direction.magnitude);
			foreach (GameObject g in Engine.objects)
			{
				Collider c = g.collider;
				if (c == null || !g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0)
					continue;
				Vector3 m = origin - g.transform.position;
				float b = Vector3.Dot(m, d), outside = Vector3.Dot(m, m) - Radius * Radius, disc = b * b - outside;
				if (outside <= 0 || disc < 0)
					continue;
				float t = -b - (float)Math.Sqrt(disc);
				if (t >= 0 && t <= distance && (hitInfo.collider == null || t < hitInfo.distance))
					hitInfo = new RaycastHit { collider = c, distance = t, point = origin + d * t };
			}
			return hitInfo.collider != null;
		}
	}
}
