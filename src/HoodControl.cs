using UnityEngine;

/// <summary>
/// The on-screen controls, on "Hood Controller". Manager hides them during hints and dialogs.
/// </summary>
public class HoodControl : MonoBehaviour {
	public GameObject[] hood;

	void DisableHood () {
		foreach(GameObject control in hood){
			control.SetActive(false);
		}
	}

	void EnableHood () {
		foreach(GameObject control in hood){
			control.SetActive(true);
		}
	}
}
