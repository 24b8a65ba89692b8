/*
 * Each Awake sets PlayerPrefs "Sound" and "Music" to 1. SoundControl reads "Sound".
 */
using UnityEngine;

public class Music : MonoBehaviour {

	// Use this for initialization
	void Awake () {

		PlayerPrefs.SetInt ("Sound", 1);
		PlayerPrefs.SetInt ("Music", 1);
	}
	
	void Start () {
	
	}
	void Update(){

	}
}
