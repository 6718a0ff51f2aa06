// Stand-in for the Unity engine's physics: box colliders, wheel colliders, rays and rigidbodies.
// Nothing is simulated: bodies move only when a script or the host moves them.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;

		/// <summary>The world-aligned box that holds the collider as turned.</summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		/// <summary>The Rigidbody on this object or nearest above it.</summary>
		internal Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Quaternion r = transform.rotation;
				Vector3 half = Vector3.Scale(transform.lossyScale, size) / 2, extents = Vector3.zero;
				foreach (Vector3 axis in new[] { r * new Vector3(half.x, 0, 0), r * new Vector3(0, half.y, 0), r * new Vector3(0, 0, half.z) })
					extents += new Vector3(System.Math.Abs(axis.x), System.Math.Abs(axis.y), System.Math.Abs(axis.z));
				return new Bounds(transform.TransformPoint(center), extents * 2);
			}
		}
	}

	public struct WheelHit
	{
		public Vector3 point;
	}

	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float suspensionDistance = 0.1f;
		/// <summary>Set by the host: it stands for what the physics would compute.</summary>
		public float rpm;
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;

		/// <summary>Ground is the nearest solid box straight down the wheel within radius + suspensionDistance.</summary>
		public bool GetGroundHit(out WheelHit hit)
		{
			RaycastHit ray;
			bool grounded = Physics.Raycast(transform.position, -transform.up, out ray, radius + suspensionDistance);
			hit = new WheelHit { point = ray.point };
			return grounded;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
		/// <summary>The forces of this frame with the points they were applied at; bodies are not moved by them.</summary>
		public readonly List<(Vector3 force, Vector3 position)> forces = new List<(Vector3, Vector3)>();

		public void AddForceAtPosition(Vector3 force, Vector3 position) { forces.Add((force, position)); }
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest solid box the ray enters within maxDistance. A box that holds the origin is not hit,
		/// and rays pass through triggers.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float nearest = maxDistance, distance;
			foreach (BoxCollider box in PlayerLoop.Active<BoxCollider>())
			{
				if (box.isTrigger || !box.bounds.Enter(origin, d, out distance) || distance > nearest) continue;
				nearest = distance;
				hitInfo.collider = box;
				hitInfo.point = origin + d * distance;
			}
			return !(hitInfo.collider is null);
		}
	}
}
