/*
 * Drives the game's menus and panels from one scene object. Awake publishes the instance. Start
 * reads goat unlocks from PlayerPrefs and may jump straight into play. Button handlers change
 * GameManager.Instance.mainstate, and Update polls health and the Escape key each frame, then
 * shows the current state's panel and hides the rest. The chosen goat lives in goatstate and in
 * which Goatselection model is active: Onleft and Onright step through the preview, and OnPlay
 * enables the camera follow component that matches it. Unlocks are paid from
 * ScoreManager.Instance.score and saved through UpdateGoatButtons.
 */
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

public class GUIManager : MonoBehaviour 
{
	/// <summary>
	/// Five goat choices. goat1 lines up with Goatselection[0], up to goat5 with Goatselection[4],
	/// and OnPlay enables a different camera follow component for each value.
	/// </summary>
	public enum mainstat { goat1, goat2 , goat3 ,goat4, goat5}
	
	/// <summary>
	/// Assigned in Awake, so Instance is null until this object's Awake has run; a second
	/// GUIManager in the scene would overwrite it.
	/// </summary>
	private static GUIManager instance;
	
	public static GUIManager Instance
	{
		get { return instance;}
	}

	/// <summary>
	/// Panel roots. Update toggles gameHUDObj through quitObj, plus SelectionPannel, from
	/// GameManager.Instance.mainstate, while GoatPanel is only set directly by handlers.
	/// </summary>
	public GameObject GoatPanel;
	public GameObject mainMenuObj;
	public GameObject gameHUDObj;
	public GameObject levelsObj;
	public GameObject pauseObj;
	public GameObject gameOverObj;
	public GameObject levelCompleteObj;
	public GameObject howToPlayObj;
	public GameObject quitObj;
	/// <summary>
	/// Onselectpannel sets the goatAnim parameter on this Animator to 9.
	/// </summary>
	public Animator anim;
	public GameObject PopUp;
	public GameObject popuphealth;
	public GameObject bounaspopup;
	public GameObject energypopup;
	public GameObject wolfpopup;
	public GameObject enemy;
	/// <summary>
	/// Hidden in Start and when health reaches zero in Update; shown only by OnPlay.
	/// </summary>
	public GameObject bacha;
	/// <summary>
	/// On-screen control that OnPlay and OnResume turn on, and the menu, pause, quit and
	/// how-to-play handlers turn off.
	/// </summary>
	public GameObject joystick;
	/// <summary>
	/// One flag per goat: 0 means locked and any other value unlocked. Start forces index 0 to 1
	/// and loads the rest from the keys GoatUnlock1, GoatUnlock2 and so on. GoatUnlockButtons must
	/// be at least as long, because UpdateGoatButtons indexes both arrays with the same i.
	/// </summary>
	public int[] GoatNumUnlock;
	public GameObject[] GoatUnlockButtons;
	public GameObject playerTemp;
	/// <summary>
	/// Shown by Update while health is in its low band and by OnResume; hidden by OnPause.
	/// </summary>
	public GameObject energybabypop;
	public GameObject SelectionPannel;
	/// <summary>
	/// Play buttons for the goat under preview. The arrow handlers show the current goat's pair and
	/// hide the others, with play3u to play5u switched together with Play3 to Play5.
	/// </summary>
	public GameObject Play1;
	public GameObject play1u;
	public GameObject Play2;
	public GameObject play2u;
	public GameObject Play3;
	public GameObject play3u;
	public GameObject Play4;
	public GameObject play4u;
	public GameObject Play5;
	public GameObject play5u;
	public GameObject Blood;
	public GameObject isload;
	/// <summary>
	/// Set true by OnPlay; nothing in this class clears it.
	/// </summary>
	public bool isplay;
	/// <summary>
	/// Five goat models. Handlers that change the selection activate exactly one index and
	/// deactivate the other four, so only one model is visible at a time.
	/// </summary>
	public GameObject[] Goatselection;
	/// <summary>
	/// Current goat. Unless the inspector sets it, it starts as goat1, the enum's first value, and
	/// it is the only value that OnPlay and the arrow handlers branch on.
	/// </summary>
	public mainstat goatstate;

