/*
 * Password prompt for the survey. submit compares the input field text with two fixed strings. On
 * a match it opens the survey page and hides the cancel button; otherwise it shows the
 * wrong-password message.
 */
using UnityEngine;
using UnityEngine.UI;

public class PasswordPopup : MonoBehaviour
{

    SurveySecurity surveySecurity;
    public GameObject password;
    public GameObject cancelB;
    public GameObject textField;
    public GameObject wrongPass;
    LevelManager levelManager;

    // Use this for initialization
    void Start()
    {
        surveySecurity = FindObjectOfType<SurveySecurity>();
        levelManager = FindObjectOfType<LevelManager>();
        // The message is hidden at the start, so it appears only after a failed submit.
        wrongPass.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void callGoToSurveyLink()
    {
        surveySecurity.GoToSurveyLink();
    }

    public GameObject getpass()
    {
        return password;
    }

    public void closePass()
    {
        cancelB.SetActive(false);
    }

    public void submit()
    {
        // The comparison is exact, so any other spelling fails, including one with leading or
        // trailing spaces.
        if (textField.GetComponent<InputField>().text.Equals("survey-password-placeholder") || textField.GetComponent<InputField>().text.Equals("SURVEY-PASSWORD-PLACEHOLDER"))
        {
            levelManager.loadSurveyURL();
            closePass();
        }
        else
        {
            wrongPass.SetActive(true);
        }
    }
}
