using UnityEngine;

/// <summary>
/// s1 holds the sounds: 0 play, 1 score, 2 selection click.
/// </summary>
public class SoundManager : MonoBehaviour
{
	private static SoundManager instance;
	public AudioSource[] s1;

	public static SoundManager Instance {
		get {
			return instance;
		}
	}

	void Awake ()
	{
		instance = this;
	}

	public void Scor ()
	{
		s1 [1].Play ();
	}
}
