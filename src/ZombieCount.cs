/*
 * Counts objects tagged Enemy every frame. It sets the static isMissionComplete to true when none
 * remain, or to false when the Manager on "Game Manager" reports a player health of exactly 0.
 */
using UnityEngine;

public class ZombieCount : MonoBehaviour {
	
	public static bool isMissionComplete = false;
	private int Zombies;
	private Manager gameManager;
	
	
	// Use this for initialization
	void Start () {
		
		Zombies = GameObject.FindGameObjectsWithTag("Enemy").Length;
		gameManager = GameObject.Find("Game Manager").GetComponent<Manager>();
	}
	
	// Update is called once per frame
	void Update () {
		Zombies = GameObject.FindGameObjectsWithTag("Enemy").Length;
		
		if(Zombies == 0) {
			isMissionComplete = true;
			Debug.Log("Mission Completed");
		} else {
			if(gameManager.playerHealth == 0) {
				isMissionComplete = false;
				Debug.Log("Mission Failed");
			}
		}
		
	}
}
