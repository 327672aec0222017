/*
 * Controls the player character, a singleton set in Awake that other scripts reach through
 * Instance. LateUpdate reads the on-screen joystick and the arrow keys, turns the character and
 * sets the integer "goatAnim" on five animators. That value is 0 with the stick idle, 1 while
 * moving or jumping, 2 from Attack and 3 from gameover. LateUpdate also moves the
 * CharacterController under gravity. AJump raises a flag that LateUpdate consumes. gameover
 * records the best score in PlayerPrefs, marks the game state as over and disables the Player on
 * the object tagged "player", then calls GameOver1 two seconds later to show an interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

public class Player : MonoBehaviour
{
	private static Player instance;
	private	 bool left;
	private bool right;
	public CNAbstractController MovementJoystick;
	private bool jump;
	public float speed = 6.0f;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;
	private Vector3 moveDirection = Vector3.zero;
	public CharacterController controller;
	private float jumpCounter = 1;
	public Animator man1;
	public Animator anim;
	public Animator anim2;
	public Animator anim3;
	public Animator anim4;
	public Animator anim5;
	public Animator animc;
	float hor;
	float ver;
    private bool gameOver;

	public static Player Instance {
		get {
			return instance;
		}
	}
	
	void Awake ()
	{
		instance = this;
	}
	
	// Use this for initialization
	void Start ()
	{
		controller = GetComponent<CharacterController> ();
		// Only anim ever gets 9 here and 3 in gameover; the other four animators are driven only
		// with 0, 1 and 2.
		anim.SetInteger ("goatAnim", 9);
	}

    public void gameover()
    {
        gameOver = true;
        anim.SetInteger("goatAnim", 3);

        if (gameOver)
        {
            GUIManager.Instance.joystick.SetActive(false);
            if (PlayerPrefs.HasKey("scorepref"))
            {
                // The best score is kept under "scorepref". With 40 stored, a run of 55 shows and
                // saves 55, while a run of 30 shows 40 and leaves the stored value alone.
                ScoreManager.Instance.score = PlayerPrefs.GetInt("scorepref");

                if (StaticClass.score > ScoreManager.Instance.score)

                {
                    ScoreManager.Instance.Bestscore.text = StaticClass.score.ToString();

                    PlayerPrefs.SetInt("scorepref", StaticClass.score);

                }

                else
                {
					
                    ScoreManager.Instance.Bestscore.text = ScoreManager.Instance.score.ToString();
                }

            }

            else
            {
               
                PlayerPrefs.SetInt("scorepref", StaticClass.score);

                ScoreManager.Instance.Bestscore.text = StaticClass.score.ToString();
            }
			PlayerPrefs.Save();

                    GameManager.Instance.mainstate = GameManager.MainStates.GAMEOVER;
                    GameObject.FindGameObjectWithTag("player").GetComponent<Player>().enabled = false;

			

        }
        gameOver = false;
		Invoke ("GameOver1", 2f);
    }

	public void GameOver1(){
        InterstitialAdShow.Instance.ShowInterstitial();
       
		Debug.Log ("chawal a gya hai");
	}

	private void LateUpdate ()
	{


		// The walk is cleared each frame, so the character only walks on frames where the stick
		// points up while grounded. The vertical speed is kept while airborne, so gravity adds up.
		moveDirection = new Vector3 (0, controller.isGrounded ? 0 : moveDirection.y, 0);
		if (Input.GetKeyDown (KeyCode.Escape)) {
		}

		// Both axes are read once per frame. The ver < 0 branch also turns by hor * 4, so a stick
		// pulled down and to the side turns twice in one frame.
		hor = MovementJoystick.GetAxis ("Horizontal");
		ver = MovementJoystick.GetAxis ("Vertical");



		if (Input.GetKeyDown (KeyCode.LeftArrow)) {
			left = true;

		} 

		if (Input.GetKeyUp (KeyCode.LeftArrow)) {
			left = false;

		}

		if (Input.GetKeyDown (KeyCode.RightArrow)) {
			right = true;
		} 

		if (Input.GetKeyUp (KeyCode.RightArrow)) {
			right = false;
		}
	

		transform.Rotate (new Vector3 (0, -20 * Time.deltaTime, 0));
		transform.Rotate (new Vector3 (0, 20 * Time.deltaTime, 0));

		if (left) {
			transform.Rotate (new Vector3 (0, -20 * Time.deltaTime, 0));
		}

		if (right) {
			transform.Rotate (new Vector3 (0, 20 * Time.deltaTime, 0));
		}

		if (hor != 0.0f) {
			// There is a dead zone of 0.15: a nonzero hor within ±0.15 neither turns the character
			// nor changes the animators. Turning is hor * 4 degrees per frame and is not scaled by
			// time, so hor = 0.5 gives 2 degrees each frame.
			if (hor < -0.15) {
				anim.SetInteger ("goatAnim", 1);
				anim2.SetInteger ("goatAnim", 1);
				anim3.SetInteger ("goatAnim", 1);
				anim4.SetInteger ("goatAnim", 1);
				anim5.SetInteger ("goatAnim", 1);
				transform.Rotate (new Vector3 (0, hor * 4f, 0));

				Debug.Log ("left");
			} else if (hor > .15) {
				Debug.Log ("right");
				transform.Rotate (new Vector3 (0, hor * 4f, 0));
				
				anim.SetInteger ("goatAnim", 1);
				anim2.SetInteger ("goatAnim", 1);
				anim3.SetInteger ("goatAnim", 1);
				anim4.SetInteger ("goatAnim", 1);
				anim5.SetInteger ("goatAnim", 1);

			}

		} else {
			anim.SetInteger ("goatAnim", 0);
			anim2.SetInteger ("goatAnim", 0);
			anim3.SetInteger ("goatAnim", 0);
			anim4.SetInteger ("goatAnim", 0);
			anim5.SetInteger ("goatAnim", 0);
		}

		if (ver != 0.0f) {
			if (ver < 0.0f) {
				Debug.Log ("down");
				transform.Rotate (new Vector3 (0, hor * 4f, 0));
			} else if (ver > 0.0f) {
				Debug.Log ("up");


				// Walking starts only on the ground. The joystick vector is local, is turned into
				// world space, and is scaled by speed further down, so full up at speed 6 gives 6
				// units per second forward.
				if (controller.isGrounded) {
					moveDirection = new Vector3 (MovementJoystick.GetAxis ("Horizontal"), 0, MovementJoystick.GetAxis ("Vertical"));
					
					
					moveDirection = transform.TransformDirection (moveDirection);
					
				}
				anim.SetInteger ("goatAnim", 1);
				anim2.SetInteger ("goatAnim", 1);
				anim3.SetInteger ("goatAnim", 1);
				anim4.SetInteger ("goatAnim", 1);
				anim5.SetInteger ("goatAnim", 1);
				



			}

		}




		// The grounded reset at the top of LateUpdate zeroes the vertical speed and wipes what
		// AJump set, so this flag is what actually starts the jump. The flag is consumed even in
		// the air, so a press while airborne is lost.
		if (jump) {
			jump = false;
			if (controller.isGrounded) {
				moveDirection.y = jumpSpeed;
			}
		}
		// Only the walk is scaled by speed; a jump starts at jumpSpeed.
		moveDirection.x *= speed;
		moveDirection.z *= speed;
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move (moveDirection * Time.deltaTime);




		
	}






	void OnCollisionEnter (Collision col)
	{
		if (this.gameObject.tag == "f1") {
		}
	}

	public void AJump ()
	{


		jump = true;
		anim.SetInteger ("goatAnim", 1);
		anim2.SetInteger ("goatAnim", 1);
		anim3.SetInteger ("goatAnim", 1);
		anim4.SetInteger ("goatAnim", 1);
		anim5.SetInteger ("goatAnim", 1);
		
		if (controller.isGrounded) {
			
			moveDirection.y = jumpSpeed;
		}
		
	}

	public void Attack ()
	{



		Debug.Log ("attack");
		Player.Instance.anim.SetInteger ("goatAnim", 2);
		Player.Instance.anim2.SetInteger ("goatAnim", 2);
		Player.Instance.anim3.SetInteger ("goatAnim", 2);
		Player.Instance.anim4.SetInteger ("goatAnim", 2);
		Player.Instance.anim5.SetInteger ("goatAnim", 2);
	}
	

}
