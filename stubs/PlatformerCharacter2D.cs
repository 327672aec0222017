// A plain stand-in for the 2D sample character of Unity's sample assets, with no 2D physics: it
// walks along x, crouches slower, and jumps from the ground (y = 0), falling back under gravity.
using UnityEngine;

namespace UnitySampleAssets._2D
{
	public class PlatformerCharacter2D : MonoBehaviour
	{
		public float maxSpeed = 10f;
		public float crouchSpeed = .5f;
		public float jumpSpeed = 10f;
		public float gravity = 30f;
		public float verticalSpeed;

		public void Move (float move, bool crouch, bool jump)
		{
			Vector3 position = transform.position;
			if (jump && position.y <= 0f)
				verticalSpeed = jumpSpeed;
			position.x += move * (crouch ? crouchSpeed : 1f) * maxSpeed * Time.deltaTime;
			position.y += verticalSpeed * Time.deltaTime;
			verticalSpeed -= gravity * Time.deltaTime;
			if (position.y <= 0f) {
				position.y = 0f;
				verticalSpeed = 0f;
			}
			transform.position = position;
		}
	}
}
