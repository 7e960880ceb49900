/*
 * Uses the stored pre-test display count as a step marker for showing the TEST object. A missing
 * key reads as 0, so on a first run Start shows TEST and stores 1. In scene 5, goToPost shows TEST
 * again and stores 2 while the count is still at most 1. Otherwise goToPost hides TEST and loads
 * the Menu scene. Update raises a survey flag in scene 5 while the count is at most 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DisplayObjects : MonoBehaviour {

    
    public GameObject TEST;
    bool changeToSurvey;


    // Use this for initialization
    void Start () {
        Debug.Log("the number of test count: "+ PlayerPrefsManager.getDisplayCountPreTest());
        // Values 0 and below, including the 0 read for a key never written, count as not yet
        // shown.
        if (PlayerPrefsManager.getDisplayCountPreTest() <= 0)
        {
            TEST.SetActive(true);
            PlayerPrefsManager.setDisplayCountPreTest(1);
        }
        else
        {
            TEST.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update () {

        // This is only ever set to true, so once raised it stays true for the life of this
        // component.
        if (SceneManager.GetActiveScene().buildIndex == 5)
        {
            if (PlayerPrefsManager.getDisplayCountPreTest() <= 1)
            {
                changeToSurvey = true;
            }

        }
    }

    public void goToPost()
    {
        if (SceneManager.GetActiveScene().buildIndex == 5)
        {
            if (PlayerPrefsManager.getDisplayCountPreTest() <= 1)
            {
                TEST.SetActive(true);
                PlayerPrefsManager.setDisplayCountPreTest(2);
            }
            else
            {
                TEST.SetActive(false);

                LevelManager levelManager;
                levelManager = FindObjectOfType<LevelManager>();
                levelManager.LoadLevel("Menu");
            }

        }
        else
        {
            TEST.SetActive(false);
            LevelManager levelManager;
            levelManager = FindObjectOfType<LevelManager>();
            levelManager.LoadLevel("Menu");
        }
    }

    public bool getChangeToSurvey()
    {
        return changeToSurvey;
    }
}
