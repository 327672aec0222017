// A plain stand-in for the ad services (StartApp, Unity Ads, interstitials): there are no ads
// here, so each prints the ad it would show.
using System;
using UnityEngine;

public static class ShowAds
{
	public static void ShowStartApp ()
	{
		Console.WriteLine ("ad: StartApp");
	}

	public static void ShowUnityadd ()
	{
		Console.WriteLine ("ad: Unity Ads");
	}
}

public class InterstitialAdShow : MonoBehaviour
{
	private static InterstitialAdShow instance;

	public static InterstitialAdShow Instance {
		get { return instance; }
	}

	void Awake ()
	{
		instance = this;
	}

	public void ShowInterstitial ()
	{
		Console.WriteLine ("ad: interstitial");
	}
}
