// A plain stand-in for the Google Mobile Ads demo script: no ad service, one line for each interstitial.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// This has no members, unlike the plugin's InterstitialAd.
	/// </summary>
	public class InterstitialAd { }
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void ShowInterstitial()
	{
		System.Console.WriteLine("An interstitial ad is shown.");
	}
}
