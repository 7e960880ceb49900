/*
 * Copies the debris prefab every 7 seconds, starting 6 seconds after StartInvoke, from this
 * spawner's position.
 */
using UnityEngine;

public class Debris_Movements : MonoBehaviour {

    public GameObject debris;
    public float DebrisSpawnRate;

    public void StartInvoke()
    {
        debris.transform.position = this.transform.position;
        InvokeRepeating("Move", 6, 7); 
    }

    public void Move()
    {
        Instantiate(debris);
        DebrisSpawnRate++;
    }
}
