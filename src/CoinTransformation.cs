using UnityEngine;

public class CoinTransformation : MonoBehaviour
{
	
	//public data fields
	public Transform[] stoppingpoint;
	public int distanceCount;
	private float speed = 2.0f;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		SwitchPos();
		transform.position = Vector3.MoveTowards(transform.position,stoppingpoint[distanceCount].position, speed * Time.deltaTime);

	}
	
	private void SwitchPos()
	{
		// Exact equality works because MoveTowards lands exactly on the target once it is within
		// one step.
		if(transform.position == stoppingpoint[distanceCount].position)
		{
			distanceCount += 1;
		}
		// Wraps so the coin loops through the stopping points forever.
		if(distanceCount >= stoppingpoint.Length)
		{
			distanceCount = 0;
		}
	}
	
}
