/*
 * Copies game values from BirdCollisions and TipsClient into UI text every frame: health, tip
 * count, time, snack and the two worm counts. Time labels turn red at 10 or less. A store message
 * set through storeDisplay is shown on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextDisplay : MonoBehaviour
{

    private Text health;
    public Text StoreDisplay;
    public Text[] time;
    public Text[] snack;
    public Text tipCount;

    public GameObject[] goodworm;
    public GameObject[] badWorm;

    private BirdCollisions birdCollisions;
    private TipsClient tipsClient;

    // Use this for initialization
    void Start()
    {
        // Found by name once in Start, so a scene without a "Health" object fails here.
        health = GameObject.Find("Health").GetComponentInChildren<Text>();
        
        birdCollisions = FindObjectOfType<BirdCollisions>();
        tipsClient = FindObjectOfType<TipsClient>();
    }

    // Update is called once per frame
    void Update()
    {
        health.text = birdCollisions.getHealth().ToString();
        tipCount.text = tipsClient.TipCount().ToString();
        // Time 10 turns the labels red, while 11 keeps them green.
        if (birdCollisions.getTime() <= 10)
        {
			foreach (Text t in time) {
				t.color = Color.red;
			}
        }
        else
        {
			foreach (Text t in time) {
				t.color = Color.green;
			}
        }
        foreach (GameObject go in goodworm)
        {
            go.GetComponent<Text>().text = birdCollisions.getGoodCollideWorms().ToString();
        }

        foreach (GameObject go in badWorm)
        {
            go.GetComponent<Text>().text = birdCollisions.getBadCollideWorms().ToString();
        }

		foreach (Text t in time) {
			t.text = birdCollisions.getTime().ToString();
		}
		
        foreach (Text t in snack)
        {
            t.text = birdCollisions.getSnack().ToString();
        }

        // Shows whatever storeDisplay last received; the text is null until it is first called.
        StoreDisplay.text = storeDisplayText;
    }

    string storeDisplayText;
    public void storeDisplay(string t)
    {
        storeDisplayText = t;
    }

    public GameObject timeObj()
    {
        // Uses the first time label, so the time array needs at least one element.
        return time[0].gameObject;
    }
}
