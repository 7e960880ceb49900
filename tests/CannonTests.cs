/*
 * Checks the cannon quiz scene end to end by feeding typed commands to a Play harness and
 * asserting on the printed text and on live scene objects. InCannon brings a new player through
 * the bird game into the cannon scene with the help closed. Drag performs a mouse drag on the
 * launcher. Answer chains a shot, a wait for the email and a yes or no click chosen from the
 * client's private isPhish field. Each test owns its Play, so its folder and static fields start
 * fresh, and later steps rely on the frames earlier commands advanced.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class CannonTests
{
    // A new player in the cannon game, through the bird game as the game leads there, with the help closed.
    static Play InCannon(int testStage = 1)
    {
        var play = new Play();
        play.NewPlayer("Ada", "load Game", "frames 2");
        // The pre-test count is set after the bird game and before the cannon scene loads. With 1,
        // a won round leads to the post-test prompt; with 2, it shows the plain win text, as the
        // tests below show.
        PlayerPrefsManager.setDisplayCountPreTest(testStage);
        // 200 frames let the fader clear and the help panel appear, as the help test shows.
        // Closing the panel resumes the music and leaves the game playable.
        play.Run("load Cannon", "frames 200", "click QuestionsHowToPlay disabledMenu", "frames 1");
        return play;
    }

    /// <summary>
    /// Presses at (100,100), holds 30 frames, then moves and releases. A release at the press point
    /// gives zero speed, so the launch depends on both the offset and the hold.
    /// </summary>
    static string Drag(Play play, int toX, int toY) =>
        play.Run("mouse 100 100", "click DragLaunch DragStart", "frames 30", $"mouse {toX} {toY}", "click DragLaunch DragEnd");

    // Shoots the next coin and answers its email right or wrong, as the hidden answer says.
    internal static string Answer(Play play, bool right)
    {
        // A 200 pixel drag to the right fires at a coin. The 120 frames outlast the delay before
        // the email appears, which the coin test puts within 75 frames.
        var shown = Drag(play, 300, 100) + play.Run("frames 120", "show");
        var client = Object.FindObjectOfType<QuestionsClient>();
        // The private flag is read by reflection so the click can match or contradict it. Yes is
        // clicked when the flag equals the wanted correctness, so a phishing email answered right
        // gets Yes and any other email answered right gets No.
        bool phish = (bool)typeof(QuestionsClient).GetField("isPhish", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(client);
        return shown + play.Run(phish == right ? "click QuestionsClient YesButton" : "click QuestionsClient NoButton", "frames 1", "show");
    }

    /// <summary>
    /// Looked up on each use because a scene load replaces the ball object.
    /// </summary>
    static Transform Ball => Object.FindObjectOfType<BowlingBallMovement>().transform;

    [Fact]
    public void Help_shows_once_the_fader_is_off_and_pauses_the_music_until_closed()
    {
        using var play = new Play();
        var shown = play.NewPlayer("Ada", "load Game", "frames 2", "load Cannon", "show");
        Assert.Contains("Fader:", shown);
        Assert.DoesNotContain("HowToPlay", shown);
        shown = play.Run("frames 200", "show");
        Assert.Contains("HowToPlay:", shown);
        // Compares the positions of the latest pause and resume lines; with no resume line
        // LastIndexOf gives -1, so a pause alone passes.
        Assert.True(shown.LastIndexOf("music: paused") > shown.LastIndexOf("music: resumed"));
        shown = play.Run("click QuestionsHowToPlay disabledMenu", "frames 1", "show");
        Assert.Contains("music: resumed", shown);
        Assert.DoesNotContain("HowToPlay", shown);
    }

    [Fact]
    public void The_cannon_turns_a_drag_launches_the_ball_with_its_speed_and_a_ball_out_of_the_area_comes_back()
    {
        using var play = InCannon();
        // One left click turns 1.5 degrees. Two right clicks from 1.5 reach -1.5, which prints as
        // 358.5 because Euler angles wrap into 0 to 360.
        Assert.Contains("Cannon: angle 1.5", play.Run("click Cannon RotateLeft", "show"));
        Assert.Contains("Cannon: angle 358.5", play.Run("click Cannon RotateRight", "click Cannon RotateRight", "show"));

        var start = Ball.position;
        // A drag ending where it began launches with zero velocity, and the ball stays at its
        // start.
        Drag(play, 100, 100);
        Assert.Equal(0, Ball.GetComponent<Rigidbody2D>().velocity.magnitude);
        play.Run("frames 5");
        Assert.Equal(start, Ball.position);

        // Without the 30-frame hold this drag moves nothing, and all five coins remain.
        play.Run("click DragLaunch DragStart", "mouse 300 100", "click DragLaunch DragEnd", "frames 5");
        Assert.Equal(start, Ball.position);
        Assert.Equal(5, Engine.Components.OfType<CoinRotation>().Count());

        Drag(play, 100, 300);
        // For a 200 pixel upward drag: 200 / 0.5 * 0.19 / 60 * 20 = 25.33, checked to two
        // decimals.
        Assert.Equal(200 / 0.5f * 0.19f / 60 * 20, Ball.GetComponent<Rigidbody2D>().velocity.y, 2);
        play.Run("frames 6");
        // After 6 frames the ball is still above -1. By 16 frames it has left the area and is back
        // at the start with zero velocity.
        Assert.True(Ball.position.y > -1);
        play.Run("frames 10");
        Assert.Equal(start, Ball.position);
        Assert.Equal(0, Ball.GetComponent<Rigidbody2D>().velocity.magnitude);
    }

    [Fact]
    public void Coins_move_between_their_stops_and_spin_and_a_hit_explodes_one_and_opens_the_question_a_second_later()
    {
        using var play = InCannon();
        var coin = GameObject.Find("Coin").transform;
        // Records the coin's x on each of 61 frames, along with its starting yaw.
        var (xs, turn) = (new float[61], coin.rotation.eulerAngles.y);
        for (int frame = 0; frame <= 60; frame++)
        {
            play.Run("frames 1");
            xs[frame] = coin.position.x;
        }
        // The coin spans x -3 to -2 and moves 2/60 units per frame, so each one-unit leg takes 30
        // frames.
        Assert.Equal(-3f, xs.Min());
        Assert.Equal(-2f, xs.Max(), 4);
        Assert.Equal(2f / 60, System.Math.Abs(xs[1] - xs[0]), 3);
        // Yaw grows 3 degrees per frame over the 61 frames run, wrapped at 360.
        Assert.Equal((turn + 61 * 3) % 360, coin.rotation.eulerAngles.y, 2);

        Assert.Equal(5, Regex.Matches(play.Run("show"), "Coin: at ").Count);
        // After 10 frames the explosion sound has played and the hit coin is destroyed (a
        // destroyed Unity object tests false). Four coins remain, one explosion clone exists, and
        // the ball is reset to (-8,-3,0).
        var shown = Drag(play, 300, 100) + play.Run("frames 10", "show");
        Assert.Contains("sound: explosion", shown);
        Assert.False(coin);
        Assert.Equal(4, Regex.Matches(shown, "Coin: at ").Count);
        Assert.Single(Engine.Live(), g => g.name == "Explosion(Clone)");
        Assert.Equal(new Vector3(-8, -3, 0), Ball.position);
        Assert.DoesNotContain("EmailImage", shown);
        // The email image appears only after a further wait, here within 65 frames, and no touch
        // panel shows.
        shown = play.Run("frames 65", "show");
        Assert.Contains("EmailImage: image email", shown);
        Assert.DoesNotContain("TouchPanel", shown);
    }

    [Fact]
    public void Five_emails_are_drawn_without_repeats_answers_are_marked_and_four_right_win_the_round()
    {
        using var play = InCannon(testStage: 2);
        var emails = new System.Collections.Generic.List<string>();
        for (int question = 1; question <= 5; question++)
        {
            // Question 3 is the only wrong answer, so four of five are right.
            var shown = Answer(play, right: question != 3);
            emails.Add(shown.Split('\n').First(l => l.StartsWith("EmailImage:")));
            Assert.Contains(question == 3 ? "AnswerText: \"Incorrect\" color 1,0,0,1" : "AnswerText: \"Correct!\" color 0,1,0,1", shown);
            Assert.Contains("ExplanationText:", shown);
            // The answered count shows one frame after the answer.
            Assert.Contains($"QuestionsAnswered: \"{question}\"", play.Run("frames 1", "show"));
            // Exit shows before the fifth answer and Next only after it. Exiting hides the email
            // so the next shot can be taken.
            Assert.Equal(question < 5, shown.Contains("ExitButton:"));
            Assert.Equal(question == 5, shown.Contains("NextButton:"));
            if (question < 5) Assert.DoesNotContain("EmailImage", play.Run("click QuestionsClient ExitButton", "frames 1", "show"));
        }
        // Five distinct email lines show the draw has no repeats.
        Assert.Equal(5, emails.Distinct().Count());
        Assert.Contains("AnsweredRight: \"4\"", play.Run("show"));
        var won = play.Run("click QuestionsClient submitButton", "frames 1", "show");
        Assert.Contains("WinText: \"You completed the quiz by answering 4/5 questions right.", won);
        Assert.Contains("TakeSurvey:", won);
        Assert.DoesNotContain("PostTest", won);
    }

    [Fact]
    public void Fewer_than_four_right_fail_the_round_and_restart_plays_it_again()
    {
        using var play = InCannon(testStage: 2);
        // Questions 1 and 2 are answered wrong, leaving 3 of 5, below the four needed.
        for (int question = 1; question <= 5; question++) Answer(play, right: question > 2);
        var failed = play.Run("click QuestionsClient submitButton", "frames 1", "show");
        Assert.Contains("FailMenu: \"You correctly answered 3/5 questions right.", failed);
        Assert.DoesNotContain("WinText", failed);
        // Restart reloads the cannon scene by name, scene index 5.
        Assert.Contains("scene: Cannon (5)", play.Run("click LevelManager LoadLevel Cannon", "frames 2"));
    }

    [Fact]
    public void After_a_won_round_the_post_test_asks_in_reverse_order_saves_its_marks_and_leads_to_the_survey_and_menu()
    {
        using var play = InCannon();
        for (int question = 1; question <= 5; question++) Answer(play, right: true);
        var shown = play.Run("click QuestionsClient submitButton", "frames 1", "show");
        Assert.Contains("PostTestText:", shown);
        Assert.Contains("PostTestButton:", shown);
        Assert.DoesNotContain("WinText", shown);

        // goToPost raises the pre-test count to 2. The questions come in reverse of the pre-test
        // order: the pre-test's first question is fifth here.
        shown = play.Run("click DisplayObjects goToPost", "frames 2", "show");
        Assert.Equal(2, PlayerPrefsManager.getDisplayCountPreTest());
        Assert.Contains("Question1: \"What is the best way to protect against phishing attacks?\"", shown);
        Assert.Contains("Question5: \"Which of the following is a Phishing attack?\"", shown);
        // All five choices score 1, as the count of five tab-1 lines confirms.
        shown = play.Run("choose Answer1 1", "choose Answer2 2", "choose Answer3 1", "choose Answer4 2", "choose Answer5 3",
            "click QuestionImplementing SubmitButton", "frames 1", "show");
        Assert.Contains("PostTestDone:", shown);
        Assert.Contains("SurveyButton:", shown);
        // Results are written with CRLF line ends, each question followed by its tabbed mark.
        Assert.StartsWith("Post-Test Results\r\n1) What is the best way to protect against phishing attacks?\r\n\t1\r\n", File.ReadAllText("SaveData/Post-Quiz.txt"));
        Assert.Equal(5, File.ReadAllLines("SaveData/Post-Quiz.txt").Count(l => l == "\t1"));

        // Thank you opens the survey link and loads the menu, scene index 2.
        shown = play.Run("click QuestionImplementing thankYouButton", "frames 2");
        Assert.Contains("url: https://www.surveymonkey.com/r/HFCTH22", shown);
        Assert.Contains("scene: Menu (2)", shown);
    }

    [Fact]
    public void Crates_are_made_under_each_spot_and_the_sky_mesh_is_turned_inside_out()
    {
        using var play = InCannon();
        // Two crates are spawned as children of CrateSpot objects; the second sits at (9,-4,0).
        var crates = Engine.Live().Where(g => g.name == "Crate(Clone)").ToList();
        Assert.Equal(2, crates.Count);
        Assert.All(crates, crate => Assert.Equal("CrateSpot", crate.transform.parent.name));
        Assert.Equal(new Vector3(9, -4, 0), crates[1].transform.position);

        var mesh = GameObject.Find("Sky").GetComponent<MeshFilter>().mesh;
        // Every sky normal faces +z and the first submesh has the winding 1,0,2 and 2,0,3. The
        // collider holds the same mesh instance the filter does.
        Assert.All(mesh.normals, normal => Assert.Equal(Vector3.forward, normal));
        Assert.Equal(new[] { 1, 0, 2, 2, 0, 3 }, mesh.GetTriangles(0));
        Assert.Same(mesh, GameObject.Find("Sky").GetComponent<MeshCollider>().sharedMesh);
    }
}
