using UnityEngine;

/// <summary>
/// Holds the state that GUIManager switches its panels by. The game opens on the menu.
/// </summary>
public class GameManager : MonoBehaviour
{
	public enum MainStates { MENU, GoatPanel, LEVELS, GAME, PAUSE, GAMEOVER, LEVELCOMPLETE, HOWTOPLAY, QUIT }

	private static GameManager instance;
	public MainStates mainstate;

	public static GameManager Instance {
		get {
			return instance;
		}
	}

	void Awake ()
	{
		instance = this;
	}
}
