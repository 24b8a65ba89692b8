/*
 * Makes a GUITexture into a level-select button whose object name is its level number. A level is
 * unlocked while its number is below the stored level_comp. On first run Start stores 2, so only
 * level 1 is open; with level_comp at 4, levels 1 to 3 are open. Releasing a touch on an unlocked
 * button, or a mouse click, goes through load, which starts the loading scene and records the
 * choice in LevelNumber.
 */
using UnityEngine;

public class load_levels : MonoBehaviour {
	
	public Texture2D unlocked,locked;
	public int level;
	private string level_name;
	public GameObject text;
	// Use this for initialization
	void Start () {
		
		if (PlayerPrefs.GetInt ("level_comp") != 0) {
		} else {
			PlayerPrefs.SetInt ("level_comp", 2);
		}
		// int.Parse throws if the object's name is not a whole number, so every button must be
		// named after its level.
		level = int.Parse(gameObject.name);
		text.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(level < PlayerPrefs.GetInt("level_comp") ){
			GetComponent<GUITexture>().texture = unlocked;
		} else {
			GetComponent<GUITexture>().texture = locked;
		}
		
		// Including the unlock test here makes touches on locked buttons do nothing at all.
		if(Input.touchCount > 0 && level < PlayerPrefs.GetInt("level_comp") ){
			foreach(Touch crTouch in Input.touches){
				if(crTouch.phase == TouchPhase.Began){
					if(GetComponent<GUITexture>().HitTest(crTouch.position)){
						level_name = name;
					}
				}
				
				
				if(crTouch.phase == TouchPhase.Ended){
					if(GetComponent<GUITexture>().HitTest(crTouch.position)){
						level_name = name;
						load();
						// The text object hidden in Start is shown once a touch has started
						// loading.
						text.SetActive(true);
					}
				}
			}
			
		}
		
	}
	
	
	/// <summary>
	/// A click calls load directly, but load rechecks the lock, so a locked level does not start.
	/// </summary>
	void OnMouseUp() {
		
		
		level_name = name;
		load();
	}
	
	void OnMouseExit() {
		level_name = name;
	}
	
	
	/// <summary>
	/// Each branch repeats the unlock test and stores the chosen level for the loading scene. A
	/// name outside 1 to 10 loads nothing.
	/// </summary>
	void load() {
	
			
			if (level_name == "1" && 1 < PlayerPrefs.GetInt("level_comp")) {
				Application.LoadLevel("LoadingScene5");
				PlayerPrefs.SetInt("LevelNumber", 1);
			Debug.Log("Level Default:");
			
			} else if (level_name == "2" && 2 < PlayerPrefs.GetInt("level_comp")) {
			Application.LoadLevel("LoadingScene5");
			Debug.Log("Level Increased:");
				PlayerPrefs.SetInt("LevelNumber", 2);
				
			} else if (level_name == "3" && 3 < PlayerPrefs.GetInt("level_comp")) {	
				Application.LoadLevel("LoadingScene5");
					PlayerPrefs.SetInt("LevelNumber", 3);
				
			} else if (level_name == "4" && 4 < PlayerPrefs.GetInt("level_comp")) {
				Application.LoadLevel("LoadingScene5");
					PlayerPrefs.SetInt("LevelNumber", 4);
				
			} else if (level_name == "5" && 5 < PlayerPrefs.GetInt("level_comp")) {
				Application.LoadLevel("LoadingScene5");
					PlayerPrefs.SetInt("LevelNumber", 5);
				
			} else if (level_name == "6" && 6 < PlayerPrefs.GetInt("level_comp")) {
				Application.LoadLevel("LoadingScene5");
					PlayerPrefs.SetInt("LevelNumber", 6);
				
			} else if (level_name == "7" && 7 < PlayerPrefs.GetInt("level_comp")) {
				Application.LoadLevel("LoadingScene5");
					PlayerPrefs.SetInt("LevelNumber", 7);
				
			} else if (level_name == "8"&& 8 < PlayerPrefs.GetInt("level_comp")) {
				Application.LoadLevel("LoadingScene5");
					PlayerPrefs.SetInt("LevelNumber", 8);
				
			} else if (level_name == "9" && 9 < PlayerPrefs.GetInt("level_comp")) {
				Application.LoadLevel("LoadingScene5");
					PlayerPrefs.SetInt("LevelNumber", 9);
				
			} else if (level_name == "10" && 10 < PlayerPrefs.GetInt("level_comp")) {
				Application.LoadLevel("LoadingScene5");
					PlayerPrefs.SetInt("LevelNumber", 10);
				
			}
				
		
	}
}
