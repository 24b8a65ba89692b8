/*
 * Steps through slideImages every two seconds, showing the next slide and hiding the previous one.
 * After index 10 it waits two seconds more and loads "MainMenu". It also initializes Unity Ads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class Slides : MonoBehaviour {
	public GameObject[] slideImages;

	// Use this for initialization
	void Start () {

		StartCoroutine(imageSliding ());
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator imageSliding(){
		// Starts at 1 because slide 0 is expected to be visible when the scene opens.
		int i = 1;
		while (i < slideImages.Length){

			slideImages[i].SetActive(true);
			
			yield return new WaitForSeconds(2);
			slideImages[i-1].SetActive(false);
			if(i == 10){
				yield return new WaitForSeconds(2);
				Application.LoadLevel("MainMenu");
			}

			i++;
		}
	}
}
