using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the how-to-play menu once the scene's fader has turned itself off.
/// </summary>
public class QuestionsHowToPlay : MonoBehaviour
{

    //Fader object
    public GameObject fader;

    //Menu to display
    public GameObject howToPlayMenu;

    /// <summary>
    /// Makes the menu open only once, on the first frame the fader is seen inactive.
    /// </summary>
    private bool isFaderActive = true;

	private MusicManager musicManager;
	// Use this for initialization
	void Start () {
        

		musicManager = FindObjectOfType<MusicManager>();
		musicManager.setOffSounds (false);

    }

    // Update is called once per frame
    void Update()
    {
        //If the fdader turn off, turn isFaderActive to false
        //Then display menu
        if (fader.activeInHierarchy == false && isFaderActive == true)
        {
            isFaderActive = false;
            enabledMenu();
        }
    }

 
    public void enabledMenu()
    {
        howToPlayMenu.SetActive(true);
		musicManager.setOffSounds (true);
    }

    public void disabledMenu()
    {
        howToPlayMenu.SetActive(false);
		musicManager.setOffSounds (false);
    }
}
