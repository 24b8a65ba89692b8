/*
 * Drives the main menu. Awake writes first-run defaults into PlayerPrefs, and Start prepares the
 * ad providers, copies the stored Sound and Music settings into the toggles and shows the best
 * kill count. The button handlers swap between the main, level-selection and store panels, and
 * moving forward or back also tries to show one interstitial through a fixed fallback order of
 * providers. The Sound setting stored here decides whether buttonClick plays anything.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMainMenu : MonoBehaviour {
	
	public GameObject MainMenu, LevelSelection, GunStore;
	public Text BestKill;
	public Toggle Sound, Music;
	AudioSource aSource;
	public AudioClip btnClickSound;
	public bool isAd;
	public GoogleMobileAdsDemoScript Admob;
	public string placementID ="video";
	
	void Awake () {
		
		// GetInt returns 0 for a missing key, so these marker keys make the defaults apply only on
		// the first launch and never overwrite a later choice.
		if (PlayerPrefs.GetInt ("Sound Start First") == 0) 
		{
			PlayerPrefs.SetInt ("Sound", 1);
			PlayerPrefs.SetString ("Steering", "Tilt");
			PlayerPrefs.SetInt ("Sound Start First", 1);
		}
		
		if (PlayerPrefs.GetInt ("Music Start First") == 0) 

		{
			PlayerPrefs.SetInt ("Music", 1);
			PlayerPrefs.SetInt ("Music Start First", 1);
		}
		
		
	}
	
	void Start () {
		Admob=GameObject.FindWithTag("Admob").GetComponent<GoogleMobileAdsDemoScript>();
		Admob.RequestInterstitial ();
		Admob.RequestBanner ();
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.HomeScreen);
		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
		isAd = false;
		Time.timeScale = 1f;
		
		aSource = GameObject.Find ("MainMenu Music").GetComponent<AudioSource> ();
		
		// Only the stored values 1 and 0 change a toggle; any other value leaves it as set in the
		// scene.
		if (PlayerPrefs.GetInt ("Sound") == 1) 
		{
			Sound.isOn = true;
		}
		
		else if (PlayerPrefs.GetInt ("Sound") == 0)
			
		{
			Sound.isOn= false;
		}
		if (PlayerPrefs.GetInt ("Music") == 1) 
		{
			Music.isOn = true;
			aSource.Play ();}
		
		else if (PlayerPrefs.GetInt ("Music") == 0)
			
		{
			Music.isOn = false;
			aSource.Stop ();
		}
		BestKill.text = PlayerPrefs.GetInt ("BestKill").ToString ();
	}
	void Update()
	{
		// isAd limits this to one video ad per menu load, shown on the first frame that one is
		// ready.
		if (UnityEngine.Advertisements.Advertisement.IsReady() && !isAd)
		{
			UnityEngine.Advertisements.Advertisement.Show();
			isAd = true;
		}
	}
	public void Play()
	{
		buttonClick ();
		LevelSelection.SetActive (true);
		MainMenu.SetActive (false);
		AdsForFrwd();
	}
	
	public void Rate()
	{
		buttonClick ();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.huntinggame");	
	}
	
	public void More()
	{
		buttonClick ();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");	
	}
	
	public void ArmStore()
	{
		buttonClick ();
		GunStore.SetActive (true);
		MainMenu.SetActive (false);
		AdsForFrwd();
	}
	
	public void SoundToggle ()
	{
			if (Sound.isOn) {
				buttonClick ();
				PlayerPrefs.SetInt ("Sound", 1);
				Debug.Log ("Sound==" + PlayerPrefs.GetInt ("Sound"));
			}
			else {
				PlayerPrefs.SetInt ("Sound", 0);
				Debug.Log ("Sound==" + PlayerPrefs.GetInt ("Sound"));
		}
	}
	
	public void MusicToggle ()
	{
			if (Music.isOn) {
				buttonClick ();
				PlayerPrefs.SetInt ("Music", 1);
				aSource.Play ();	
				Debug.Log ("Music==" + PlayerPrefs.GetInt ("Music"));}
			else {
				PlayerPrefs.SetInt ("Music", 0);
				Debug.Log ("Music==" + PlayerPrefs.GetInt ("Music"));
				aSource.Stop ();
		}
	}
	
	
	public void BackToMenu(string buttonPressedFrom){
		buttonClick();
		// The argument comes from the button's setup; any other string only plays the click sound.
		if (buttonPressedFrom == "LevelSelection") {
			LevelSelection.SetActive (false);
			MainMenu.SetActive (true);
			AdsForBack ();
		}
		else if (buttonPressedFrom == "GunStore") {
			MainMenu.SetActive (true);
			GunStore.SetActive (false);
			AdsForBack();
		}
		
	}
	public void buttonClick(){
		if (PlayerPrefs.GetInt ("Sound") == 1) 
			AudioSource.PlayClipAtPoint(btnClickSound,this.transform.position);
	}

	/// <summary>
	/// At most one interstitial is shown, taken from the first provider that has one ready. A fresh
	/// interstitial is requested afterwards whether or not one was shown.
	/// </summary>
	private void AdsForFrwd()
	{
		if (Admob.isInterstitialLoaded())
		{
			Admob.ShowInterstitial();
		} else if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.HomeScreen))
		{
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);
		} else if (Heyzap.HZInterstitialAd.IsAvailable())
		{
			Heyzap.HZInterstitialAd.Show();
		} else if (UnityEngine.Advertisements.Advertisement.IsReady())
		{
			UnityEngine.Advertisements.Advertisement.Show();
		}
		Admob.RequestInterstitial();
	}
	
	/// <summary>
	/// Same as AdsForFrwd but with a different priority, trying the other providers before the one
	/// requested in Start.
	/// </summary>
	private void AdsForBack()
	{
		if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.HomeScreen))
		{
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);
		} else if (Heyzap.HZInterstitialAd.IsAvailable())
		{
			Heyzap.HZInterstitialAd.Show();
		} else if (Admob.isInterstitialLoaded())
		{
			Admob.ShowInterstitial();
		} else if (UnityEngine.Advertisements.Advertisement.IsReady())
		{
			UnityEngine.Advertisements.Advertisement.Show();
		}
		Admob.RequestInterstitial();
	}
	
}
