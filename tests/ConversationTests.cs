/*
 * Walks a new player from the saved-level button into the conversation scene. It checks the fader,
 * the loading text and the introduction, then the talk clicks that step through the bird dialogue.
 * The last of those clicks loads the bird game.
 */
using Xunit;

public class ConversationTests
{
    [Fact]
    public void Conversation_fades_in_then_each_talk_shows_the_next_line_and_the_ninth_loads_the_game()
    {
        using var play = new Play();
        var shown = play.NewPlayer("Ada", "click PasswordPopup callGoToSurveyLink", "click SavedLevelUpdates hasSavedLevels", "frames 3", "show");
        Assert.Contains("scene: Conversation (3)", shown);
        // Three frames in, the fader is almost opaque at alpha 0.99 and no introduction shows.
        Assert.Contains("Fader: image alpha 0.99", shown);
        Assert.DoesNotContain("Introduction", shown);

        // The loading text is up after 25 frames and gone 10 frames later. The introduction
        // follows within 60 more frames; 100 frames after that, it and the fader are gone.
        shown = play.Run("click DarkenScreen loading", "frames 25", "show");
        Assert.Contains("LoadingText:", shown);
        Assert.DoesNotContain("Introduction", shown);
        Assert.DoesNotContain("LoadingText:", play.Run("frames 10", "show"));
        Assert.Contains("Introduction:", play.Run("frames 60", "show"));

        shown = play.Run("frames 100", "show");
        Assert.DoesNotContain("Fader", shown);
        Assert.DoesNotContain("Introduction", shown);
        Assert.Contains("Prompt:", shown);
        Assert.Contains("TalkButton:", shown);

        shown = play.Run("click BirdConversations Converstations", "show");
        Assert.Contains("RedBirdText: \"Hi there Norton!...\\nHow are you doing today?\"", shown);
        Assert.DoesNotContain("Prompt", shown);
        Assert.DoesNotContain("NortonText", shown);
        shown = play.Run("click BirdConversations Converstations", "show");
        Assert.Contains("NortonText: \"Hey. I'm doing great.", shown);
        Assert.DoesNotContain("RedBirdText", shown);
        // Clicks three to seven run the middle lines unchecked. The eighth shows the closing line
        // and the ninth loads scene index 4.
        for (int line = 3; line <= 7; line++) play.Run("click BirdConversations Converstations");
        shown = play.Run("click BirdConversations Converstations", "show");
        Assert.Contains("NortonText: \"Remember Lil Red, sometimes things aren't always what they appear to be.", shown);
        Assert.DoesNotContain("scene: Game", shown);
        Assert.Contains("scene: Game (4)", play.Run("click BirdConversations Converstations", "frames 2"));
    }
}
