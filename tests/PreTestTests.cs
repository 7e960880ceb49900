/*
 * Checks the pre-test shown on the first menu visit, the survey password popup, and the cases
 * where the survey link opens without a password.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PreTestTests
{
    [Fact]
    public void Pre_test_shows_once_refuses_missing_answers_and_writes_the_marks_in_order()
    {
        using var play = new Play();
        var shown = play.NewPlayer("Ada", "show");
        // A new player's count is 1, and the landing panel shows before any question.
        Assert.Equal(1, PlayerPrefsManager.getDisplayCountPreTest());
        Assert.Contains("Landing:", shown);
        Assert.DoesNotContain("Question1", shown);

        shown = play.Run("click QuestionImplementing thankYouButton", "frames 1", "show");
        Assert.Contains("Question1: \"Which of the following is a Phishing attack?\"", shown);
        Assert.Contains("Answer5: dropdown \"Select Your Answer\"", shown);
        Assert.DoesNotContain("Landing", shown);

        // With Answer5 unset, submit writes no results file.
        play.Run("choose Answer1 3", "choose Answer2 2", "choose Answer3 2", "choose Answer4 2", "click QuestionImplementing SubmitButton");
        Assert.False(File.Exists("SaveData/Pre-Quiz.txt"));
        shown = play.Run("choose Answer5 1", "click QuestionImplementing SubmitButton", "frames 1", "show");
        Assert.DoesNotContain("Question1", shown);
        Assert.Contains("PreTestDone:", shown);
        // Choices 3, 2, 2, 2, 1 are marked 1, 1, 0, 1, 1, written in question order.
        Assert.StartsWith("Pre-Test Results\r\n1) Which of the following is a Phishing attack?\r\n\t1\r\n2) You received an email from your bank",
            File.ReadAllText("SaveData/Pre-Quiz.txt"));
        Assert.Equal(new[] { "\t1", "\t1", "\t0", "\t1", "\t1" }, System.Array.FindAll(File.ReadAllLines("SaveData/Pre-Quiz.txt"), l => l.StartsWith("\t")));

        // From the pre-test, goToPost returns to the menu scene.
        shown = play.Run("click DisplayObjects goToPost", "frames 3", "show");
        Assert.Contains("scene: Menu (2)", shown);
        Assert.DoesNotContain("PreTestDone", shown);
        Assert.DoesNotContain("Landing", shown);
    }

    [Fact]
    public void Survey_asks_for_the_password_and_stops_time_until_the_accepted_entry_opens_it()
    {
        using var play = new Play();
        var shown = play.NewPlayer("Ada", "click PasswordPopup callGoToSurveyLink", "frames 1", "show");
        Assert.DoesNotContain("url:", shown);
        Assert.Contains("PasswordField: input", shown);
        Assert.DoesNotContain("WrongPassword", shown);
        // The popup sets the time scale to 0 and opens no link.
        Assert.Equal(0, Time.timeScale);

        // A wrong entry shows the message and keeps the popup.
        Assert.Contains("WrongPassword: \"Wrong password\"", play.Run("type PasswordField SURVEY", "click PasswordPopup submit", "show"));
        shown = play.Run("type PasswordField survey-password-placeholder", "click PasswordPopup submit", "show");
        // The accepted entry opens the survey link and closes the popup.
        Assert.Contains("url: https://www.surveymonkey.com/r/HFCTH22", shown);
        Assert.DoesNotContain("PasswordField", shown);
    }

    [Fact]
    public void Survey_opens_at_once_with_both_test_files_or_after_the_post_test_from_scene_three_on()
    {
        using var play = new Play();
        play.NewPlayer("Ada", "click QuestionImplementing thankYouButton", "choose Answer1 1", "choose Answer2 1", "choose Answer3 1",
            "choose Answer4 1", "choose Answer5 1", "click QuestionImplementing SubmitButton");
        // With Pre-Quiz written by the submitted pre-test and a Post-Quiz written here, the survey
        // opens without a password.
        File.WriteAllText("SaveData/Post-Quiz.txt", "Post-Test Results\r\n");
        Assert.Contains("url:", play.Run("click PasswordPopup callGoToSurveyLink"));

        // A count of 2 also lets the conversation scene's link open at once.
        PlayerPrefsManager.setDisplayCountPreTest(2);
        Assert.Contains("url:", play.Run("load Conversation", "click SurveySecurity GoToSurveyLink"));
    }
}
