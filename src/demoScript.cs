/*
 * Sets up several ad networks when the scene loads, and gives each network a public method that
 * shows an ad only when that network reports one is ready. Awake finds an AdMob helper and
 * requests its first interstitial. Start initializes and preloads the other networks, so the show
 * methods depend on it having run first.
 */
using UnityEngine;

public class demoScript : MonoBehaviour {
	public GoogleMobileAdsDemoScript admobInstance;
	// Use this for initialization
	void Awake(){
		// Without a GameObject named Admob, admobInstance stays unset and both AdMob methods below
		// do nothing.
		if(GameObject.Find("Admob")){
			admobInstance = GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>();	
			admobInstance.RequestInterstitial();
		}
	}
	void Start () {
		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial();
		
		// The false argument turns Unity Ads test mode off.
		UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID",0);
		Heyzap.HZVideoAd.Fetch();
		
		ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.HomeScreen);
	}

	public void admobBanner () {
		if(admobInstance){
			admobInstance.RequestBanner();	
		}
	}
	public void admobInterstitial () {
		if(admobInstance && admobInstance.isInterstitialLoaded()){
			admobInstance.ShowInterstitial();
			// Requesting the next interstitial right after showing starts loading one for the
			// following call.
			admobInstance.RequestInterstitial();
		}
	}
	
	public void UnityAds () {
		if(UnityEngine.Advertisements.Advertisement.IsReady()){
			UnityEngine.Advertisements.Advertisement.Show ();
		}
	}
	
	public void ApplovinAds () {
		if(AppLovin.HasPreloadedInterstitial()){
			AppLovin.ShowInterstitial();	
		}
	}
	
	
	public void ChartboostAd () {
		if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.HomeScreen))
		{
		    ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.HomeScreen);
		}
	}
	
	public void HeyzApVideo () {
		if(Heyzap.HZVideoAd.IsAvailable()){
			Heyzap.HZVideoAd.Show();
		}
	}
	public void HeyzApInter () {
		if(Heyzap.HZInterstitialAd.IsAvailable()){
			Heyzap.HZInterstitialAd.Show();
		}
	}
}
