/*
 * Shows quest progress on a Slider. Once enableWinMenu runs, it reports the quest as disabled,
 * shows the win menu and plays the win sound a single time.
 */
using UnityEngine.UI;
using UnityEngine;

public class QuestForPlayer : MonoBehaviour
{

    public GameObject WinMenu;
    BirdCollisions birdCollisions;
    Slider slider;
    bool disable;
    bool isFull;
    TipsClient tipsClient;


    float LengthOfProgressBar = 4f;

    // Use this for initialization
    void Start()
    {
        birdCollisions = FindObjectOfType<BirdCollisions>();
        tipsClient = FindObjectOfType<TipsClient>();
        slider = GetComponent<Slider>();

    }

    // Update is called once per frame
    void Update()
    {
        if (disable && (!isFull))
        {
            birdCollisions.audioSource().clip = birdCollisions.winSound();
            birdCollisions.audioSource().Play();
            // isFull latches, so the win sound starts only on the first frame after disable is
            // set.
            isFull = true;
        }

    }

    public void ProgressBar(int length)
    {
        // The float divisor keeps the result fractional. For example, 3 gives 0.6 rather than
        // truncating to 0.
        slider.value = length / 5f;

    }
    public Slider ProgressBar()
    {
        return slider;

    }

    public bool IsDisabled()
    {

        return disable;
    }

    public void enableWinMenu()
    {
        disable = true;
        WinMenu.SetActive(true);
    }
}
