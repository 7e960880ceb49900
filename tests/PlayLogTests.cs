/*
 * Plays through the conversation, the bird game and the cannon quiz, then checks the layout of the
 * SaveData.txt log. A second test checks that a 6000-character log restarts outside the cannon
 * scene but is appended to when leaving it.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class PlayLogTests
{
    [Fact]
    public void Playing_scenes_three_to_five_logs_each_sections_time_and_every_email_answer()
    {
        using var play = new Play();
        play.NewPlayer("Ada", "frames 600", "click SavedLevelUpdates hasSavedLevels", "frames 400");
        for (int line = 0; line <= 8; line++) play.Run("click BirdConversations Converstations");
        // The 3900 frames in the bird section make the log record over a minute; n with r then
        // moves on to the cannon scene.
        play.Run("frames 3", "click HowToPlayMenus buttonClicked2", "key up down", "frames 3900", "key n down", "key r down", "frames 2", "key n up", "key r up",
            "frames 200", "click QuestionsHowToPlay disabledMenu");
        for (int email = 1; email <= 5; email++) CannonTests.Answer(play, right: true);
        play.Run("click QuestionsClient submitButton", "click DisplayObjects goToPost", "frames 2");
        for (int field = 1; field <= 5; field++) play.Run($"choose Answer{field} 1");
        play.Run("click QuestionImplementing SubmitButton", "click QuestionImplementing thankYouButton", "frames 2");

        var log = File.ReadAllText("SaveData/SaveData.txt");
        // Each section begins with a separator line, a title with its number and a start time.
        string Section(int number) => Regex.Escape("\r\n<><><><><><><><><><><><>><><><><><><><><><><><><><><><><><><><><><>\r\nLEVEL ONE, SECTION " + number)
            + "\r\nTIME STARTED: [^\r]+";
        var answer = "\r\n-+\r\nQUESTION:\r\nQuestion Index: (10|[1-9])\r\nPlayer Response: [01]";
        // Section 1 lasts 6 or 7 seconds and section 2 one minute and some seconds. Section 3
        // holds five question entries with indexes 1 to 10.
        Assert.Matches("^BIRD Life Documentations\r\n" + Section(1) + "\r\nCompletion Time: [67] Sec" + Section(2) + "\r\nCompletion Time: 1:[0-9]+ Min"
            + Section(3) + "(" + answer + "){5}\r\nCompletion Time: [0-9]+ Sec$", log);
        Assert.Equal(5, Regex.Matches(log, "Player Response: 1").Count);
    }

    [Fact]
    public void A_log_of_six_thousand_bytes_starts_again_below_scene_five_but_grows_in_it()
    {
        using var play = new Play();
        play.NewPlayer("Ada");
        // With 6000 characters in the log, loading Options restarts it with only its heading.
        File.WriteAllText("SaveData/SaveData.txt", new string('x', 6000));
        play.Run("load Options");
        Assert.Equal("BIRD Life Documentations\r\n", File.ReadAllText("SaveData/SaveData.txt"));

        play.Run("load Cannon");
        // Loading the menu from the cannon scene keeps the oversized log and appends a new section
        // separator to it.
        File.WriteAllText("SaveData/SaveData.txt", new string('x', 6000));
        play.Run("load Menu");
        Assert.StartsWith(new string('x', 6000) + "\r\n<>", File.ReadAllText("SaveData/SaveData.txt"));
    }
}
