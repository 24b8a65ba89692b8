using UnityEngine;

/// <summary>
/// Music of the IMGUI main menu, on the object "Music" with its AudioSource. MainMenu.vol decides
/// whether the music and the button click are heard.
/// </summary>
public class AMusicManagers : MonoBehaviour {
	public AudioClip buttonSound;
	private static AMusicManagers instance;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Plays the button click while the volume is on.
	/// </summary>
	public static void playButtonSound () {
		if(MainMenu.vol && instance){
			instance.GetComponent<AudioSource>().PlayOneShot(instance.buttonSound);
		}
	}

	// Sent by MainMenu's volume button after it has changed MainMenu.vol.
	void setVolume () {
		GetComponent<AudioSource>().mute = !MainMenu.vol;
	}
}
