// Stand-in for the ad network's wrapper: ads are not rebuilt, so an interstitial is only printed.
using System;
using UnityEngine;

public class Adss : MonoBehaviour
{
	public void showInterstitial()
	{
		Console.WriteLine ("Interstitial ad shown");
	}
}
