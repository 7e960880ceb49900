/*
 * Fades a black Image from opaque toward clear over the first three seconds after the level loads,
 * then turns its own GameObject off. It reports fading once alpha falls below 0.7, which
 * BirdConversations uses to show its introduction. It can also show a loading text that hides half
 * a second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class DarkenScreen : MonoBehaviour
{

    bool isInMiddleOfFading = false;

    private float maxTime = 3.0f;
    Color colorValue = Color.black;
    Image image;

    Color TransparentCol;
    bool hasFade;

    float introDisplayTime;
    public GameObject text;

    // Use this for initialization
    void Start ()
    {
        Enabled();
        image = gameObject.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update ()
    {
        //Lets it show for 0.5 seconds-window time
        if (text.activeInHierarchy)
        {
            Invoke("disableLoading", 0.5f);
        }

        if (Time.timeSinceLevelLoad < maxTime)
        {
            // At 60 frames a second, alpha drops about 0.0056 each frame and passes 0.7 after
            // about 0.9 seconds.
            float alphaChange = Time.deltaTime / maxTime;
            colorValue.a -= alphaChange;
            image.color = colorValue;

            if (colorValue.a < 0.7f)
            {
                isInMiddleOfFading = true;
            }
        }
        else
        {
            isInMiddleOfFading = false;
            TransparentCol = colorValue;
            Disabled();
            hasFade = true;
        }
    }
    

    //getter
    public bool IsInMiddleOfFading()
    {
        return isInMiddleOfFading;
    }


    public void Enabled()
    {
        gameObject.SetActive(true);
    }

    public void Disabled()
    {
        gameObject.SetActive(false);
    }
	
	public void loading()
	{
	
		text.SetActive(true);
	}
	
	private void disableLoading()
	{
		text.SetActive(false);
	}
}
