using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// Opens the survey directly when allowed, otherwise shows the password popup and pauses.
/// </summary>
public partial class SurveySecurity : MonoBehaviour {

    public int timerForGame;
    GameObject password;


    void OnGUI () {

        // Runs on every GUI event just to refresh this reference.
        levelManager = FindObjectOfType<LevelManager>();
    }

    public void GoToSurveyLink()
    {

        // Open access needs zero timer, scene 3 or later and a shown post-test, or, on the survey
        // screen, both the pre- and post-test files; otherwise the password popup shows.
        if ((timerForGame == 0 && SceneManager.GetActiveScene().buildIndex >= 3 && PlayerPrefsManager.getDisplayCountPreTest() >= 2)
            || (foundSurvey && _XMLDataStorageClient.testFilesExist()))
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
}
