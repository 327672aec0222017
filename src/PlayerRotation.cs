using UnityEngine;

/// <summary>
/// This has no behaviour, because Start and Update are empty.
/// </summary>
public class PlayerRotation : MonoBehaviour
{
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
