/*
 * A menu button whose BtnType decides what happens when it is released. PLAY, HOME and STORE load
 * fixed scenes, and RETRY and NEXT pick a level scene from the static MapView.cur_level. On touch
 * devices, a touch that begins on the GUITexture swaps in replay_tex[1] and plays the click if
 * MenuSound.is_Sound_On. A touch that ends restores replay_tex[0], and it runs OnActionUp only if
 * it ends inside the button. On desktop the mouse enter and exit callbacks give the same
 * highlight. The component needs at least two entries in replay_tex and an AudioSource on the same
 * object.
 */
using UnityEngine;

public class Main_Menu : MonoBehaviour {

	public enum MAINMENUBtn{PLAY,RATE,MORE,RETRY,NEXT,HOME,MAIN,STORE};
	public MAINMENUBtn BtnType;

	public GUITexture replay;

	public GUITexture Loading;

	public Texture2D[] replay_tex;	

	public AudioClip click;

	// Use this for initialization
	void Start () {
		// Time.timeScale is global and keeps its value across scene loads. Manager sets it to 0
		// when a round ends, so it is reset here or this scene would start paused.
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape)){
			// Escape quits from any scene that holds this component.
			Application.Quit();
		}


		if(Input.touchCount > 0){
			
			foreach(Touch activeTouch in Input.touches){
				
				if(activeTouch.phase == TouchPhase.Began && replay.HitTest(activeTouch.position)){
					replay.texture=replay_tex[1];

					if(MenuSound.is_Sound_On){
						GetComponent<AudioSource>().PlayOneShot(click);
					}
				}
				
				
				
				
				// Any ended touch resets the texture, even one that began outside the button.
				if(activeTouch.phase == TouchPhase.Ended){
					replay.texture=replay_tex[0];
					
					if(replay.HitTest(activeTouch.position)){
						OnActionUp();
					}
					
				}
				
				
				
			}
		}

	}

	/// <summary>
	/// Unity sends this when the pointer enters the object's GUITexture or collider. It is ignored
	/// on Android and iOS, where Update handles touches instead.
	/// </summary>
	void OnMouseEnter(){
		if(!IsMobile()){
			if(MenuSound.is_Sound_On){
				GetComponent<AudioSource>().PlayOneShot(click,1);
			}
			
			replay.texture=replay_tex[1];
		}
		
	}
	
	void OnMouseExit(){
		if(!IsMobile()){
			replay.texture=replay_tex[0];
			
		}
		
	}
	
	
	
	void OnActionUp(){
		
		// RATE and MORE have no case, so releasing those buttons does nothing.
		switch (BtnType) {

		
			
			
		case MAINMENUBtn.PLAY : 
			Application.LoadLevel("MapView"); 
			break;
			
		// Maps cur_level 0 to 11 onto one of two scenes. Example: cur_level 1 loads "lvelno_1" and
		// cur_level 0 loads "lvelno_2". Any other value loads nothing. The mapping matches
		// MapView.LoadNextLevel.
		case MAINMENUBtn.RETRY : 

				if(MapView.cur_level == 0){
					Application.LoadLevel("lvelno_2"); 
				}else if(MapView.cur_level == 1){
					Application.LoadLevel("lvelno_1"); 
				}else if(MapView.cur_level == 2){
					Application.LoadLevel("lvelno_1"); 
				}else if(MapView.cur_level == 3){
					Application.LoadLevel("lvelno_2"); 
				}else if(MapView.cur_level == 4){
					Application.LoadLevel("lvelno_2"); 
				}else if(MapView.cur_level == 5){
					Application.LoadLevel("lvelno_2"); 
				}else if(MapView.cur_level == 6){
					Application.LoadLevel("lvelno_1"); 
				}else if(MapView.cur_level == 7){
					Application.LoadLevel("lvelno_2"); 
				}else if(MapView.cur_level == 8){
					Application.LoadLevel("lvelno_1"); 
				}else if(MapView.cur_level == 9){
					Application.LoadLevel("lvelno_1"); 
				}else if(MapView.cur_level == 10){
					Application.LoadLevel("lvelno_2"); 
				}else if(MapView.cur_level == 11){
					Application.LoadLevel("lvelno_2"); 
				}

			break;
			
		// MAIN has no action.
		case MAINMENUBtn.MAIN : 
			
			break;

		case MAINMENUBtn.HOME : 
			Application.LoadLevel("MainMenu");
			
			break;


		// NEXT uses the same cur_level mapping as RETRY and does not change cur_level.
		case MAINMENUBtn.NEXT : 
			if(MapView.cur_level == 0){
				Application.LoadLevel("lvelno_2"); 
			}else if(MapView.cur_level == 1){
				Application.LoadLevel("lvelno_1"); 
			}else if(MapView.cur_level == 2){
				Application.LoadLevel("lvelno_1"); 
			}else if(MapView.cur_level == 3){
				Application.LoadLevel("lvelno_2"); 
			}else if(MapView.cur_level == 4){
				Application.LoadLevel("lvelno_2"); 
			}else if(MapView.cur_level == 5){
				Application.LoadLevel("lvelno_2"); 
			}else if(MapView.cur_level == 6){
				Application.LoadLevel("lvelno_1"); 
			}else if(MapView.cur_level == 7){
				Application.LoadLevel("lvelno_2"); 
			}else if(MapView.cur_level == 8){
				Application.LoadLevel("lvelno_1"); 
			}else if(MapView.cur_level == 9){
				Application.LoadLevel("lvelno_1"); 
			}else if(MapView.cur_level == 10){
				Application.LoadLevel("lvelno_2"); 
			}else if(MapView.cur_level == 11){
				Application.LoadLevel("lvelno_2"); 
			}
			
			break;


		case MAINMENUBtn.STORE : 
			Application.LoadLevel("Gallary");
			
			break;

		}
		
		
		
	}


	/// <summary>
	/// Returns true only for the Android and iOS players, so the editor and desktop builds use the
	/// mouse callbacks.
	/// </summary>
	bool IsMobile(){
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			return true;
		}else{
			return false;
		}
		
	}
}