	/// <summary>
	/// Latch so the game over call in Update runs once per scene load. It starts true, is cleared
	/// on the first frame health is at or below zero, and nothing in this class sets it back.
	/// </summary>
	bool gameovrcal = true;

	void Awake () 
	{
		// Set in Awake rather than Start, so the Start methods of other scripts in the scene can
		// already reach GUIManager.Instance.
		instance = this;
	}
	void Start ()
	{
		// Hide the in-game popups so the scene opens without them; OnPlay and OnResume turn some
		// of them back on.
		bacha.SetActive (false);
		PopUp.SetActive (false);
		energypopup.SetActive (false);
		wolfpopup.SetActive (false);
		popuphealth.SetActive (false);
		// Looked up once; the field stays null if no object carries the Player tag when Start
		// runs.
		playerTemp = GameObject.FindGameObjectWithTag("Player");
		
		for(int i = 0; i < GoatNumUnlock.Length; i++)
		{
			// Goat 0 is free. Its flag is forced to 1 and never read from PlayerPrefs, so any
			// value stored under GoatUnlock0 has no effect.
			if(i == 0)
			{
				GoatNumUnlock[0] = 1;
			}
			else
			{
				GoatNumUnlock[i] = PlayerPrefs.GetInt("GoatUnlock" + i, 0);	
			}	
		}
		
		
		// Syncs the unlock buttons to the flags just loaded. It also writes the flags back, which
		// leaves the stored values as they were.
		UpdateGoatButtons();
		
		// OnRestart stores 11 under restart when it reloads the scene. Clearing the key before
		// calling OnPlay means only that one reload starts play directly; OnPlay then picks the
		// camera from goatstate's inspector value.
		if(PlayerPrefs.GetInt("restart", 0) == 11)
		{
			PlayerPrefs.SetInt("restart", 0);
			OnPlay();
		}
	}
	
	public void yes()
	{
		// Application.Quit ends a built player; in the editor it has no effect.
		Application.Quit ();
	}
	public void NO()
	{
		// Declining to quit reloads the village scene rather than only hiding quitObj, so
		// everything held in memory by this scene starts over.
		Application.LoadLevel("village");
	}
	
	public void Menue()
	{
		// Invoke counts scaled time, so load runs two seconds later only while Time.timeScale is
		// above zero. isload is shown during the wait.
		Invoke ("load",2f);
		isload.SetActive (true);
		ShowAds.ShowStartApp ();
	}

	/// <summary>
	/// Resets panels and camera to menu mode, then reloads village. After the reload, Start runs
	/// again on the new scene objects.
	/// </summary>
	public void load()
	{
		isload.SetActive (false);
		// onetime reads 8 only while it has never been written. Update's MENU branch stores 1, so
		// after that first visit this popup is skipped.
		if (PlayerPrefs.GetInt ("onetime", 8) == 8) {
			bounaspopup.SetActive (true);
		}
		GameManager.Instance.mainstate = GameManager.MainStates.MENU; 
		
		joystick.SetActive(false);
		mainMenuObj.SetActive(true);
		GoatPanel.SetActive (false);
		gameOverObj.SetActive(false);
		pauseObj.SetActive(false);

		// Both lookups need an object tagged MainCamera that carries these components. Turning off
		// SmoothFollow and turning on Animation hands the camera back to its menu motion.
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow> ().enabled = false;
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Animation> ().enabled = true;

		Application.LoadLevel("village");
	}

	/// <summary>
	/// Update has no branch for the GoatPanel state, so this method shows GoatPanel and hides the
	/// main menu itself.
	/// </summary>
	public void GoatSelection()
	{
		GameManager.Instance.mainstate = GameManager.MainStates.GoatPanel; 
		
		mainMenuObj.SetActive(false);
		GoatPanel.SetActive (true);
		
	}
	
