/*
 * Drives a car-like object on a CharacterController and steers it by device tilt. While grounded,
 * Update rebuilds the move vector. The vertical axis changes speed, and acceleration.x both steers
 * sideways and turns the front wheels found by tag; the vector is then taken into world space. In
 * the air the last vector is kept and gravity keeps adding up. Each frame the x position is
 * clamped to -10..10.
 */
using UnityEngine;
using AssemblyCSharp;

public class PlayerMovement : MonoBehaviour
{

	private Vector3 rotaiton;
	private static PlayerMovement instance;
	public int score;
	public float maxSpeed;
	public float minSpeed;
	public float reverseSpeed;
	public float rotationSpeed;
	public float positiveAcc;
	public float brakeAcc;
	public float friction;
	public float fastBrake;
	public bool buttonPress;
	public bool BreakPress;
	public float turnDirection;
	public GameObject Car;
	public float gravity = 10.0f;
	private Vector3 moveDirection = Vector3.zero;
	public float speed = 20;
	private float yPos = -100;

	public static PlayerMovement Instance {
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
	}



	private float time;
	private Vector3 pos;

	private void Update ()
	{

		CharacterController controller = GetComponent<CharacterController>();
			if (controller.isGrounded)
			{
			if (Input.GetAxis("Vertical") >0)
			{
				if (speed < maxSpeed)
					{
						speed += positiveAcc * Time.deltaTime;
					}
				if (speed >= maxSpeed)
						
					{
						speed = maxSpeed;
					}

			} else if (Input.GetAxis("Vertical") < 0 || buttonPress == false)
			{
				// Braking runs on reverse input, or whenever buttonPress is false, and only while
				// speed is above 20, so speed settles near 20 rather than zero. With buttonPress
				// true and no input, speed holds.
				if (speed >20)
				{
					speed -= brakeAcc * Time.deltaTime;
				}
			
					if (speed <= 0)
					{
						speed =speed* 0;
					}
				
			}

						moveDirection = new Vector3(Input.acceleration.x, 0, 1);
				
						rotaiton = new Vector3(0f, Input.acceleration.x * 15, 0f);
if (Input.acceleration.x<-0.1)
{
	GameObject.FindGameObjectWithTag("frontLeft").gameObject.transform.localEulerAngles=new Vector3(0,-30,0);
	GameObject.FindGameObjectWithTag("frontRight").gameObject.transform.localEulerAngles=new Vector3(0,-30,0);
}

// A tilt of exactly ±0.1 matches none of the three tests, so the wheels keep their last angle.
if (Input.acceleration.x>-0.1 && Input.acceleration.x<.1)
{
	GameObject.FindGameObjectWithTag("frontLeft").gameObject.transform.localEulerAngles=new Vector3(0,0,0);
	GameObject.FindGameObjectWithTag("frontRight").gameObject.transform.localEulerAngles=new Vector3(0,0,0);
}


if (Input.acceleration.x>.1)
	{
	GameObject.FindGameObjectWithTag("frontRight").gameObject.transform.localEulerAngles=new Vector3(0,30,0);
	GameObject.FindGameObjectWithTag("frontLeft").gameObject.transform.localEulerAngles=new Vector3(0,30,0);
	}
			moveDirection = transform.TransformDirection(moveDirection);
						// The sideways and forward parts are scaled separately. With the object
						// facing world z, a tilt of 0.5 and rotationSpeed 10 give 5 units per
						// second sideways, while forward motion runs at speed.
						moveDirection = new Vector3(moveDirection.x * rotationSpeed, 0, moveDirection.z * speed);
				
		}

		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);

		if (yPos != -100)

			transform.position = new Vector3 (Mathf.Clamp (transform.position.x, -10, +10), yPos, transform.position.z);
		else
			transform.position = new Vector3 (Mathf.Clamp (transform.position.x, -10, +10), transform.position.y, transform.position.z);

	}
}
