// Stand-in for the ad plug-in: it shows no ad; each call prints one line.
using UnityEngine;

public class AdmobAd
{
	static readonly AdmobAd instance = new AdmobAd();
	public static AdmobAd Instance() => instance;
	public void ShowInterstitialAd() => Debug.Log("ad: interstitial shown");
	public void LoadInterstitialAd(bool value) => Debug.Log("ad: interstitial loading");
}
