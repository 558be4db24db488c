// Stand-in for the ad plugin: no ad network here, so each Show writes one log line naming its
// ad unit.
using System;
using UnityEngine;

public class AdMobPlugin
{
	public static event Action InterstitialLoaded;

	readonly string bannerId, interstitialId;

	public AdMobPlugin(string bannerId, string interstitialId)
	{
		this.bannerId = bannerId;
		this.interstitialId = interstitialId;
	}

	public void ShowBanner() { Debug.Log("AdMobPlugin.ShowBanner " + bannerId); }
	public void ShowInterstitial() { Debug.Log("AdMobPlugin.ShowInterstitial " + interstitialId); }
}
