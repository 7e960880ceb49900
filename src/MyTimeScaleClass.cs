using UnityEngine;

/// <summary>
/// Forces normal time speed every frame, overriding any pause set elsewhere.
/// </summary>
public class MyTImeScaleClass : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        Time.timeScale = 1;
	}
}
