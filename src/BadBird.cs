using UnityEngine;

/// <summary>
/// No behaviour here; BirdCollisions reacts to the badBird tag instead.
/// </summary>
public class BadBird : MonoBehaviour
{
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}

    
}
