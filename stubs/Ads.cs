// Stand-ins for the ad SDKs that the scripts call (Unity Ads, Chartboost, Heyzap, AppLovin) and for the
// AdMob wrapper GoogleMobileAdsDemoScript, not the SDKs: nothing leaves the machine. A request, cache,
// fetch, preload or start makes that network's ad ready (Unity Ads, once initialised, stays ready); a show
// while ready is recorded in Engine.ads with a console line and uses the ad up; a show of nothing ready
// does nothing.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine {
	internal static class Ads {
		internal static readonly HashSet<string> ready = new HashSet<string>();
		internal static void Load(string ad) { ready.Add(ad); }
		internal static bool Ready(string ad) { return ready.Contains(ad); }
		internal static void Show(string ad, string shown = null, bool stays = false) {
			if (!ready.Contains(ad)) return;
			if (!stays) ready.Remove(ad);
			Engine.ads.Add(shown ?? ad);
			Debug.Log("Ad shown: " + (shown ?? ad));
		}
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static void Initialize(string gameId, bool testMode) { Ads.Load("Unity Ads"); }
		public static bool IsReady(string placementId = null) { return Ads.Ready("Unity Ads"); }
		public static void Show(string placementId = null) { Ads.Show("Unity Ads", placementId == null ? null : "Unity Ads " + placementId, true); }
	}
}

namespace ChartboostSDK {
	public enum CBLocation { Default, HomeScreen }

	public static class Chartboost {
		public static void cacheInterstitial(CBLocation location) { Ads.Load("Chartboost " + location); }
		public static bool hasInterstitial(CBLocation location) { return Ads.Ready("Chartboost " + location); }
		public static void showInterstitial(CBLocation location) { Ads.Show("Chartboost " + location); }
	}
}

namespace Heyzap {
	public static class HeyzapAds {
		public const int FLAG_NO_OPTIONS = 0;
		public static void Start(string publisherId, int options) { Ads.Load("Heyzap interstitial"); }
	}

	public static class HZInterstitialAd {
		public static bool IsAvailable() { return Ads.Ready("Heyzap interstitial"); }
		public static void Show() { Ads.Show("Heyzap interstitial"); }
	}

	public static class HZVideoAd {
		public static void Fetch() { Ads.Load("Heyzap video"); }
		public static bool IsAvailable() { return Ads.Ready("Heyzap video"); }
		public static void Show() { Ads.Show("Heyzap video"); }
	}
}

public static class AppLovin {
	public static void InitializeSdk() { }
	public static void PreloadInterstitial() { Ads.Load("AppLovin interstitial"); }
	public static bool HasPreloadedInterstitial() { return Ads.Ready("AppLovin interstitial"); }
	public static void ShowInterstitial() { Ads.Show("AppLovin interstitial"); }
}

/// <summary>The AdMob wrapper script: a banner shows as soon as it is requested.</summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public void RequestBanner() {
		Ads.Load("AdMob banner");
		Ads.Show("AdMob banner");
	}
	public void RequestInterstitial() { Ads.Load("AdMob interstitial"); }
	public bool isInterstitialLoaded() { return Ads.Ready("AdMob interstitial"); }
	public void ShowInterstitial() { Ads.Show("AdMob interstitial"); }
}
