using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// Opens the survey directly when allowed, otherwise shows the password popup and pauses.
/// </summary>
public class SurveySecurity : MonoBehaviour {

    public int timerForGame;
    GameObject password;
    private LevelManager levelManager;


    void OnGUI () {

        // Runs on every GUI event just to refresh this reference.
        levelManager = FindObjectOfType<LevelManager>();
    }

    public void GoToSurveyLink()
    {

        // Open access needs zero timer, scene 3 or later and a shown post-test.
        if (timerForGame == 0 && SceneManager.GetActiveScene().buildIndex >= 3 && PlayerPrefsManager.getDisplayCountPreTest() >= 2)
        {
            levelManager.loadSurveyURL();
        }
        else
        {

            password = FindObjectOfType<PasswordPopup>().getpass();
            password.SetActive(true);
            // Time stays stopped until something else sets the time scale.
            Time.timeScale = 0;
        }

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