	/// <summary>
	/// Starts at 1 because goat 0 is handled as always unlocked. A flag of 0 shows that goat's
	/// unlock button and any other value hides it. Every flag is written and saved on each call, so
	/// the purchases in Goat2u to Goat5u persist through this method.
	/// </summary>
	public void UpdateGoatButtons()
	{
		for(int i = 1; i < GoatNumUnlock.Length; i++)
		{
			if(GoatNumUnlock[i] == 0)
			{
				GoatUnlockButtons[i].SetActive(true);
			}
			else
			{
				GoatUnlockButtons[i].SetActive(false);
			}
			PlayerPrefs.SetInt("GoatUnlock" + i, GoatNumUnlock[i]);
		}
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Goat1 through Goat5 each show exactly one model from Goatselection, which must hold five
	/// entries. They hide the goat panel, point goatstate at that goat, so that OnPlay enables its
	/// follow script, and then start play.
	/// </summary>
	public void Goat1()
	{
		Goatselection [0].SetActive (true);
		Goatselection [1].SetActive (false);
		Goatselection [2].SetActive (false);
		Goatselection [3].SetActive (false);
		Goatselection [4].SetActive (false);
		GoatPanel.SetActive (false);

		goatstate = mainstat.goat1;
		OnPlay ();
	}
	
	public void Goat2()
	{
		
		Goatselection[0].SetActive(false);
		
		Goatselection[1].SetActive(true);
		Goatselection[2].SetActive(false);
		
		Goatselection[3].SetActive(false);
		Goatselection [4].SetActive (false);
		GoatPanel.SetActive(false);
		
		goatstate = mainstat.goat2;
		OnPlay();
	}
	
	public void Goat3()
	{
		
		Goatselection[0].SetActive(false);
		
		Goatselection[1].SetActive(false); 
		Goatselection[2].SetActive(true);
		
		Goatselection[3].SetActive(false);
		Goatselection [4].SetActive (false);
		GoatPanel.SetActive(false);
		
		goatstate = mainstat.goat3;
		OnPlay();
	}
	
	public void Goat4()
	{
		
		Goatselection[0].SetActive(false);
		
		Goatselection[1].SetActive(false);
		Goatselection[2].SetActive(false);
		
		Goatselection[3].SetActive(true); 
		Goatselection [4].SetActive (false);
		GoatPanel.SetActive(false);
		
		goatstate = mainstat.goat4;
		OnPlay();
	}
	public void Goat5()
	{
		
		Goatselection[0].SetActive(false);
		
		Goatselection[1].SetActive(false);
		Goatselection[2].SetActive(false);
		
		Goatselection[3].SetActive(false);
		Goatselection [4].SetActive (true);
		GoatPanel.SetActive(false);
		
		goatstate = mainstat.goat5;
		OnPlay();
	}
	
	/// <summary>
	/// Buys goat 2 for 20 points. The test is strictly greater, so a score of exactly 20 is refused
	/// and a score of 21 leaves 1. It previews that model and sets GoatNumUnlock[1], but leaves
	/// goatstate alone and does not start play.
	/// </summary>
	public void Goat2u()
	{
		if(ScoreManager.Instance.score>20)
		{
			Goatselection[0].SetActive(false);

			Goatselection[1].SetActive(true);
			Goatselection[2].SetActive(false);

			Goatselection[3].SetActive(false);
			Goatselection [4].SetActive (false);
			ScoreManager.Instance.score -= 20;
			GoatNumUnlock[1] = 1;
			
			UpdateGoatButtons();
		}
	}
	
	/// <summary>
	/// Same purchase pattern at 4000, with flag index 2: a score of 4500 passes and drops to 500,
	/// while 4000 is refused.
	/// </summary>
	public void Goat3u()
	{
		if(ScoreManager.Instance.score > 4000)
		{
			Goatselection[0].SetActive(false);

			Goatselection[1].SetActive(false);
			Goatselection[2].SetActive(true);

			Goatselection[3].SetActive(false);
			Goatselection [4].SetActive (false);
			ScoreManager.Instance.score -= 4000;
			GoatNumUnlock[2] = 1;
			
			UpdateGoatButtons();
		}
	}
	
	/// <summary>
	/// Same pattern at 6000, unlocking flag index 3 and previewing Goatselection[3].
	/// </summary>
	public void Goat4u()
	{
		if(ScoreManager.Instance.score > 6000)
		{
			Goatselection[0].SetActive(false);

			Goatselection[1].SetActive(false);
			Goatselection[2].SetActive(false);

			Goatselection[3].SetActive(true);
			Goatselection [4].SetActive (false);
			ScoreManager.Instance.score -= 6000;
			GoatNumUnlock[3] = 1;
			
			UpdateGoatButtons();
		}
	}

	/// <summary>
	/// Same pattern at 8000, unlocking flag index 4 and previewing Goatselection[4].
	/// </summary>
	public void Goat5u()
	{
		if(ScoreManager.Instance.score > 8000)
		{
			Goatselection[0].SetActive(false);

			Goatselection[1].SetActive(false);
			Goatselection[2].SetActive(false);

			Goatselection[3].SetActive(false);
			Goatselection [4].SetActive (true);
			ScoreManager.Instance.score -= 8000;
			GoatNumUnlock[4] = 1;
			
			UpdateGoatButtons();
		}
	}






	/// <summary>
	/// Only changes state and hides the joystick; Update shows howToPlayObj on the next frame, when
	/// the HOWTOPLAY branch finds it inactive.
	/// </summary>
	public void OnHowToPlay()
	{
		joystick.SetActive(false);
		GameManager.Instance.mainstate = GameManager.MainStates.HOWTOPLAY; 
	}


	
	/// <summary>
	/// Passes a fixed title and a fixed store page link to SocialNetworks.ShareURL.
	/// </summary>
	public void OnShare()
	{
		SocialNetworks.ShareURL("Angry goat simulator","https://play.google.com/store/apps/details?id=com.milevio.angry.goat.simulator");
	}
	public void OnMoreApps()
	{
		// Opens a fixed store developer page through Application.OpenURL.
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=MileVio");
	}
	
	public void OnQuit()
	{
		// Hides only the joystick. The quit panel itself follows the QUIT state in Update.
		joystick.SetActive(false);
	}
	
	/// <summary>
	/// Reverses OnPause. It shows the enemy and popups again, re-enables the Player component on
	/// the object tagged player, and returns the state to GAME, so Update restores the HUD.
	/// energybabypop is shown whatever the current health is.
	/// </summary>
	public void OnResume()
	{ 
		enemy.SetActive (true);
		PopUp.SetActive (true);
		energypopup.SetActive (true);
		energybabypop.SetActive (true);

		GameObject.FindGameObjectWithTag ("player").GetComponent <Player>().enabled = true;
		
		joystick.SetActive(true);
		GameManager.Instance.mainstate = GameManager.MainStates.GAME; 
	}

	public void Howtoplaybtn()
	{
		// Hides the panel directly and returns to MENU; Update's MENU branch then shows the main
		// menu if it is inactive.
		howToPlayObj.SetActive(false);
		GameManager.Instance.mainstate = GameManager.MainStates.MENU; 
	}
	
	/// <summary>
	/// Pauses by disabling the Player component and setting its goatAnim to 0. Time.timeScale is
	/// not touched here, so time keeps running. The state is set last, and Update swaps in pauseObj
	/// on the next frame.
	/// </summary>
	public void OnPause()
	{
		ShowAds.ShowUnityadd ();
		energypopup.SetActive (false);
		energybabypop.SetActive (false);
		bounaspopup.SetActive (false);
		enemy.SetActive (false);
		PopUp.SetActive (false);
		Player.Instance.anim.SetInteger ("goatAnim", 0);
		GameObject.FindGameObjectWithTag ("player").GetComponent <Player>().enabled = false;
		
		joystick.SetActive(false);
		
		GameManager.Instance.mainstate = GameManager.MainStates.PAUSE; 
	}
	
	/// <summary>
	/// Turns off the camera Animation, reloads village, and stores 11 under restart, so Start in
	/// the new scene skips the menu and calls OnPlay. The SetInt after LoadLevel still runs within
	/// this call.
	/// </summary>
	public void OnRestart()
	{
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Animation> ().enabled = false;
		Application.LoadLevel("village");
		PlayerPrefs.SetInt("restart", 11);
	}
	
	/// <summary>
	/// Enters play. It resets StaticClass.score, shows bacha and the energy popup, hides the
	/// selection panel, plays clip 0 of SoundManager.Instance.s1 and sets GAME. It then stops the
	/// camera Animation, hides the main menu and shows the joystick.
	/// </summary>
	public void OnPlay()
	{
		
		StaticClass.score = 0;
		bacha.SetActive (true);

		isplay = true;
		SelectionPannel.SetActive (false);
		SoundManager.Instance.s1 [0].Play ();
		energypopup.SetActive (true);

		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Animation> ().enabled = false;
		
		
		mainMenuObj.SetActive(false);
		joystick.SetActive(true);
		
		// Restores normal speed in case time was stopped when play begins.
		Time.timeScale = 1;

		// One branch per goat: goat1 enables SmoothFollow, goat2 SmoothFollowa, goat3
		// SmoothFollowb, goat4 SmoothFollowc and goat5 SmoothFollowd. Each branch disables the
		// other four, plus the five preview scripts ending in 1 that Onselectpannel and the arrow
		// handlers enable. The camera must carry all ten components.
		if(goatstate == mainstat.goat1)
		{
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow> ().enabled = true;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd> ().enabled = false;

			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd1> ().enabled = false;
		}
		if(goatstate == mainstat.goat2)
		{
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa> ().enabled = true;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd> ().enabled = false;

			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd1> ().enabled = false;
		}
		if(goatstate == mainstat.goat3)
		{
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb> ().enabled = true;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd> ().enabled = false;

			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd1> ().enabled = false;
		}
		if(goatstate == mainstat.goat4)
		{
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc> ().enabled = true;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd> ().enabled = false;

			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd1> ().enabled = false;
		}
		if(goatstate == mainstat.goat5)
		{
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd> ().enabled = true;

			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd1> ().enabled = false;
		}
	}
	
	/// <summary>
	/// Opens the goat preview. It sets LEVELS, enables SmoothFollow1 whatever goatstate holds, and
	/// fills Bestscore1 from scorepref, which reads 0 if never stored. It also sets goatAnim to 9
	/// and stops the camera Animation. Play2 to Play5 and play3u to play5u are hidden, and Play1 is
	/// left as it was.
	/// </summary>
	public void Onselectpannel()
	{
		SelectionPannel.SetActive (true);
		

		GameManager.Instance.mainstate = GameManager.MainStates.LEVELS;
		SoundManager.Instance.s1 [2].Play ();
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow1> ().enabled = true;
		ScoreManager.Instance.Bestscore1.text = PlayerPrefs.GetInt ("scorepref").ToString();
		
		anim.SetInteger ("goatAnim", 9);
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Animation> ().enabled = false;


		mainMenuObj.SetActive(false);
		joystick.SetActive(false);

		Play2.SetActive (false);
		Play3.SetActive (false);
		play3u.SetActive (false);
		Play4.SetActive (false);
		play4u.SetActive (false);
		Play5.SetActive (false);
		play5u.SetActive (false);
	}
	
	public void StartLevel()
	{
	}

	/// <summary>
	/// Steps the preview one goat forward. Each step plays clip 2, enables the next preview follow
	/// script (SmoothFollow1, then a1, b1, c1, d1), shows that model and its Play buttons, and
	/// stores the next goatstate. Example: from goat3 a press enables SmoothFollowc1, shows
	/// Goatselection[3], sets goat4 and shows Play4 with play4u.
	/// </summary>
	public void Onright()
	{
		if(goatstate==mainstat.goat1)
		{
			SoundManager.Instance.s1 [2].Play ();
			Play1.SetActive (false);
			Play2.SetActive (true);
			Play3.SetActive (false);
			play3u.SetActive (false);
			Play4.SetActive (false);
			play4u.SetActive (false);
			Play5.SetActive (false);
			play5u.SetActive (false);

			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa1> ().enabled = true;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd1> ().enabled = false;

			Goatselection [0].SetActive (false);
			Goatselection [1].SetActive (true);
			Goatselection [2].SetActive (false);
			Goatselection [3].SetActive (false);
			Goatselection [4].SetActive (false);

			goatstate=mainstat.goat2;


		}
		else if(goatstate==mainstat.goat2)
		{
			SoundManager.Instance.s1 [2].Play ();
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb1> ().enabled = true;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd1> ().enabled = false;

			Goatselection [0].SetActive (false);
			Goatselection [1].SetActive (false);
			Goatselection [2].SetActive (true);
			Goatselection [3].SetActive (false);
			Goatselection [4].SetActive (false);
			goatstate=mainstat.goat3;
			Play1.SetActive (false);
			Play2.SetActive (false);
			Play3.SetActive (true);
			play3u.SetActive (true);
			Play4.SetActive (false);
			play4u.SetActive (false);
			Play5.SetActive (false);
			play5u.SetActive (false);

		}
		else if(goatstate==mainstat.goat3)
		{
			SoundManager.Instance.s1 [2].Play ();
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd> ().enabled = false;

			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc1> ().enabled = true;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd1> ().enabled = false;

			Goatselection [0].SetActive (false);
			Goatselection [1].SetActive (false);
			Goatselection [2].SetActive (false);
			Goatselection [3].SetActive (true);
			Goatselection [4].SetActive (false);
			goatstate=mainstat.goat4;

			Play1.SetActive (false);
			Play2.SetActive (false);
			Play3.SetActive (false);
			play3u.SetActive (false);
			Play4.SetActive (true);
			play4u.SetActive (true);
			Play5.SetActive (false);
			play5u.SetActive (false);
		}
		else if(goatstate==mainstat.goat4)
		{
			SoundManager.Instance.s1 [2].Play ();
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb> ().enabled = false;

			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd1> ().enabled = true;

			Goatselection [0].SetActive (false);
			Goatselection [1].SetActive (false);
			Goatselection [2].SetActive (false);
			Goatselection [3].SetActive (false);
			Goatselection [4].SetActive (true);
			goatstate=mainstat.goat5;
			Play1.SetActive (false);
			Play2.SetActive (false);
			Play3.SetActive (false);
			play3u.SetActive (false);
			Play4.SetActive (false);
			play4u.SetActive (false);
			Play5.SetActive (true);
			play5u.SetActive (true);
		}
		else if(goatstate==mainstat.goat5)
		{
			SoundManager.Instance.s1 [2].Play ();
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb> ().enabled = false;

			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd1> ().enabled = true;
			Goatselection [0].SetActive (false);
			Goatselection [1].SetActive (false);
			Goatselection [2].SetActive (false);
			Goatselection [3].SetActive (false);
			Goatselection [4].SetActive (true);

		}
	}
	
	/// <summary>
	/// Steps the preview one goat back, mirroring Onright with the same follow script for each
	/// goat. Example: from goat5 a press enables SmoothFollowc1, shows Goatselection[3], sets goat4
	/// and shows Play4 with play4u.
	/// </summary>
	public void Onleft()
	{
		
		// At the first goat only the sound plays and Play1 is shown with the other Play buttons
		// hidden. The model, camera and goatstate are unchanged, so the list stops here.
		if(goatstate==mainstat.goat1)
		{
			SoundManager.Instance.s1 [2].Play ();
			Play1.SetActive (true);
			Play2.SetActive (false);
			Play3.SetActive (false);
			play3u.SetActive (false);
			Play4.SetActive (false);
			play4u.SetActive (false);
			Play5.SetActive (false);
			play5u.SetActive (false);
		}
		else if(goatstate==mainstat.goat2)
		{
			SoundManager.Instance.s1 [2].Play ();
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd> ().enabled = false;

			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow1> ().enabled = true;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd1> ().enabled = false;

			Goatselection [0].SetActive (true);
			Goatselection [1].SetActive (false);
			Goatselection [2].SetActive (false);
			Goatselection [3].SetActive (false);
			Goatselection [4].SetActive (false);
			goatstate=mainstat.goat1;
			Play1.SetActive (true);
			Play2.SetActive (false);
			Play3.SetActive (false);
			play3u.SetActive (false);
			Play4.SetActive (false);
			play4u.SetActive (false);
			Play5.SetActive (false);
			play5u.SetActive (false);

		}
		else if(goatstate==mainstat.goat3)
		{
			SoundManager.Instance.s1 [2].Play ();
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa1> ().enabled = true;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd1> ().enabled = false;
			Goatselection [0].SetActive (false);

			Goatselection [1].SetActive (true);
			Goatselection [2].SetActive (false);

			Goatselection [3].SetActive (false);
			Goatselection [4].SetActive (false);
			goatstate=mainstat.goat2;

			Play1.SetActive (false);
			Play2.SetActive (true);
			Play3.SetActive (false);
			play3u.SetActive (false);
			Play4.SetActive (false);
			play4u.SetActive (false);
			Play5.SetActive (false);
			play5u.SetActive (false);
		}
		else if(goatstate==mainstat.goat4)
		{
			SoundManager.Instance.s1 [2].Play ();
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb1> ().enabled = true;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd1> ().enabled = false;
			Goatselection [0].SetActive (false);
			Goatselection [1].SetActive (false);
			Goatselection [2].SetActive (true);

			Goatselection [3].SetActive (false);
			Goatselection [4].SetActive (false);
			goatstate=mainstat.goat3;
			Play1.SetActive (false);
			Play2.SetActive (false);
			Play3.SetActive (true);
			play3u.SetActive (true);
			Play4.SetActive (false);
			play4u.SetActive (false);
			Play5.SetActive (false);
			play5u.SetActive (false);
		}
		else if(goatstate==mainstat.goat5)
		{
			SoundManager.Instance.s1 [2].Play ();
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowa1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowb1> ().enabled = false;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowc1> ().enabled = true;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollowd1> ().enabled = false;
			Goatselection [0].SetActive (false);
			Goatselection [1].SetActive (false);
			Goatselection [2].SetActive (false);
			Goatselection [3].SetActive (true);
			Goatselection [4].SetActive (false);
			goatstate=mainstat.goat4;
			Play1.SetActive (false);
			Play2.SetActive (false);
			Play3.SetActive (false);
			play3u.SetActive (false);
			Play4.SetActive (true);
			play4u.SetActive (true);
			Play5.SetActive (false);
			play5u.SetActive (false);
		}
		
	}
	
	void Update ()
	{
		// Runs once per scene. On the first frame currentHealth is at or below 0, it calls
		// Player.Instance.gameover and clears gameovrcal, so later frames with health still at or
		// below 0 skip this block.
		if (ScoreManager.Instance.currentHealth <= 0 && gameovrcal == true) 
		{
			
			Player.Instance.gameover();
			gameovrcal = false;

			bacha.SetActive (false);
			energypopup.SetActive (false);
		}

		// Shows the low-energy popup while health is strictly between 5 and 30. For example, 20
		// shows it, while 30 or 5 do not. Nothing here hides it again when health leaves that
		// band.
		if (ScoreManager.Instance.currentHealth < 30 && ScoreManager.Instance.currentHealth > 5) 
		{
			
			energybabypop.SetActive (true);
		} 

		// The chain of else-ifs applies at most one transition per key press. MENU and QUIT swap,
		// GAME and PAUSE swap through OnPause and OnResume, and LEVELS or HOWTOPLAY return to
		// MENU. Other states, such as GAMEOVER and GoatPanel, ignore Escape.
		if(Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.MENU)
		{
			GameManager.Instance.mainstate = GameManager.MainStates.QUIT;
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.QUIT)
		{
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.PAUSE)
		{
			// OnResume sets GAME again itself, so assigning the state before the call changes
			// nothing; the same holds for PAUSE and OnPause below.
			GameManager.Instance.mainstate = GameManager.MainStates.GAME;
			OnResume();
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.GAME)
		{
			GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
			OnPause();
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.LEVELS)
		{
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.HOWTOPLAY)
		{
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		}
		
		
		// Panel switch. Each branch runs only while its state's panel is inactive, so the work
		// happens on the frame the state changes rather than every frame; it shows that panel and
		// hides the others. Example: OnPause sets PAUSE, the next frame finds pauseObj inactive
		// and swaps it in, and later frames skip the branch.
		if(GameManager.Instance.mainstate == GameManager.MainStates.GAME && !gameHUDObj.activeSelf)
		{
			gameHUDObj.SetActive(true);
			mainMenuObj.SetActive(false);
			SelectionPannel.SetActive(false);
			levelsObj.SetActive(false);
			
			pauseObj.SetActive(false);
			gameOverObj.SetActive(false);
			levelCompleteObj.SetActive(false);
			howToPlayObj.SetActive(false);
			quitObj.SetActive(false);
			
		}
		else if(GameManager.Instance.mainstate == GameManager.MainStates.MENU && !mainMenuObj.activeSelf)
		{
			gameHUDObj.SetActive(false);
			mainMenuObj.SetActive(true);
			levelsObj.SetActive(false);
			SelectionPannel.SetActive(false);
			
			pauseObj.SetActive(false);
			gameOverObj.SetActive(false);
			levelCompleteObj.SetActive(false);
			howToPlayObj.SetActive(false);
			quitObj.SetActive(false);

			// The first menu visit shows the bonus popup and stores 1 under onetime, so this
			// branch and load skip the popup from then on.
			if(PlayerPrefs.GetInt("onetime",8)==8)
			{
				bounaspopup.SetActive (true);
				PlayerPrefs.SetInt("onetime",1);
			}

		}

		else if(GameManager.Instance.mainstate == GameManager.MainStates.LEVELS && !levelsObj.activeSelf)
		{
			gameHUDObj.SetActive(false);
			mainMenuObj.SetActive(false);
			levelsObj.SetActive(true);
			SelectionPannel.SetActive (true);
			
			pauseObj.SetActive(false);
			gameOverObj.SetActive(false);
			levelCompleteObj.SetActive(false);
			howToPlayObj.SetActive(false);
			quitObj.SetActive(false);
			
		}
		else if(GameManager.Instance.mainstate == GameManager.MainStates.PAUSE && !pauseObj.activeSelf)
		{
			gameHUDObj.SetActive(false);
			mainMenuObj.SetActive(false);
			SelectionPannel.SetActive(false);
			levelsObj.SetActive(false);
			
			pauseObj.SetActive(true);
			gameOverObj.SetActive(false);
			levelCompleteObj.SetActive(false);
			howToPlayObj.SetActive(false);
			quitObj.SetActive(false);
			
		}
		else if(GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVER && !gameOverObj.activeSelf)
		{
			gameHUDObj.SetActive(false);
			mainMenuObj.SetActive(false);
			levelsObj.SetActive(false);
			
			pauseObj.SetActive(false);
			SelectionPannel.SetActive(false);
			gameOverObj.SetActive(true);
			levelCompleteObj.SetActive(false);
			howToPlayObj.SetActive(false);
			quitObj.SetActive(false);
			
		}
		
		else if(GameManager.Instance.mainstate == GameManager.MainStates.LEVELCOMPLETE && !levelCompleteObj.activeSelf)
		{
			gameHUDObj.SetActive(false);
			mainMenuObj.SetActive(false);
			levelsObj.SetActive(false);
			SelectionPannel.SetActive(false);
			
			pauseObj.SetActive(false);
			gameOverObj.SetActive(false);
			levelCompleteObj.SetActive(true);
			howToPlayObj.SetActive(false);
			quitObj.SetActive(false);
			
		}
		
		else if(GameManager.Instance.mainstate == GameManager.MainStates.HOWTOPLAY && !howToPlayObj.activeSelf)
		{
			gameHUDObj.SetActive(false);
			mainMenuObj.SetActive(false);
			levelsObj.SetActive(false);
			SelectionPannel.SetActive(false);
			
			pauseObj.SetActive(false);
			gameOverObj.SetActive(false);
			levelCompleteObj.SetActive(false);
			howToPlayObj.SetActive(true);
			quitObj.SetActive(false);
			
		}
		else if(GameManager.Instance.mainstate == GameManager.MainStates.QUIT && !quitObj.activeSelf)
		{
			ShowAds.ShowStartApp();
			gameHUDObj.SetActive(false);
			mainMenuObj.SetActive(false);
			levelsObj.SetActive(false);
			SelectionPannel.SetActive(false);
			
			pauseObj.SetActive(false);
			gameOverObj.SetActive(false);
			levelCompleteObj.SetActive(false);
			howToPlayObj.SetActive(false);
			quitObj.SetActive(true);
			
		}
	}
}
