using UnityEngine;

public class TAG : MonoBehaviour {

    public GameObject player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Copies the position each frame, so this object tracks the player with no rotation or
        // offset.
        transform.position = player.transform.position ; 
	}
}
