using UnityEngine;

public class SoundControl : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// A missing "Sound" key also reads 0 and stops playback.
		if(PlayerPrefs.GetInt("Sound") == 0){
			GetComponent<AudioSource>().Stop();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
