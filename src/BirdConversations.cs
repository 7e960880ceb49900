/*
 * Runs the opening conversation between two birds. While DarkenScreen reports fading, the
 * introduction object shows. Once that screen has turned itself off and the talk has not begun,
 * the how-to-play panel and its button appear. Each call to Converstations hides that panel, shows
 * the next line in a speech bubble and steps speechCount. The call after the eighth line loads the
 * next level.
 */
using UnityEngine;
using UnityEngine.UI;

public class BirdConversations : MonoBehaviour
{
    public GameObject howToPLay;
    public GameObject introduction;
    public GameObject buttonEable;
    public Text redBird;
    public Text birdFriend;
    public Button button;
    /// <summary>
    /// Index of the next line: 0 to 7 each pick one line, and any higher value loads the next
    /// level.
    /// </summary>
    int speechCount = 0;
    DarkenScreen darkenScreen;
    bool enable;
    public LevelManager levelManager;
    public GameObject[] Bubbles;
	private bool isactive;
    private LevelChecker levelChecker;

    private _XMLDataStorageClient storageClient = new _XMLDataStorageClient();

    void Start ()
    {

        darkenScreen = FindObjectOfType<DarkenScreen>();
        buttonEable.SetActive(false);
        levelChecker = FindObjectOfType<LevelChecker>();

    }

    void Update()
    {

        if (darkenScreen.IsInMiddleOfFading())
        {
            introduction.SetActive(true);
        }
        else
        {
            introduction.SetActive(false);
        }

        // isactive stays false until the first Converstations call, so only before the talk begins
        // are the panel and button turned on again each frame.
        if (!darkenScreen.gameObject.activeInHierarchy && !isactive)
        {
            howToPLay.SetActive(true);
            buttonEable.SetActive(true);
        }
    }


    public void Converstations()
    {
        isactive = true;// this is help with the "hit me up"  text overlapping the conversation
		howToPLay.SetActive(false);
		
        // enable is never set in this class, so both bubbles are hidden on each call and only the
        // one for the current line is turned back on.
        if (!enable)
        {
            Bubbles[0].SetActive(false);
            Bubbles[1].SetActive(false);
        }

        if (speechCount == 0)
        {
            Bubbles[0].SetActive(true);
            redBird.text = ("Hi there Norton!...\nHow are you doing today?");
            speechCount++;

            // Each branch returns at once, so one call shows exactly one line.
            return;
        }
		
        else if (speechCount == 1)
        {
            Bubbles[1].SetActive(true);
            birdFriend.text = ("Hey. I'm doing great. \nToday looks like a beautiful day for worms, don't you think?");
            speechCount++;

            return;
        }
		
        else if (speechCount == 2)
        {
            Bubbles[0].SetActive(true);
            redBird.text = ("Yeah... \nIt sure does.");
            speechCount++;

            return;
        }
        else if (speechCount == 3)
        {
            Bubbles[0].SetActive(true);
            redBird.text = ("By the way, Norton, I got an email from you today with a link to some website I've never seen before. What is it?");
            speechCount++;

            return;
        }
        else if (speechCount == 4)
        {
            Bubbles[1].SetActive(true);
            birdFriend.text = ("Link? I didn't send you an email containing a link. Lil Red, I think that's a phish. \nWhatever you do, DON'T CLICK THAT LINK.");
            speechCount++;

            return;
        }
        else if (speechCount == 5)
        {
            Bubbles[0].SetActive(true);
            redBird.text = ("Whoa, ok. Wait, what's a phish?");
            speechCount++;

            return;
        }
        else if (speechCount == 6)
        {
            Bubbles[1].SetActive(true);
            birdFriend.text = ("A phish is something that pretends to be real or trustworthy to take important things away from you. \nThey look normal, but they want to steal from you.");
            speechCount++;

            return;
        }
        else if (speechCount == 7)
        {
            Bubbles[1].SetActive(true);
            birdFriend.text = ("Remember Lil Red, sometimes things aren't always what they appear to be. \nPay attention to details, always");
            speechCount++;

            return;
        }
		
        else
        {
           // Reached on the ninth call, when speechCount is 8.
           levelManager.LoadNextLevel();
        }
    }
}
