using UnityEngine;

/// <summary> 
/// This script is responsible for the moving of worms towards the -x axis
/// </summary>
public class WormMovements : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void Update()
    {
        // Moves 2 units per second left, slower than the wheels' 3, whatever the frame rate.
        transform.Translate(Vector3.left * 2 * Time.deltaTime);
    }
}
