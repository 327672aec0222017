// A plain stand-in for the Unity engine: the built-in components that the scripts use.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Position and rotation in the world; there is no parent here, so local is world.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 localEulerAngles { set { rotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>Turns in local space.</summary>
		public void Rotate (Vector3 eulers)
		{
			rotation = rotation * Quaternion.Euler (eulers);
		}

		public Vector3 TransformDirection (Vector3 direction)
		{
			return rotation * direction;
		}
	}

	/// <summary>Moves its object, never below the ground plane y = 0.</summary>
	public class CharacterController : Component
	{
		/// <summary>Whether the last move ended on the ground.</summary>
		public bool isGrounded;

		public void Move (Vector3 motion)
		{
			Vector3 position = transform.position + motion;
			isGrounded = position.y <= 0f;
			if (isGrounded)
				position.y = 0f;
			transform.position = position;
		}
	}

	/// <summary>Its velocity moves its object once a frame.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;

		/// <summary>A force over one physics step of 1/50 s.</summary>
		public void AddForce (Vector3 force)
		{
			velocity += force / mass * 0.02f;
		}
	}

	public class Collision
	{
		/// <summary>The other object.</summary>
		public GameObject gameObject;
	}

	public class Collider2D : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int> ();

		public void SetInteger (string name, int value) { integers [name] = value; }
		public int GetInteger (string name) { return integers.TryGetValue (name, out int value) ? value : 0; }

		public override string ToString ()
		{
			return "{" + string.Join (", ", integers.Select (p => p.Key + " " + p.Value)) + "}";
		}
	}

	public class Animation : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public int plays;

		public void Play () { plays++; }

		public override string ToString () { return "played " + plays; }
	}
}
