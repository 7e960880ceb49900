using UnityEngine;

public class CoinRotation : MonoBehaviour
{

    public float rotationSpeed;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	// Spins around the local y axis at rotationSpeed degrees per second.
	transform.Rotate(Vector3.up * rotationSpeed * Time.deltaTime);
	}
}
