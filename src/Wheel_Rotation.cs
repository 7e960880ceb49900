using UnityEngine;

/// <summary> 
/// This script moves the wheels towards the -x axis
/// </summary>
public class Wheel_Rotation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves 3 units per second in local space, whatever the frame rate.
        transform.Translate(Vector3.left * 3 * Time.deltaTime);
    }
}
