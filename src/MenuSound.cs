/*
 * A sound on/off toggle for the menus. Start loads PlayerPrefs "sound" into the static
 * is_Sound_On, which Main_Menu and MapView check before playing clicks. On the first run a marker
 * key is used to seed "sound" to 1. The toggle flips on touch began, or on mouse up outside
 * Android and iOS, and each flip swaps the icon and stores 1 or 0. Hovering only refreshes the
 * icon and plays a click when sound is on.
 */
using UnityEngine;

public class MenuSound : MonoBehaviour {
	
	/// <summary>
	/// Stays false until Start has read the stored setting.
	/// </summary>
	public static bool  is_Sound_On = false;
	public GUITexture menuSound;

	public Texture2D[] Sound_tex_on;

	public Texture2D[] Sound_tex_off;

	public AudioClip click ; 

	public static bool is_touch_on_btn=false;

	void Start(){

		// GetInt returns 0 when the key is missing, which detects a first run. Setting the marker
		// to 1 stops "sound" being forced on again later.
		if(PlayerPrefs.GetInt("is_first time game install s") == 0){
			
			PlayerPrefs.SetInt("is_first time game install s",1);
			PlayerPrefs.SetInt("sound",1);
			is_Sound_On = true;

		}

		if(PlayerPrefs.GetInt("sound") == 1){

			is_Sound_On = true;

		}else{

			is_Sound_On = false;

		}


		if(is_Sound_On){
			Debug.Log("sound on");
			menuSound.texture = Sound_tex_on[0];

		}else{
			Debug.Log("sound on");
			menuSound.texture = Sound_tex_off[0];
		}

		
	}
	
	void Update(){

		if(Input.touchCount > 0){
			
			foreach(Touch activeTouch in Input.touches){

				// The toggle acts on touch began, so a touch held across several frames flips it
				// only once.
				if(activeTouch.phase == TouchPhase.Began && menuSound.HitTest(activeTouch.position)){

					if(is_Sound_On){
						
						is_Sound_On = false;

						if(is_Sound_On){

							Debug.Log("sound on selector");
							menuSound.texture = Sound_tex_on[0];
							
						}else{
							Debug.Log("sound off selector");
							menuSound.texture = Sound_tex_off[0];
						}
						if(is_Sound_On){

							GetComponent<AudioSource>().PlayOneShot(click);

						}
						// The stored value lets the next Start restore this choice.
						PlayerPrefs.SetInt("sound",0);
					}
					else{
						is_Sound_On = true;
						if(is_Sound_On){

							menuSound.texture = Sound_tex_on[0];

						}else{

							menuSound.texture = Sound_tex_off[0];
						}
						PlayerPrefs.SetInt("sound",1);
					}
				}
				
				if(activeTouch.phase == TouchPhase.Ended){
				}
				
				
			}
		
	}
	}
	
	void OnMouseEnter(){

		if(is_Sound_On){

			Debug.Log("sound on selector");
			menuSound.texture = Sound_tex_on[0];
			
		}else{
		Debug.Log("sound off selector");
		menuSound.texture = Sound_tex_off[0];
		}
		if(is_Sound_On){

			GetComponent<AudioSource>().PlayOneShot(click);

		}
	}
	
	void OnMouseExit(){


		if(is_Sound_On){

			Debug.Log("sound on selector");
			menuSound.texture = Sound_tex_on[0];
			
		}else{
			Debug.Log("sound off selector");
			menuSound.texture = Sound_tex_off[0];
		}
	}
	
	/// <summary>
	/// On desktop, turning sound off plays the click once and turning it on plays nothing.
	/// </summary>
	void OnMouseUp(){
		if(!IsMobile()){
			if(is_Sound_On){
				
				is_Sound_On = false;
				menuSound.texture = Sound_tex_off[0];
				GetComponent<AudioSource>().PlayOneShot(click);
				PlayerPrefs.SetInt("sound",0);
			}
			else{
				is_Sound_On = true;
				menuSound.texture = Sound_tex_on[0];
				PlayerPrefs.SetInt("sound",1);
			}
		}
	}

	bool IsMobile(){
		// Returns true only for the Android and iOS players.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			return true;
		}else{
			return false;
		}
		
	}
}
