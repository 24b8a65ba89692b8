/*
 * Runs one gameplay round. SetLevels reads "LevelNumber" from PlayerPrefs to set the kill target,
 * the time limit and an intro coroutine. Update then counts the timer down, mirrors health into
 * the slider, and ends the round once when health reaches zero, time runs out, or kills reach the
 * target. isUp marks the round as ended. isAnimRUn is static and set by the intro coroutine; while
 * it is true the countdown holds. Ending a round shows a dialog screen, disables the "Hood
 * Controller", shows ads and sets timeScale to 0. CalculateDeadZombies and PlayerHealth have no
 * callers in this class.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class Manager : MonoBehaviour {

	private int scorePoints;
	public Text scorePointsText;

	private int deadZombies;
	private int ZombieCounter;
	private int currentLevel;
	private int targetZombies;
	/// <summary>
	/// This is also the slider's maxValue after SetLevels, so the starting value marks a full bar.
	/// </summary>
	public float playerHealth = 100f;
	private float gameTime;

	private bool isUp;
	/// <summary>
	/// Static, so every instance and other classes see the same flag. It is true while the intro
	/// hint is up, and during that time the countdown does not advance.
	/// </summary>
	public static bool isAnimRUn;
	private bool isMissionCompleted;


	public GameObject[]Levels;
	public Text kills;
	public Text hint;
	public GameObject Hint;
	public GameObject Weapon;
	public Text target;
	public Text time;
	public Slider health;

	private float minutes;
	private float seconds;
	private float miliseconds;

	private HoodControl hoodControls;
	public DialogueBoxesInteraction dialogManager;

	public GameObject MovementHint;
	public GameObject TouchHint;

	public GoogleMobileAdsDemoScript Admob;
	public string placementID = "video";
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		// Needs an object tagged "Admob" carrying GoogleMobileAdsDemoScript. FindWithTag returns
		// null otherwise, and this line then throws.
		Admob = GameObject.FindWithTag ("Admob").GetComponent<GoogleMobileAdsDemoScript> ();
		Admob.RequestInterstitial ();
		Admob.RequestBanner ();
		Heyzap.HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", 0);

		Chartboost.cacheInterstitial (CBLocation.HomeScreen);

		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		// Runs before the health assignments so that the level's target and time are set first.
		SetLevels ();
		health.value = playerHealth;
		// Needs an object named "Hood Controller" in the scene.
		hoodControls = GameObject.Find("Hood Controller").GetComponent<HoodControl>();

	
	}
	
	// Update is called once per frame
	void Update () {

		// This check runs in any scene. The timer and target checks below run only in "GamePlay".
		if (playerHealth <= 0 && !isUp) {
			if (isUp)
					return;
			isUp = true;
			dialogManager.LoadDialogScreen (1);
			GameObject.Find ("Hood Controller").SendMessage ("DisableHood");
			Chartboost.showInterstitial (CBLocation.Default);
			
			// With timeScale at 0, Time.deltaTime is 0 and WaitForSeconds coroutines stop
			// advancing, so both the timer and the intro freeze.
			Time.timeScale = 0;
		}

		if (Application.loadedLevelName == "GamePlay") {

				health.value = playerHealth;

				if (!isUp && !isAnimRUn) {
					gameTime -= Time.deltaTime;
					// Example: gameTime 125.4 gives minutes 2 and seconds 5. miliseconds is a
					// separate counter that gains 100 per second and wraps back to 0 once it
					// passes 99. It is not taken from gameTime.
					minutes = Mathf.Floor (gameTime / 60);
					seconds = Mathf.Floor (gameTime - minutes * 60);
					miliseconds += Time.deltaTime * 100;

					if (miliseconds > 99)
							miliseconds = 0;

					// Index 0 with format "00" pads to two digits, so the output looks like
					// "02:05:37".
					time.text = string.Format ("{00:00}:{01:00}:{02:00}", minutes, seconds, miliseconds);
				}
				if (gameTime < 0 && !isUp) {
						if (isUp)
								return;
						isUp = true;
						dialogManager.LoadDialogScreen (1);
					// Ads() is tried first, and the Chartboost Default interstitial is requested
					// after it.
					Ads();
						GameObject.Find ("Hood Controller").SendMessage ("DisableHood");
						Chartboost.showInterstitial (CBLocation.Default);
						time.text = string.Format ("{00:00}:{01:00}:{02:00}", 0, 0, 0);
						Time.timeScale = 0;
				}
			
				if (targetZombies == deadZombies && !isUp && !isMissionCompleted) {
						if (isUp)
								return;
						isUp = true;
						isMissionCompleted = true;

						dialogManager.LoadDialogScreen (2);
					Ads();
						GameObject.Find ("Hood Controller").SendMessage ("DisableHood");
						// Unlocks the next level only when "level_comp" is exactly one above
						// "LevelNumber". Example: number 3 and completed 4 gives 5. Replaying
						// level 2 with completed 4 changes nothing.
						if (PlayerPrefs.GetInt ("LevelNumber") < PlayerPrefs.GetInt ("level_comp")
								&& (PlayerPrefs.GetInt ("level_comp") - (PlayerPrefs.GetInt ("LevelNumber"))
										== 1)) {
								// PlayerPrefs writes are kept across sessions. GetInt returns 0
								// for a missing key.
								PlayerPrefs.SetInt ("level_comp", PlayerPrefs.GetInt ("level_comp") + 1);
					
						}
						// placementID defaults to "video" and can be changed in the inspector.
						if (Advertisement.IsReady (placementID)) Advertisement.Show (placementID);
						Time.timeScale = 0;
				}
		}
		
	}
	
	/// <summary>
	/// deadZombies grows by dead, but the score, "ScorePoints" and "BestKill" grow by a fixed 25,
	/// 25 and 1 on each call. Example: dead = 2 adds 2 kills but only 25 points.
	/// </summary>
	void CalculateDeadZombies(int dead){
		deadZombies += dead;
		kills.text = deadZombies.ToString ();
		target.text = deadZombies + " / " + targetZombies;
		scorePoints += 25;
		scorePointsText.text = scorePoints.ToString ();
		PlayerPrefs.SetInt ("ScorePoints", PlayerPrefs.GetInt ("ScorePoints") + 25);
		PlayerPrefs.SetInt ("BestKill", PlayerPrefs.GetInt ("BestKill") + 1);


	}

	void PlayerHealth(){
		// Each call starts its own coroutine, so repeated calls overlap. Each one removes 0.5
		// health 3 seconds after it starts.
		StartCoroutine (decreaseHealth ());
	}

	/// <summary>
	/// "LevelNumber" 1 to 8 sets the target, time limit, intro delay and Levels[n-1]. Value 9
	/// stores 1 and sets up level one. Other values set nothing.
	/// </summary>
	void SetLevels(){
		if (PlayerPrefs.GetInt ("LevelNumber") == 1) {
			targetZombies = 8;
			gameTime = 90;
			StartCoroutine(waitForAnimation(8f,"LevelOne"));
			Levels[0].SetActive(true);
			
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 2) {
			targetZombies = 12;
			gameTime = 120;
			StartCoroutine(waitForAnimation(4.5f,"LevelTwo"));
			Levels[1].SetActive(true);
			
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 3) {
			targetZombies = 16;
			gameTime = 150;
			StartCoroutine(waitForAnimation(8f,"LevelThree"));
			Levels[2].SetActive(true);

		} else if (PlayerPrefs.GetInt ("LevelNumber") == 4) {
			targetZombies = 20;
			gameTime = 180;
			StartCoroutine(waitForAnimation(7.5f,"LevelFour"));
			Levels[3].SetActive(true);
			
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 5) {
			targetZombies = 24;
			gameTime = 180;
			StartCoroutine(waitForAnimation(15f,"LevelFive"));
			Levels[4].SetActive(true);

		} else if (PlayerPrefs.GetInt ("LevelNumber") == 6) {
			targetZombies = 28;
			gameTime = 210;
			StartCoroutine(waitForAnimation(10f,"LevelSix"));
			Levels[5].SetActive(true);

		} else if (PlayerPrefs.GetInt ("LevelNumber") == 7) {
			targetZombies = 32;
			gameTime = 240;
			StartCoroutine(waitForAnimation(7.5f,"LevelSeven"));
			Levels[6].SetActive(true);

		} else if (PlayerPrefs.GetInt ("LevelNumber") == 8) {
			targetZombies = 40;
			gameTime = 180;
			StartCoroutine(waitForAnimation(9.5f,"LevelEight"));
			Levels[7].SetActive(true);
		
		}else if (PlayerPrefs.GetInt ("LevelNumber") == 9) {
			// Value 9 wraps to 1 and sets up level one through the recursive call. The return
			// stops the shared tail from running a second time.
			PlayerPrefs.SetInt("LevelNumber",1);
			SetLevels();
			return;
		}

		// The bar's maximum is the health value at setup time, 100 unless set otherwise in the
		// inspector.
		health.maxValue = playerHealth;
		target.text = deadZombies + " / " + targetZombies;
		hint.text = "Kill  " + targetZombies + "   " + "Zombies";

	}

	IEnumerator Wait(){
		yield return new WaitForSeconds(5f);
	}

	IEnumerator hintPopup(){
		Hint.SetActive (true);
		GameObject.Find ("Hood Controller").SendMessage ("DisableHood");
		isAnimRUn = false;
		yield return new WaitForSeconds (2.0f);
		hint.text = "Kill  " + targetZombies + "   " + "Zombies";
		yield return new WaitForSeconds (5f);
		Hint.SetActive (false);
		isAnimRUn = true;
		GameObject.Find ("Hood Controller").SendMessage ("EnableHood");

	}

	IEnumerator decreaseHealth(){
		yield return new WaitForSeconds(3f);
		playerHealth -= 0.5f;
		health.value = playerHealth;
		yield return new WaitForSeconds (2f);
	}

	/// <summary>
	/// Disables the hood and shows the target hint for delay seconds, then shows the movement and
	/// touch hints for 3 more seconds. Only then does it clear isAnimRUn, so the countdown starts.
	/// Example: level one waits 8 + 3 = 11 seconds.
	/// </summary>
	IEnumerator waitForAnimation(float delay,string Level){
		isAnimRUn = true;
		GameObject.Find ("Hood Controller").SendMessage ("DisableHood");
		Hint.SetActive (true);
		hint.text = "Kill  " + targetZombies + "   " + "Zombies";
	
		
		yield return new WaitForSeconds (delay);

		Hint.SetActive (false);
		MovementHint.SetActive(true);
		TouchHint.SetActive(true);
		GameObject.Find ("Hood Controller").SendMessage ("EnableHood");

		yield return new WaitForSeconds(3f);
		MovementHint.SetActive(false);
		TouchHint.SetActive(false);
		isAnimRUn = false;


	}
	
	/// <summary>
	/// Tries the networks in a fixed order: Unity Ads default placement, then AdMob, Chartboost
	/// HomeScreen and Heyzap. It shows the first one that is ready, so at most one ad per call.
	/// </summary>
	void Ads()
		{
		if(Advertisement.IsReady())
		{	
			Advertisement.Show();
		}
		else if(Admob.isInterstitialLoaded())
		{
			Admob.ShowInterstitial();
		}
		else if(Chartboost.hasInterstitial (CBLocation.HomeScreen))
		{
		
		Chartboost.showInterstitial (CBLocation.HomeScreen);}
		else if(Heyzap.HZInterstitialAd.IsAvailable())
		{
		
		Heyzap.HZInterstitialAd.Show ();
		}
		
		}
}
