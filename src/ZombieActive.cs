using UnityEngine;

public class ZombieActive : MonoBehaviour {
	
	public GameObject[] ZombieActivation;
	public bool isActivatedAllZombies;
	// Use this for initialization
	void Start () {
		isActivatedAllZombies = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Counts objects still tagged Enemy. At three or fewer, every entry from index 5 on is
		// activated, once.
		int remainingZombies =  GameObject.FindGameObjectsWithTag("Enemy").Length;
		if (remainingZombies <= 3 && !isActivatedAllZombies) {
			for(int i=5;i<ZombieActivation.Length;i++) {
				if(ZombieActivation[i])
					ZombieActivation[i].SetActive(true);
			}
			isActivatedAllZombies = true;
		}
	}
}
