// Stand-in for the Unity engine, which can't be had here: rigid bodies that move under gravity, drag,
// forces and torque. No collision detection: the host delivers contacts and triggers with SendMessage.
namespace UnityEngine {
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1f, drag, gravityScale = 1f;
		float angularVelocity, torque;
		Vector2 force;

		public void AddForce(Vector2 f) { force += f; }
		public void AddTorque(float t) { torque += t; }

		internal void Step(float dt) {
			velocity += new Vector2(force.x / mass, force.y / mass - 9.81f * gravityScale) * dt;
			velocity = velocity * (1f / (1f + drag * dt));
			angularVelocity += torque / mass * dt;
			transform.position += new Vector3(velocity.x * dt, velocity.y * dt, 0f);
			transform.rotation = Quaternion.Euler(0f, 0f, angularVelocity * dt * Mathf.Rad2Deg) * transform.rotation;
			force = new Vector2(0f, 0f);
			torque = 0f;
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class PolygonCollider2D : Collider2D { }

	public class Collision2D {
		public Collider2D collider;
		public ContactPoint2D[] contacts;
	}

	public struct ContactPoint2D {
		public Vector2 normal;
	}
}
