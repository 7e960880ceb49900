using UnityEngine;

/// <summary> 
/// This script is responsible for the spawning of worms when the bird is moving
/// </summary>
public class WormSpawning : MonoBehaviour
{
    public GameObject[] worms;

    private PlayerMovements playerMovements;

    public float speed = 3;

    // Start is called before the first frame update
    void Start()
    {
        playerMovements = FindObjectOfType<PlayerMovements>();
    }

    // Update is called once per frame
    void Update()
    {
        // Each prefab is rolled on its own, so several worms can appear in the same frame.
        foreach (GameObject worm in worms)
        {
            if (IsThisSpawned(worm))
            {
                // The roll happens every frame, but a hit only spawns while the bird is moving.
                if (playerMovements.getBirdIsMoving())
                {
                    Spawn(worm);
                }
            }
        }

    }

    /// <summary> 
    /// Spawn a worm
    /// </summary>
    public void Spawn(GameObject obj)
    {
        var worm = Instantiate(obj);
        // The worm is parented to the spawner first and then placed at the spawner's world
        // position.
        worm.transform.parent = transform;
        worm.transform.position = transform.position;
    }

    /// <summary> 
    /// Decides if it the time for object to spawn and if it does it will pass to the main spawn method 
    /// </summary>
    /// <param name="objectToSpawn"> a reference to the game object which it may spawn </param>
    /// <returns> whether or not a worm objects was spawned</returns>
    public bool IsThisSpawned(GameObject objectToSpawn)
    {
        //Get the timeout
        float timeOut = TimeOut();

        //How many second between waves
        float spawnOut = (1.0f / timeOut);

        // The chance per frame is (1/2)*dt/4 = dt/8, about one spawn per prefab per 8 seconds of
        // movement, or roughly 0.0021 per frame at 60 fps.
        float spawnChance = spawnOut * Time.deltaTime / (4.0f);

        if (Random.value < spawnChance)
        {
            return true;
        }
        return false;
    }

    /// <summary> 
    /// mininmum time out between allowed object spawning
    /// </summary>
    /// <returns> time in seconds</returns>
    public int TimeOut()
    {
        return 2;
    }

}
