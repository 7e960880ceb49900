using UnityEngine;

public class Cannon : MonoBehaviour
{
    public float speed;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {

    }

    public void RotateRight()
    {
        // speed is in degrees per second when this is called once per frame.
        transform.Rotate(Vector3.back * speed * Time.deltaTime);
    }

    public void RotateLeft()
    {
        transform.Rotate(Vector3.forward * speed * Time.deltaTime);
    }    

}
