/*
 * Drives the two-page how-to-play panel and a help flag that PlayerMovements polls to pause the
 * game. howToPlay shows page one, buttonClicked swaps it for page two, and buttonClicked2 closes
 * the panel, lets the bird move and clears help.
 */
using UnityEngine;
using UnityEngine.UI;

public class HowToPlayMenus : MonoBehaviour {

    public GameObject howToPlayMenu;
    public GameObject howToPlayMenu_2;
    bool help;
    PlayerMovements playerMovements;

    void Start()
    {
        playerMovements = FindObjectOfType<PlayerMovements>();
    }
    public void buttonClicked()
    {
        howToPlayMenu.SetActive(false);
        howToPlayMenu_2.SetActive(true);
    }

    public void buttonClicked2()
    {
        howToPlayMenu_2.SetActive(false);
        // playerMovements is looked up in Start, so this needs Start to have run and a
        // PlayerMovements in the scene.
        playerMovements.birdIsMove_Able(true);
        help = false;
    }

    public void helpButton()
    {
        help = true;
    }

    public void howToPlay()
    {
        howToPlayMenu.SetActive(true);
    }

    public void howToPlay2()
    {
        howToPlayMenu.SetActive(false);
    }

    public bool getHelp()
    {
        return help;
    }

    public void setHelp(bool h)
    {
        help = h;
    }
}
