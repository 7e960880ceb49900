/*
 * Checks start-up. The splash waits between 170 and 190 frames before the name scene, and the
 * persistent managers survive that load. A stored player goes straight to the menu with the saved
 * volume. The name under test is sent back to name entry, and the splash logo moves after a delay.
 */
using UnityEngine;
using Xunit;

public class StartUpTests
{
    [Fact]
    public void Splash_waits_then_asks_for_a_name_and_a_later_run_goes_to_the_menu_with_the_stored_volume()
    {
        using var play = new Play();
        Assert.DoesNotContain("scene: PlayerName", play.Start("frames 170"));
        Assert.Contains("scene: PlayerName (1)", play.Run("frames 20"));
        // These managers must still exist after the splash scene is replaced.
        foreach (var kept in new[] { "MusicManager", "LevelChecker", "TrackLevels", "SavedLevelUpdates", "SurveySecurity" })
            Assert.NotNull(GameObject.Find(kept));

        play.Run("type NameField Ada", "frames 1", "click SavedLevelUpdates createAccountConinue", "frames 2");
        PlayerPrefsManager.SetMasterVolume(0.25f);
        // A second Start resets static fields but keeps the stored player and volume, so the run
        // goes to the menu.
        var second = play.Start("frames 190", "show");
        Assert.Contains("scene: Menu (2)", second);
        Assert.DoesNotContain("PlayerName", second);
        Assert.Contains("MusicManager: sound menu music volume 0.25", second);
    }

    [Fact]
    public void The_name_cru_is_sent_to_name_entry()
    {
        using var play = new Play();
        play.Start("frames 200", "type NameField cru", "frames 1", "click SavedLevelUpdates createAccountConinue", "frames 2");
        Assert.Contains("scene: PlayerName (1)", play.Start("frames 200"));
    }

    [Fact]
    public void The_splash_logo_waits_its_delay_then_moves_by_its_offset_at_its_speed_and_stops()
    {
        using var play = new Play();
        // The logo holds at 0,0 for 30 frames, reaches 0,1 by frame 90 and 0,2 by frame 160.
        Assert.Contains("Logo: at 0,0\n", play.Start("frames 30", "show"));
        Assert.Contains("Logo: at 0,1\n", play.Run("frames 60", "show"));
        Assert.Contains("Logo: at 0,2\n", play.Run("frames 70", "show"));
    }
}
