/*
 * Builds a five-question phishing quiz and fills five text labels and dropdowns with it. On submit
 * it scores the answers and writes each result to the XML storage client. Each question's answers
 * sit in a 4 by 2 array: column 0 is the option text, column 1 a marker, row 0 the placeholder
 * prompt, and "1" marks the correct option. Scene 5 reverses the question order and shows the
 * post-test button and text; other scenes show the pre-test ones. SubmitButton waits until every
 * dropdown has left the prompt, then scores, logs and swaps to the score screen.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuestionImplementing : MonoBehaviour
{

    /// <summary>
    /// Start and the handlers index these arrays directly. buttons and text need at least 2
    /// entries, questionText and dropDown at least 5, and quizScreens at least 3.
    /// </summary>
    public GameObject[] buttons;
    public GameObject[] text;
    public List<QuestionArray> questionArray = new List<QuestionArray>();
    public Text[] questionText;
    public Dropdown[] dropDown;
    private int score;
    private bool correct;
    public GameObject[] quizScreens;

    //questions for each quiz
    private string[] phishingQuestions = new string[5];

    //answers for each quiz
    private string[,] phishingAnswer1 = new string[4, 2];
    private string[,] phishingAnswer2 = new string[4, 2];
    private string[,] phishingAnswer3 = new string[4, 2];
    private string[,] phishingAnswer4 = new string[4, 2];
    private string[,] phishingAnswer5 = new string[4, 2];
    private List<string> userAnswers = new List<string>();
    _XMLDataStorageClient _xmlClient = new _XMLDataStorageClient();

    // Use this for initialization
    void Start()
    {

        //Quiz 1 about phishing
        phishingQuestions[0] = "Which of the following is a Phishing attack?";
        // Row 0 is the prompt each dropdown lists first, and its text must match the string
        // SubmitButton checks for unanswered questions.
        phishingAnswer1[0, 0] = "Select Your Answer";
        phishingAnswer1[0, 1] = "e";
        phishingAnswer1[1, 0] = "An email that asks you to purchase something that you don’t want";
        phishingAnswer1[1, 1] = "0";
        phishingAnswer1[2, 0] = "A website that contains a malware";
        phishingAnswer1[2, 1] = "0";
        phishingAnswer1[3, 0] = "An email that tricks someone into providing sensitive information";
        // Column 1 is compared as a string, so only the text "1" marks a correct option.
        phishingAnswer1[3, 1] = "1";

        phishingQuestions[1] = "You received an email from your bank indicating your account has been locked due to suspicious activity. You need to click on the provided link to verify account information. What should you NOT do?";
        phishingAnswer2[0, 0] = "Select Your Answer";
        phishingAnswer2[0, 1] = "e";
        phishingAnswer2[1, 0] = "Access your account using your bank website";
        phishingAnswer2[1, 1] = "0";
        phishingAnswer2[2, 0] = "Click the link and provide the required information";
        phishingAnswer2[2, 1] = "1";
        phishingAnswer2[3, 0] = "Call the bank ";
        phishingAnswer2[3, 1] = "0";

        phishingQuestions[2] = "You received an email from the IT department at your university asking for your username and password to upgrade your allocated quota for effective use. What should you NOT do?";
        phishingAnswer3[0, 0] = "Select Your Answer";
        phishingAnswer3[0, 1] = "e";
        phishingAnswer3[1, 0] = "Reply the email with your login information ";
        phishingAnswer3[1, 1] = "1";
        phishingAnswer3[2, 0] = "Contact the IT department ";
        phishingAnswer3[2, 1] = "0";
        phishingAnswer3[3, 0] = "Ignore the email";
        phishingAnswer3[3, 1] = "0";

        phishingQuestions[3] = "You received an email and the display name shows Paypal.  It requires you to follow the link to update your information. What should you do?";
        phishingAnswer4[0, 0] = "Select Your Answer";
        phishingAnswer4[0, 1] = "e";
        phishingAnswer4[1, 0] = "Follow the link to update your Paypal account information. ";
        phishingAnswer4[1, 1] = "0";
        phishingAnswer4[2, 0] = "Find out the real sender by analyzing the email header.";
        phishingAnswer4[2, 1] = "1";
        phishingAnswer4[3, 0] = "Reply the email";
        phishingAnswer4[3, 1] = "0";

        phishingQuestions[4] = "What is the best way to protect against phishing attacks?";
        phishingAnswer5[0, 0] = "Select Your Answer";
        phishingAnswer5[0, 1] = "e";
        phishingAnswer5[1, 0] = "Check the URL carefully to see if it matches what appears in the email. ";
        phishingAnswer5[1, 1] = "1";
        phishingAnswer5[2, 0] = "Use the anti-virus software";
        phishingAnswer5[2, 1] = "0";
        phishingAnswer5[3, 0] = "Never open an attachment in email";
        phishingAnswer5[3, 1] = "0";




        // The order of these calls sets the question numbers 1 to 5 that the pre-test records.
        questionArray.Add(new QuestionArray(phishingQuestions[0], phishingAnswer1));
        questionArray.Add(new QuestionArray(phishingQuestions[1], phishingAnswer2));
        questionArray.Add(new QuestionArray(phishingQuestions[2], phishingAnswer3));
        questionArray.Add(new QuestionArray(phishingQuestions[3], phishingAnswer4));
        questionArray.Add(new QuestionArray(phishingQuestions[4], phishingAnswer5));


        //if user is on post test screen reverse question screen
        if (SceneManager.GetActiveScene().buildIndex == 5)
        {
            // After reversing, results are logged with the new position. For example, the question
            // built from phishingQuestions[4] is recorded as number 1 in the post-test.
            questionArray.Reverse();
            // Index 0 of buttons and text belongs to the pre-test, and index 1 to the post-test.
            buttons[0].SetActive(false);
            buttons[1].SetActive(true);
            text[0].SetActive(false);
            text[1].SetActive(true);
        }
        else
        {
            buttons[0].SetActive(true);
            buttons[1].SetActive(false);
            text[0].SetActive(true);
            text[1].SetActive(false);
        }



        //this sets the question to the text component
        questionText[0].text = questionArray[0].getQuestion();
        questionText[1].text = questionArray[1].getQuestion();
        questionText[2].text = questionArray[2].getQuestion();
        questionText[3].text = questionArray[3].getQuestion();
        questionText[4].text = questionArray[4].getQuestion();

        //the answers are added to the dropdown menu
        for (int a = 0; a < questionArray.Count; a++)
        {
            // AddOptions appends to any options the dropdown already has. Each list holds the four
            // column-0 strings, prompt included, taken by the QuestionArray constructor.
            dropDown[a].AddOptions(questionArray[a].getSingleAnswer());
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    //When the submit button is clicked in quiz screen
    public void SubmitButton()
    {
        bool missingAnswer = false;
        // Cleared on each call, so a repeated submit rebuilds the list instead of adding to the
        // last attempt.
        userAnswers.Clear();

        for (int a = 0; a < questionArray.Count; a++)
        {

            // captionText shows the selected option, so an untouched dropdown still reads the
            // prompt.
            if (dropDown[a].captionText.text.Equals("Select Your Answer"))
            {
                missingAnswer = true;
            }

            userAnswers.Add(dropDown[a].captionText.text);
        }

        // Nothing is scored or logged while any dropdown still shows the prompt, and the user can
        // submit again later.
        if (missingAnswer)
        {
            return;
        }

        getCorrectAnswers();
        completeScreen();

    }

    /*this is a method that gets the correct among the list of
    answers and increments the score if the user got a question right*/

    void getCorrectAnswers()
    {
        for (int a = 0; a < questionArray.Count; a++)
        {
            // Reset for each question, so a right answer does not carry over to the next one.
            correct = false;

            // Starts at row 1 to skip the prompt row, so rows 1 to 3 are the options.
            for (int b = 1; b < 4; b++)
            {
                // Matches on option text. For example, choosing "Call the bank " on the bank
                // question finds row 3, whose marker is "0", so correct stays false.
                if (userAnswers[a].Equals(questionArray[a].getAnswers()[b, 0]) && questionArray[a].getAnswers()[b, 1].Equals("1"))
                {
                    correct = true;
                    score++;
                    break;
                }

            }

            //this records whether the answer is correct or not
            if (correct)
            {
                // Scene 5 writes to the post-test record and other scenes to the pre-test record.
                // Each entry holds the question text, "1" or "0" for the result, and the 1-based
                // position in the current order.
                if (SceneManager.GetActiveScene().buildIndex == 5)
                {
                    _xmlClient.PostTest(questionArray[a].getQuestion(), "1", a+1);

                }
                else
                {
                    _xmlClient.PreTest(questionArray[a].getQuestion(), "1", a + 1);
                }
                
            }
            else
            {
                if (SceneManager.GetActiveScene().buildIndex == 5)
                {
                    _xmlClient.PostTest(questionArray[a].getQuestion(), "0",a+1);

                }
                else
                {
                    _xmlClient.PreTest(questionArray[a].getQuestion(), "0", a + 1);
                }
            }


        }
    }

    //calling the score screen
    private void completeScreen()
    {
        // Swaps the quiz screen for the score screen. Index 2 is the screen that thankYouButton
        // closes.
        quizScreens[0].SetActive(false);
        quizScreens[1].SetActive(true);

    }

    /*On the post test screen this opens the survey and returns to the menu,
    otherwise it switches from the landing screen back to the quiz screens*/
    public void thankYouButton()
    {
        if (SceneManager.GetActiveScene().buildIndex == 5)
        {

            LevelManager levelManager;
            levelManager = FindObjectOfType<LevelManager>();
            // A single click opens the survey page and then loads the Menu scene.
            levelManager.loadSurveyURL();
            levelManager.LoadLevel("Menu");
        }
        else
        {
            // Outside scene 5, this leaves both quizScreens 0 and 1 active.
            quizScreens[2].SetActive(false);
            quizScreens[0].SetActive(true);
            quizScreens[1].SetActive(true);
            
        }

    }

}
