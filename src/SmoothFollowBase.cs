using UnityEngine;

/// <summary>
/// The code of the ten camera follow scripts. GUIManager turns exactly one of them on by its type,
/// so each is its own class naming this one: the gameplay ones follow the goat, the selection
/// ones (names ending in 1) each show one goat model.
/// </summary>
public abstract class SmoothFollowBase : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float damping = 2.0f;

	void LateUpdate ()
	{
		if (target == null) {
			return;
		}
		// Moves smoothly towards a point distance behind and height above the target, and looks
		// at it.
		Vector3 wantedPosition = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp (transform.position, wantedPosition, damping * Time.deltaTime);
		transform.rotation = Quaternion.LookRotation (target.position - transform.position, Vector3.up);
	}
}
