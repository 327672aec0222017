/*
 * Scores a pickup once: the first collision with the player adds 5 to StaticClass.score. Every
 * player hit plays the attack animation, shows the popup, plays a sound and pushes the object
 * along world +x with a force of 10. Any other collision destroys the object after 20 seconds.
 */
using UnityEngine;
using AssemblyCSharp;

public class PumPScore : MonoBehaviour
{
	public bool trigger;
	// Use this for initialization
	void Start ()
	{
	trigger=true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnCollisionEnter(Collision col)
	{
	
		if (col.gameObject.tag=="player") {
			Player.Instance.anim.SetInteger ("goatAnim", 2);
			Player.Instance.anim2.SetInteger ("goatAnim", 2);
			Player.Instance.anim3.SetInteger ("goatAnim", 2);
			Player.Instance.anim4.SetInteger ("goatAnim", 2);
			Player.Instance.anim5.SetInteger ("goatAnim", 2);
			GUIManager.Instance.PopUp.SetActive(true);
			SoundManager.Instance.Scor();
			Vector3 dir= new Vector3(2, 0, 0);
			dir.Normalize();
			this.gameObject.AddComponent <Rigidbody>();
			this.gameObject.rigidbody.AddForce(dir *10f);
			Debug.Log("Score++");
			if (trigger)
			{


				StaticClass.score += 5;
				trigger=false;

			}
		} else {
			Destroy (gameObject, 20);
		}
	}
}
