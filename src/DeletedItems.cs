/*
 * Counts the objects tagged Good or Bad that enter this trigger and exposes the two counts through
 * getters. Every object that enters is destroyed, whatever its tag.
 */
using UnityEngine;

public class DeletedItems : MonoBehaviour {


    int goodW;
    int badW;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnTriggerEnter2D(Collider2D outBoundItems)
    {
        if (outBoundItems.tag == "Good")
        {
            goodW++;
               
        }
        else if (outBoundItems.tag == "Bad")
        {
            badW++;
        }

        // This also runs for untagged objects, so they are removed without being counted.
        Destroy(outBoundItems.gameObject);
    }

    public int getBadWormOutOfBound()
    {
        return badW;
    }

    public int getGoodWormOutOfBound()
    {
        return goodW;
    }
}
