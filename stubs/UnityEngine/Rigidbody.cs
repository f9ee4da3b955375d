// Stand-in for the Unity engine: a body that each fixed step moves by its velocity. No gravity
// and no collisions.
namespace UnityEngine
{
	public enum RigidbodyConstraints
	{
		None = 0
	}

	public enum ForceMode
	{
		Force,
		Acceleration
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public Vector3 centerOfMass;
		public RigidbodyConstraints constraints;

		Vector3? movePosition;
		Quaternion? moveRotation;

		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		public Quaternion rotation
		{
			get { return transform.rotation; }
			set { transform.rotation = value; }
		}

		/// <summary>Applied at the next fixed step, which gives the body the velocity of the move.</summary>
		public void MovePosition(Vector3 position)
		{
			movePosition = position;
		}

		public void MoveRotation(Quaternion rot)
		{
			moveRotation = rot;
		}

		/// <summary>A body of mass 1: force and acceleration change the velocity alike.</summary>
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			velocity += force * Time.fixedDeltaTime;
		}

		/// <summary>As AddForce: no torque is simulated.</summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
		{
			AddForce(force, mode);
		}

		internal void Step(float dt)
		{
			if (movePosition.HasValue)
			{
				velocity = (movePosition.Value - position) / dt;
				position = movePosition.Value;
				movePosition = null;
			}
			else
				position += velocity * dt;
			if (moveRotation.HasValue)
			{
				rotation = moveRotation.Value;
				moveRotation = null;
			}
		}

		internal override void CopyFrom(Component source)
		{
			Rigidbody r = (Rigidbody)source;
			velocity = r.velocity;
			angularVelocity = r.angularVelocity;
			centerOfMass = r.centerOfMass;
			constraints = r.constraints;
		}
	}
}
