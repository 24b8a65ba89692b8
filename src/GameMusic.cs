using UnityEngine;

/// <summary>
/// Background music on the objects "Music" and "MenuMusic". MusicOn and MusicOff are sent by
/// MapView, Timer and btnControls. The static flag survives scene loads.
/// </summary>
public class GameMusic : MonoBehaviour {
	public static bool is_music_On = true;

	void MusicOn () {
		is_music_On = true;
		GetComponent<AudioSource>().Play();
	}

	void MusicOff () {
		is_music_On = false;
		GetComponent<AudioSource>().Stop();
	}
}
