/*
 * Once StartInVoke runs, copies the enemy bird prefab every 5 seconds after a 7 second delay,
 * placed at this spawner's position.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {


    public GameObject enemyBirdToSpawn;
    public float speed =5f;
	
	public void StartInVoke () {
        InvokeRepeating("spawn", 7f, 5f);  
	}

    void spawn()
    {
        enemyBirdToSpawn.transform.position = this.transform.position;
        Instantiate(enemyBirdToSpawn);
    } 
}
