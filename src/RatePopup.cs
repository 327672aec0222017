/*
 * Shows a rate-this-app popup on a countdown of app starts, stored under "showpopup" in
 * PlayerPrefs. Each start with network access lowers the count. Reaching 0 shows the popup and
 * restarts the count at showPopupRepetative.
 */
using UnityEngine;

public class RatePopup : MonoBehaviour
{
	public GameObject ratePopupOBJ;
	public int showPopupFirstTime;
	public int showPopupRepetative;
	public string iosRateURL = "itms-apps://itunes.apple.com/app/idYOUR_ID";
	public string androidRateURL =
		"market://details?id=YOUR_ID";
	public string amazonRateURL;
	public string otherRateURL;
	public bool isAmazon;
	public int showPopupNum;

	void Awake ()
	{
	}

	// Use this for initialization
	void Start ()
	{
		ratePopupOBJ.SetActive (false);

		showPopupNum = PlayerPrefs.GetInt ("showpopup", showPopupFirstTime);

		if (Application.internetReachability != NetworkReachability.NotReachable) {
			// With showPopupFirstTime 3, the popup shows on the third online start. A negative
			// count is never lowered, so the -1 from RateNow stops the popup for good, and a first
			// value of 0 drops straight to -1.
			if (showPopupNum >= 0) {
				showPopupNum--;
				if (showPopupNum == 0) {
					showPopupNum = showPopupRepetative;
					ratePopupOBJ.SetActive (true);
				}
			}
		}
		SaveCount ();
	}

	/// <summary>Saves the countdown at once, so a start killed without quitting keeps it.</summary>
	void SaveCount ()
	{
		PlayerPrefs.SetInt ("showpopup", showPopupNum);
		PlayerPrefs.Save ();
	}

	public void Rate ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
			Application.OpenURL (iosRateURL);
		else if (isAmazon)
			Application.OpenURL (amazonRateURL);
		else
			Application.OpenURL (androidRateURL);
	}

	public void RateNow ()
	{
		Debug.Log ("RATE");
		Rate ();
		showPopupNum = -1;
		SaveCount ();
		ratePopupOBJ.SetActive (false);
	}

	public void Close ()
	{
		Debug.Log ("Cancel");
		// After Close, the popup returns on the 15th online start.
		showPopupNum = 15;
		SaveCount ();
		ratePopupOBJ.SetActive (false);
	}

	void OnApplicationQuit ()
	{
		PlayerPrefs.SetInt ("showpopup", showPopupNum);
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
