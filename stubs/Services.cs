// Stand-ins for the ad networks and analytics, not rebuilt: each logs what it is asked.
using UnityEngine;

public static class AppLovin {
	public static bool HasPreloadedInterstitial() => false; // nothing is preloaded here
	public static void ShowInterstitial() => Debug.Log("AppLovin: show interstitial");
}
public class AdmobAd {
	public static AdmobAd Instance() => new AdmobAd();
	public void Init(string id) => Debug.Log("AdMob: init " + id);
	public void LoadInterstitialAd() => Debug.Log("AdMob: load interstitial");
}
public class Analytics {
	public static Analytics gua = new Analytics();
	public void sendEventHit(string category, string action, string label, int value) => Debug.Log("Analytics: " + category + " " + action);
}
