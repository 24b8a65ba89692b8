/*
 * Three seconds after Start, Invoke runs Spawn, which creates five copies of randomly chosen enemy
 * prefabs at this object's position. Each copy is tagged Enemy, the tag that ZombieCount and
 * ZombieActive search for.
 */
using UnityEngine;

public class spwan : MonoBehaviour {
	
	public GameObject[] enemies;
	
	private float nextSpawnTime;
	
	public Transform[] SpawnPoints;
	private int deadZombies;
	private bool isSpawn;
	private int ZombieCount;
	
	public void Start() {
		isSpawn = true;
		Invoke("Spawn",3);
	}
	
	void Update () {
		
		
	}
	
	void Spawn() {
	
		for(int i=0;i<5;i++ ){
		int randomindx = Random.Range(0,enemies.Length);
		GameObject tempZ = Instantiate(enemies[randomindx] , transform.position, transform.rotation) as GameObject;
		tempZ.tag = "Enemy";
		}
		isSpawn = false;
		
	}
	
	void CalculateDeadZombies(int dead) {
		
		deadZombies += dead;
		Debug.Log("Number of Dead Zombies: "+deadZombies);
	}
	
	void spawnZombies(int zc) {
		
		this.ZombieCount = zc;
	}
		
}
