using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the points that buy goats, the goat's energy, and the best score texts.
/// </summary>
public class ScoreManager : MonoBehaviour
{
	private static ScoreManager instance;
	public int score;
	public float currentHealth = 100;
	public float healthDrainPerSecond = 1;
	public Text Bestscore;
	public Text Bestscore1;

	public static ScoreManager Instance {
		get {
			return instance;
		}
	}

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		// The points are the best score, as Player.gameover reads them, so they last across the
		// scene reloads.
		score = PlayerPrefs.GetInt ("scorepref", 0);
	}

	void Update ()
	{
		// Energy drains only while playing. GUIManager shows the low-energy popup and calls game
		// over from it.
		if (GameManager.Instance.mainstate == GameManager.MainStates.GAME) {
			currentHealth -= healthDrainPerSecond * Time.deltaTime;
		}
	}
}
