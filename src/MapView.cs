/*
 * A level-select button. BtnType maps each button to the static cur_level, 0 to 11, which
 * Main_Menu later reads for retry and next. A touch released inside the GUITexture runs
 * OnActionUp. That loads the level only when the PlayerPrefs key "level_<n>" holds 1, by sending
 * LoadNextLevel to this object. Start sets menu music on or off from GameMusic.is_music_On and
 * writes level_0 = 1 so the first level can be played from the first run.
 */
using UnityEngine;

public class MapView : MonoBehaviour {
	
	public enum LEVELBtn{ONE,TWO,THREE,FOUR,FIVE,SIX,SEVEN,EGIHT,NINE,TEN,ELVEN,TWELVE};
	public LEVELBtn BtnType;
	
	public GUITexture level;
	
	public Texture2D[] level_tex;	
	
	public AudioClip click;
	
	public GameObject Loading;
	
	public GUITexture[] btnlock;
	
	private int levels;
	
	/// <summary>
	/// Static, so it keeps its value across scene loads for Main_Menu to read.
	/// </summary>
	public static int cur_level;

	// Use this for initialization
	void Start () {
		if(GameMusic.is_music_On){
			
			// Needs a GameObject named "MenuMusic" that handles MusicOn and MusicOff.
			GameObject.Find("MenuMusic").SendMessage("MusicOn");
			
		}
		else{
			
			GameObject.Find("MenuMusic").SendMessage("MusicOff");
		}	
		
		// This is written on every Start, not only on first run.
		PlayerPrefs.SetInt ("level_" + 0, 1);
		
		levels = PlayerPrefs.GetInt ("levels");
		for (int i=0; i<=levels; i++) {
			}
			
			}
	
	void Awake () {
		
		if (PlayerPrefs.GetInt ("level_" + 0) == 1) {
			}
			
		}

		// Update is called once per frame
		void Update () {
		
		foreach(Touch activeTouch in Input.touches){
			
			// A touch that begins on the button only plays the click. Selection waits for the
			// touch to end.
			if(activeTouch.phase == TouchPhase.Began && level.HitTest(activeTouch.position)){
				if(MenuSound.is_Sound_On){
					
					GetComponent<AudioSource>().PlayOneShot(click);
					
				}
				
			}
			
			
			if(activeTouch.phase == TouchPhase.Ended){
				
				// The level is picked only when the release point is inside the button.
				if(level.HitTest(activeTouch.position)){
					OnActionUp();
					
				}
				
				
			}
		}
		
		
		
		
	}


	void OnMouseEnter(){
		if(!IsMobile()){
			if(MenuSound.is_Sound_On){
				GetComponent<AudioSource>().PlayOneShot(click,1);
			}
			
		}
		
	}
	
	void OnMouseExit(){
		if(!IsMobile()){
			
			
		}
		
	}
	
	/// <summary>
	/// Every case sets cur_level before the unlock check. A press on a locked level still changes
	/// cur_level, but nothing is loaded.
	/// </summary>
	void OnActionUp(){
		
		switch (BtnType) {

		case LEVELBtn.ONE:
			cur_level=0;
			if(PlayerPrefs.GetInt("level_"+cur_level) == 1){
				// SendMessage calls LoadNextLevel on every component of this GameObject that
				// defines it, including this one.
				SendMessage("LoadNextLevel");
			}
			
			break;
			
		case LEVELBtn.TWO:
			cur_level=1;
			if(PlayerPrefs.GetInt("level_"+cur_level) == 1){
				
				SendMessage("LoadNextLevel");
			}
			
			break;
		case LEVELBtn.THREE:
			cur_level=2;
			if(PlayerPrefs.GetInt("level_"+cur_level) == 1){
				
				SendMessage("LoadNextLevel");
			}
			
			break;
			
		case LEVELBtn.FOUR:
			cur_level=3;
			if(PlayerPrefs.GetInt("level_"+cur_level) == 1){
				SendMessage("LoadNextLevel");
			}
			
			break;
			
		case LEVELBtn.FIVE:
			cur_level=4;
			if(PlayerPrefs.GetInt("level_"+cur_level) == 1){
				SendMessage("LoadNextLevel");
			}
			
			break;
		case LEVELBtn.SIX:
			cur_level=5;
			if(PlayerPrefs.GetInt("level_"+cur_level) == 1){
				SendMessage("LoadNextLevel");
			}
			
			break;
		
		case LEVELBtn.SEVEN:
			cur_level=6;
			if(PlayerPrefs.GetInt("level_"+cur_level) == 1){
				SendMessage("LoadNextLevel");
			}
			
			break;
		case LEVELBtn.EGIHT:
			cur_level=7;
			if(PlayerPrefs.GetInt("level_"+cur_level) == 1){
				SendMessage("LoadNextLevel");
			}
			
			break;
		case LEVELBtn.NINE:
			cur_level=8;
			if(PlayerPrefs.GetInt("level_"+cur_level) == 1){
				SendMessage("LoadNextLevel");
			}
			
			break;
		case LEVELBtn.TEN:
			cur_level=9;
			if(PlayerPrefs.GetInt("level_"+cur_level) == 1){
				SendMessage("LoadNextLevel");
			}
			
			break;
		case LEVELBtn.ELVEN:
			cur_level=10;
			if(PlayerPrefs.GetInt("level_"+cur_level) == 1){
				SendMessage("LoadNextLevel");
			}
			
			break;
		case LEVELBtn.TWELVE:
			cur_level=11;
			if(PlayerPrefs.GetInt("level_"+cur_level) == 1){
				SendMessage("LoadNextLevel");
			}
			
			break;
			
		}
		
		
		
	}
	
	/// <summary>
	/// Shows Loading and loads the scene that Main_Menu's RETRY loads for cur_level.
	/// </summary>
	void LoadNextLevel(){
		Loading.SetActive(true);
		// Example: cur_level 6 loads "lvelno_1" and cur_level 7 loads "lvelno_2". Only 1, 2, 6, 8
		// and 9 go to the first scene.
		if(cur_level == 1 || cur_level == 2 || cur_level == 6 || cur_level == 8 || cur_level == 9){
			Application.LoadLevel("lvelno_1");
		}else{
			Application.LoadLevel("lvelno_2");
		}
	}

	bool IsMobile(){
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			return true;
		}else{
			return false;
		}
		
	}
}
