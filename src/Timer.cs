/*
 * Runs one timed hunting level. Start reads the level index from MapView.cur_level, then sets the
 * target count, the time limit, the player's pose and which animals are active. It also pauses
 * play behind a hint panel, and HintWait later clears the shared static is_pause flag so the
 * countdown can run. Play ends when time runs out or the public static is_Timeup flag is set,
 * which leads through WaitGameOver to the game-over panel. It can also end when cur_target reaches
 * totaltarget, which leads through WaitLevelComplete to the level-complete panel, and both paths
 * first set is_pause so only one of them can start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Timer : MonoBehaviour {
	public GameObject Player;
	public GameObject gameover,levelcomplete;
	string text= string.Empty;
	string animaltext= string.Empty;
	string targettext = string.Empty;
	public GameObject hint,hud;
	public static bool is_touch;
	public GUITexture pause,hit;
	public static float gameTime;
	private float totaltime;
	public static float elapsedtime;
	private static float best;
	private static float current;
	public GUIText time,lvlhint,target;
	private GameObject instantiatedObj;
	int count=0,totaltarget = 2;
	public int cur_target;
	public GameObject[] Bear,Boar,Stag,Wolf,RHINO;
	public static bool  is_Timeup,is_pause = false;
	public AudioClip attack;
	public Vector3[] anipos;
	bool levelcomp;
	// Use this for initialization
	void Start () {
		if (GameMusic.is_music_On) {
			GameObject.Find ("Music").SendMessage ("MusicOn");
		} else {
			GameObject.Find ("Music").SendMessage ("MusicOff");
		}
		levelcomp = false;
		Time.timeScale = 1;
		hint.SetActiveRecursively(true);
		is_touch = false;
		pause.enabled = true;
		is_pause = true;
		is_Timeup = false;
		animaltext =  string.Empty;
		hud.SetActive(false);
		// PlayerPrefs returns 0 for a level with no saved best, which gives "0:00". Example: a
		// best of 75 seconds gives minutes 1 and seconds 75 - 60 = 15, formatted as "1:15".
		best = PlayerPrefs.GetFloat ("best_" + MapView.cur_level);
		int minutes = Mathf.FloorToInt(best/ 60F);
		int seconds = Mathf.FloorToInt(best- minutes * 60);
		best = PlayerPrefs.GetFloat ("best_" + MapView.cur_level);
		
		
		text = string.Format("{0:0}:{1:00}", minutes, seconds);
		
		// Each level index picks its own slice of an animal array, so Stag and Bear need at least
		// six entries, Wolf five, RHINO and Boar four, and anipos five. An index above 11 keeps
		// the field defaults of 2 targets and a time limit of 0.
		if (MapView.cur_level == 0) {
			totaltarget = 2;
			totaltime = 60;
			Player.transform.position = anipos [0];
			Player.transform.Rotate(0,260,0);
			for(int i=0;i<2;i++)
		    	RHINO[i].SetActive (true);
		    lvlhint.text = "Kill 2 RHINOCEROS in "+totaltime+" seconds";
	    	
	    	
		} else if (MapView.cur_level == 1) {
			totaltarget = 2;
			totaltime = 60;
			Player.transform.position = anipos [0];
			Player.transform.Rotate(0,95,0);
			for(int i=0;i<2;i++)
				Bear[i].SetActive (true);
		     lvlhint.text = "Kill 2 Bears in "+totaltime+" seconds";
		   	     
		} else if (MapView.cur_level == 2) {
			
			Player.transform.position = anipos [3];
			Player.transform.Rotate(21,215,9);
			totaltarget = 2;
			totaltime = 45;
			for(int i=0;i<2;i++)
			  	Wolf[i].SetActive (true);
			  lvlhint.text = "Kill 2 Wolf in "+totaltime+" seconds";
			
		} else if (MapView.cur_level == 3) {
			totaltarget = 2;
			totaltime = 60;
			Player.transform.position = anipos [0];
			Player.transform.Rotate (0, 260, 0);
			for(int i=0;i<2;i++)
			   Stag[i].SetActive (true);
			 lvlhint.text = "Kill 2 Stags in "+totaltime+" seconds";
			    
		} else if (MapView.cur_level == 4) {
			totaltarget = 3;
			totaltime = 90;
			Player.transform.position = anipos [0];
			Player.transform.Rotate (0, 260, 0);
			for(int i=0;i<3;i++)
		    	Boar[i].SetActive (true);
			lvlhint.text = "Kill 3 Boars in "+totaltime+" seconds";
						
		} else if (MapView.cur_level == 5) {
			totaltarget = 3;
			totaltime = 90;
			Player.transform.position = anipos [0];
			Player.transform.Rotate (0, 260, 0);
			for(int i=1;i<4;i++)
				RHINO[i].SetActive (true);
			lvlhint.text = "Kill 3 RHINOCEROS in "+totaltime+" seconds";	    
			
		} else if (MapView.cur_level == 6) {
			totaltarget = 3;
			totaltime = 90;
			
			Player.transform.position = anipos [1];
			Player.transform.Rotate(355,35,0);
			for(int i=0;i<3;i++)
				Bear[i].SetActive (true);
			lvlhint.text = "Kill 3 Bears in "+totaltime+" seconds";
						
		} else if (MapView.cur_level == 7) {
			totaltarget = 3;
			totaltime = 120;
			Player.transform.position = anipos [1];
			Player.transform.Rotate (0, 160, 0);
			for(int i=2;i<5;i++)
			  	Stag[i].SetActive (true);
			lvlhint.text = "Kill 3 Stags in "+totaltime+" seconds";
		
			
		} else if (MapView.cur_level == 8) {
			totaltarget = 3;
			totaltime = 60;
			Player.transform.position = anipos [4];
			Player.transform.Rotate(17,238,9);
			for(int i=2;i<5;i++)
			  	Wolf[i].SetActive (true);
			lvlhint.text = "Kill 3 Wolf in "+totaltime+" seconds";
			
		} else if (MapView.cur_level == 9) {
			totaltarget = 4;
			totaltime = 90;
			Player.transform.position = anipos [2];
			Player.transform.Rotate(15,300,0);
			for(int i=2;i<6;i++)
				Bear[i].SetActive (true);
			lvlhint.text = "Kill 4 Bears in "+totaltime+" seconds";
			
		} else if (MapView.cur_level == 10) {
			totaltarget = 4;
			totaltime = 150;
			Player.transform.position = anipos [2];
			Player.transform.Rotate(8,90,0);
			for(int i=2;i<6;i++)
				Stag[i].SetActive (true);
			lvlhint.text = "Kill 4 Stags in "+totaltime+" seconds";
			
		} else if (MapView.cur_level == 11) {
			totaltarget = 5;
			totaltime = 150;
			Player.transform.position = anipos [4];
			Player.transform.Rotate(10,250,0);
			for(int i=1;i<6;i++)
		    	Stag[i].SetActive (true);
			lvlhint.text = "Kill 5 Stags in "+totaltime+" seconds";	
		}
		gameTime = totaltime;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// The first frame lands in the else branch, starts HintWait once and sets is_touch. Later
		// frames while is_pause is true return early, which also skips the end checks and the
		// target readout below.
		if (is_touch && is_pause == false) {	
			if (gameTime > 0) {
				// Minutes and seconds come from the value before this frame's subtraction, so the
				// readout lags by one frame; 75.4 seconds shows as 1:15.
				int minutes = Mathf.FloorToInt(gameTime/ 60F);
		    	int seconds = Mathf.FloorToInt(gameTime- minutes * 60);
		    	gameTime -= Time.deltaTime;
				elapsedtime = totaltime - gameTime;
				
				text = string.Format("{00:00}:{01:00}", minutes, seconds);
				time.text = string.Empty + text;
			}
		} else {
			if(is_touch){
			  	return;
			}
			StartCoroutine (HintWait ());
			is_touch = true;
		
		}
		
		// Under one second left counts as time up, the point where the readout reaches 0:00.
		// Setting is_pause right after starting the coroutine stops both this block and
		// FixedUpdate from starting a second ending.
		if (gameTime < 1 || is_Timeup) {
			if (is_pause) {
				return;
			}
			StartCoroutine (WaitGameOver());
			is_pause = true;
			Debug.Log("pause"+is_pause);
			// WaitGameOver has already read is_Timeup by this point, because StartCoroutine runs a
			// coroutine up to its first yield before returning.
			is_Timeup = false;
		}
		target.text = string.Empty +cur_target+"/"+totaltarget;
	}
	void FixedUpdate(){
		// The is_pause return means a kill during the hint, or after time has run out, cannot
		// complete the level; levelcomp keeps this block from running twice.
		if (cur_target == totaltarget && levelcomp == false) {
			if (is_pause) {
				return;
			}
			StartCoroutine (WaitLevelComplete());
			is_pause = true;
			levelcomp =true;
			Debug.Log("pause"+is_pause);
		}
	}
	IEnumerator WaitGameOver()
	{
		if(is_Timeup){
			hit.enabled=true;
			GetComponent<AudioSource>().PlayOneShot(attack);}
	
		yield return new WaitForSeconds (1.0f);
		hit.enabled=false;
		Gameover ();
		
		
	}
	
	/// <summary>
	/// Progress is saved before the two-second wait. Example: finishing level 3 sets cur_level to 4
	/// and stores level_4 = 1 and levels = 4; at level 11 the index stays 11 and level_11 is stored
	/// again.
	/// </summary>
	IEnumerator WaitLevelComplete()
	{
		if (MapView.cur_level < 11)
			MapView.cur_level++;
		PlayerPrefs.SetInt("level_" + MapView.cur_level, 1);
		PlayerPrefs.SetInt("levels", MapView.cur_level);
		
		yield return new WaitForSeconds (2.0f);
		LevelComplete ();
		
	}
	
	/// <summary>
	/// WaitForSeconds uses scaled time, which Start set to 1, so the hint shows for three game
	/// seconds before play and the HUD begin.
	/// </summary>
	IEnumerator HintWait()
	{
		yield return new WaitForSeconds (3.0f);
		is_pause = false;
		hint.SetActiveRecursively(false);
		Debug.Log("is_pause"+is_pause);
		hud.SetActive(true);
	}
	void Gameover()
	{
		pause.enabled = false;
		new GameObject ("InterstitialAds");
		
		gameover.SetActiveRecursively (true);
		
	}
	
	void LevelComplete()
	{
		
		is_pause = true;
		Debug.Log ("MapView");
		pause.enabled = false;
		
		levelcomplete.SetActiveRecursively (true);
		
		// current is the time taken; a 60-second level finished with 18.5 seconds left gives 41.5.
		current = totaltime - gameTime;
		new GameObject ("InterstitialAds");
		
		
	}
	IEnumerator WaitTime()
	{
		yield return new WaitForSeconds(2.0f);
	}
}
