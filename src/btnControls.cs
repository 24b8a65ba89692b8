/*
 * Makes a GUITexture act as a touch button. Update shows the pressed texture while a touch is down
 * on it, and when a touch ends inside it, Update records its object name and runs btn_Action and
 * Click. btn_Action decides what the name means from which panel object GameObject.Find can
 * currently see: PauseMenu, LevelComplete, GameOver or MainMenu. It then messages "Game Manager",
 * changes the time scale, loads scenes or flips the Sound and Music settings shared through
 * PlayerPrefs.
 */
using UnityEngine;

public class btnControls : MonoBehaviour {
	
	public Texture2D btn_normal,btn_press;
	public string btn_Name;
	public int tag_num;
	public Camera cam;
	public AudioClip btnSound;
	// Use this for initialization
	void Start () {
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// tag_num 2 and 1 mark the sound and music buttons. Their texture is reset from the stored
		// setting every frame, and a setting of 0 shows the pressed look.
		if (PlayerPrefs.GetInt("Sound") == 1 && tag_num==2) {
			GetComponent<GUITexture>().texture = btn_normal;   
			
		} else if(PlayerPrefs.GetInt("Sound") == 0 && tag_num==2) {
			GetComponent<GUITexture>().texture = btn_press;  
		}
		
		
		if (PlayerPrefs.GetInt ("Music") == 1 && tag_num==1) {
			GetComponent<GUITexture>().texture = btn_normal;  
		} else if (PlayerPrefs.GetInt ("Music") == 0 && tag_num==1) {
			GetComponent<GUITexture>().texture = btn_press;   
		}
		
		if(Input.touchCount > 0){
			foreach(Touch currTouch in Input.touches){
				if(currTouch.phase == TouchPhase.Began || currTouch.phase == TouchPhase.Stationary){
					if(GetComponent<GUITexture>().HitTest(currTouch.position)){
						GetComponent<GUITexture>().texture = btn_press;
						btn_Name = name;
						
					}
				}
				
				if(currTouch.phase == TouchPhase.Ended){
					if(GetComponent<GUITexture>().HitTest(currTouch.position)){
						GetComponent<GUITexture>().texture = btn_normal;
						btn_Name = name;
						btn_Action();
						Click();
					}
				}
			}
		}
	}
	void btn_Action(){
		
		// This check is not chained to the ones below. With the pause menu visible, time is set to
		// 0 first and stays 0 unless one of its three buttons matched.
		if (GameObject.Find ("PauseMenu")) 
		{
			
			Time.timeScale = 0;
			
			if (btn_Name == "btnResume") {
				GameObject.Find ("Game Manager").SendMessage ("UnLoadMenu", 1);
				Time.timeScale = 1;
			} 
			else if (btn_Name == "btnRetry") {
				// Time scale is restored before loading because a scene load does not reset it,
				// and pausing set it to 0.
				GameObject.Find ("Game Manager").SendMessage ("UnLoadMenu", 1);	
				Time.timeScale = 1;
				Application.LoadLevel (Application.loadedLevel);
			} 
			else if (btn_Name == "btnMenu") {
				GameObject.Find ("Game Manager").SendMessage ("UnLoadMenu", 1);
				Time.timeScale = 1;
				Application.LoadLevel (0);
			}
		}
		
		
		if (GameObject.Find ("LevelComplete")) {
			// btnNext adds one to the stored LevelNumber, then reloads the current scene so that
			// it starts with the new value.
			if (btn_Name == "btnNext") {
				if(PlayerPrefs.GetInt("LevelNumber") < PlayerPrefs.GetInt("level_comp")
				   && PlayerPrefs.GetInt("level_comp")-PlayerPrefs.GetInt("LevelNumber") == 1)
					PlayerPrefs.SetInt("LevelNumber", PlayerPrefs.GetInt("LevelNumber")+1);
				else
					PlayerPrefs.SetInt("LevelNumber", PlayerPrefs.GetInt("LevelNumber")+1);
				GameObject.Find("Game Manager").SendMessage("UnLoadMenu",3);
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevel);
			}
			else if(btn_Name == "btnRetry") {
				GameObject.Find("Game Manager").SendMessage("UnLoadMenu",3);
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevel);
			}
			else if (btn_Name == "btnMenu") {
				GameObject.Find("Game Manager").SendMessage("UnLoadMenu",3);
				Time.timeScale =1;
				Application.LoadLevel(0);
				
			}
			
		}
		
		
		else if (GameObject.Find ("GameOver")) {
			if (btn_Name == "btnRetry") {
				
				GameObject.Find("Game Manager").SendMessage("UnLoadMenu",2);
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevel);
			}
			else if (btn_Name == "btnMenu") {
				GameObject.Find("Game Manager").SendMessage("UnLoadMenu",2);
				Time.timeScale = 1;
				Application.LoadLevel(0);
				
			}
			
			
		}

		else if (GameObject.Find ("MainMenu")) {
			// Escape is polled only here, so it quits only when a button release reaches the
			// main-menu branch.
			if(Input.GetKey(KeyCode.Escape))
			{
				Application.Quit();
			}
			if(btn_Name == "btnPlay") {
				GameObject.Find("Game Manager").SendMessage("LoadMenu", 5);
				GameObject.Find("Game Manager").SendMessage("UnLoadMenu",4);
			}
			
			else if (btn_Name == "btnSound") {
				
				if (PlayerPrefs.GetInt ("Sound") == 1) {
					PlayerPrefs.SetInt ("Sound", 0);
				} else if (PlayerPrefs.GetInt ("Sound") == 0) {
					PlayerPrefs.SetInt ("Sound", 1);
				}
			} else if (btn_Name == "btnMusic") {
				
				if (PlayerPrefs.GetInt ("Music") == 1) {
					PlayerPrefs.SetInt ("Music", 0);
					GameObject.Find ("Music").SendMessage ("MusicOff");
					
				} else if (PlayerPrefs.GetInt ("Music") == 0) {
					PlayerPrefs.SetInt ("Music", 1);
					GameObject.Find ("Music").SendMessage ("MusicOn");
				}
			} else if (btn_Name == "btnRate") {
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.zombieshooter");
			} else if (btn_Name == "btnMore") {
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Games");
			}
			
		} else if (btn_Name =="btnPause") {
			// Pausing is refused while any pause or end panel is visible, so the pause menu never
			// opens over another panel.
			if (GameObject.Find("PauseMenu") || GameObject.Find("GameOver") || GameObject.Find("LevelComplete")) {
				return;
			}
			GameObject.Find("Game Manager").SendMessage("LoadMenu", 1);
			Time.timeScale = 0;
		}
		
		else if (btn_Name =="btnBack") {
			GameObject.Find ("Game Manager").SendMessage ("LoadMenu",4);
			GameObject.Find("Game Manager").SendMessage("UnLoadMenu",5);
			
		}
		
		
		
		
		
		
		
	}
	
	/// <summary>
	/// The click sound plays at the assigned camera's position, and only while Sound is 1.
	/// </summary>
	void Click() {
		if(PlayerPrefs.GetInt("Sound")==1)
			AudioSource.PlayClipAtPoint(btnSound,cam.transform.position);
		if(PlayerPrefs.GetInt("Sound")==0)
			return;
		
		
		
	}
	
	
	
}
