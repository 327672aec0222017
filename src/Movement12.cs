/*
 * Drives the object around a loop of four scene objects, from A to B to C to D and back to A. Each
 * frame, the branch for the first flag that is set turns the object toward its point with Slerp.
 * It then moves the object there at speed units per second. Four arrival checks then choose the
 * next flag. A point counts as reached once the object is within 1 unit of it on both x and z,
 * whatever its height. The four flags form one shared state: if several are true, the earliest in
 * A to D order wins.
 */
using UnityEngine;

	
public class Movement12 : MonoBehaviour
{
	public float speed;
	public GameObject pointa;
	public GameObject pointb;
	public GameObject pointc;
	public GameObject pointd;
	public bool pA=true;
	public bool pB;
	public bool pC;
	public bool pD;
	private Vector3 targetPoint;
private Quaternion targetRotation;
private Vector3 targetPoint1;
 private Quaternion targetRotation1;
  private Vector3 targetPoint2;
 private Quaternion targetRotation2;
   private Vector3 targetPoint3;
 private Quaternion targetRotation3;

public float smooth=2f;
	// Use this for initialization
	void Start ()
	{
		// Start makes A the first target even if the inspector cleared pA. Other flags set in the
		// inspector stay set, but they lose to A in the if-else chain.
		pA=true;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
		if (pA) 
		{
targetPoint = pointa.transform.position;
			 targetRotation = Quaternion.LookRotation(targetPoint - transform.position, Vector3.up);
      // A Slerp factor of Time.deltaTime * 2 covers a share of the remaining angle each frame,
      // about 3.3% at 60 fps. The turn therefore eases out instead of running at a fixed rate.
      transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 2.0f);
			transform.position = Vector3.MoveTowards(transform.position, pointa.transform.position, Time.deltaTime * speed);
		} 


		else if (pB) 
		{
			
targetPoint1 = pointb.transform.position;
			 targetRotation1 = Quaternion.LookRotation(targetPoint1 - transform.position, Vector3.up);
      transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation1, Time.deltaTime * 2.0f);
			transform.position = Vector3.MoveTowards(transform.position, pointb.transform.position, Time.deltaTime * speed);
		
		
		} 

		else if (pC) 
		{
			
targetPoint2 = pointc.transform.position;
			 targetRotation2 = Quaternion.LookRotation(targetPoint2 - transform.position, Vector3.up);
      transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation2, Time.deltaTime * 2.0f);
			transform.position = Vector3.MoveTowards(transform.position, pointc.transform.position, Time.deltaTime * speed);
		}
		else if (pD) 
		{
			
targetPoint3 = pointd.transform.position;
			 targetRotation3 = Quaternion.LookRotation(targetPoint3 - transform.position, Vector3.up);
      transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation3, Time.deltaTime * 2.0f);
			transform.position = Vector3.MoveTowards(transform.position, pointd.transform.position, Time.deltaTime * speed);
		}
		
		// The arrival tests run after the move, so a switch takes effect on the next frame. For
		// pointa at (5, 0, 5), any x and z both in 4..6 switch the target to B. The tests run in
		// order A to D and each one overwrites all four flags, so if two points lie within 1 unit
		// of each other, the later test wins.
		if (transform.position.x<=pointa.transform.position.x+1)
		{
			if (transform.position.x>=pointa.transform.position.x-1)
			{
				if (transform.position.z<=pointa.transform.position.z+1)
				{
					if (transform.position.z>=pointa.transform.position.z-1)
					{
						pB=true;
						pA=false;
						pC=false;
						pD=false;
					}
				}
			}
		}
		
		
		if (transform.position.x<=pointb.transform.position.x+1)
		{
			if (transform.position.x>=pointb.transform.position.x-1)
			{
				if (transform.position.z<=pointb.transform.position.z+1)
				{
					if (transform.position.z>=pointb.transform.position.z-1)
					{
						pB=false;
						pA=false;
						pC=true;
						pD=false;
					}
				}
			}
		}
		
		
		if (transform.position.x<=pointc.transform.position.x+1)
		{
			if (transform.position.x>=pointc.transform.position.x-1)
			{
				if (transform.position.z<=pointc.transform.position.z+1)
				{
					if (transform.position.z>=pointc.transform.position.z-1)
					{
						pB=false;
						pA=false;
						pC=false;
						pD=true;
					}
				}
			}
		}
		
		
		
		if (transform.position.x<=pointd.transform.position.x+1)
		{
			if (transform.position.x>=pointd.transform.position.x-1)
			{
				if (transform.position.z<=pointd.transform.position.z+1)
				{
					if (transform.position.z>=pointd.transform.position.z-1)
					{
						pB=false;
						pA=true;
						pC=false;
						pD=false;
					}
				}
			}
		}
	}
}
