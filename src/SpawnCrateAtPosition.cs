using UnityEngine;

public class SpawnCrateAtPosition : MonoBehaviour {

    public GameObject crateObj;
    public Transform[] objectsInParentPosition;
	// Use this for initialization
	void Start () {
	    // Each crate is created as a child of its target transform, so it follows that parent.
	    for(int i =0; i<objectsInParentPosition.Length; i++)
        {
            Instantiate(crateObj,objectsInParentPosition[i]);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
