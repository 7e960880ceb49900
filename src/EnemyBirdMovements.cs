/*
 * Moves the bird left at 3 units per second and latches a flag when it touches an object named
 * TAG. Nothing here clears the flag again.
 */
using UnityEngine;

public class EnemyBirdMovements : MonoBehaviour {

    private bool hasDetectBird;
    // Use this for initialization
    void Start () {
        
    }

    // Update is called once per frame
    void Update() {

        // The step is scaled by Time.deltaTime, so the bird stops while Time.timeScale is 0.
        transform.Translate(Vector2.left * 3f * Time.deltaTime);
        
        
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        
        if (collider.name == "TAG")
        {
            hasDetectBird = true;
        }
    }

    public bool gethasDetectBird()
    {
        return hasDetectBird;
    }
}
