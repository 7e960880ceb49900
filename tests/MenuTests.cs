/*
 * Drives the name entry and menu scenes. The guest toggle and the name field lock each other. The
 * highest scene reached decides which level buttons show. Buttons and keys lead back to earlier
 * scenes or quit. The options slider's volume is stored only on save and is then read by sound
 * sources in later scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void Name_entry_locks_the_guest_toggle_while_a_name_is_typed_and_continue_stores_the_choice()
    {
        using var play = new Play();
        // With a name typed, turning Guest on is refused and the toggle stays off and locked.
        var shown = play.Start("frames 200", "type NameField Ada", "frames 1", "toggle Guest on", "show");
        Assert.Contains("Guest is locked", shown);
        Assert.Contains("Guest: toggle off locked", shown);

        // Clearing the name and then turning Guest on locks the field, so typing afterwards leaves
        // it empty.
        shown = play.Run("type NameField ", "frames 1", "toggle Guest on", "frames 1", "type NameField Bo", "show");
        Assert.Contains("NameField is locked", shown);
        Assert.Contains("NameField: input \"\" locked", shown);

        // Continuing as guest resets a pre-test count of 3 to 0.
        PlayerPrefsManager.setDisplayCountPreTest(3);
        shown = play.Run("click SavedLevelUpdates createAccountConinue", "frames 3", "show");
        Assert.Contains("scene: Menu (2)", shown);
        Assert.Contains("the number of test count: 0", shown);
        Assert.Contains("Welcome: \"You're login as Guest\"", shown);
    }

    [Fact]
    public void Level_buttons_follow_the_highest_scene_reached_which_never_goes_down_nor_counts_options()
    {
        using var play = new Play();
        var shown = play.NewPlayer("Ada", "show");
        Assert.Contains("Welcome: \"You're login as Ada\"", shown);
        Assert.DoesNotContain("Lev0Button", shown);

        // Game is index 4 and Options is 6, yet the stored level stays 4, so options never count
        // as progress. At level 4 exactly two level buttons show.
        shown = play.Run("load Game", "load Options", "load Menu", "frames 1", "show");
        Assert.Equal(4, PlayerPrefsManager.getIndexOfLevel());
        Assert.Contains("Lev0Button:", shown);
        Assert.Contains("Lev1Button:", shown);
        Assert.DoesNotContain("Lev2Button", shown);

        Assert.Contains("scene: Cannon (5)", play.Run("click LevelManager LoadLevel Cannon", "frames 2"));
    }

    [Fact]
    public void The_name_cru_sees_every_level_button()
    {
        using var play = new Play();
        // This name shows all three level buttons without any progress.
        var shown = play.NewPlayer("cru", "frames 1", "show");
        Assert.Contains("Lev0Button:", shown);
        Assert.Contains("Lev1Button:", shown);
        Assert.Contains("Lev2Button:", shown);
    }

    [Fact]
    public void Play_and_not_you_set_progress_back_and_exit_escape_and_n_with_r_leave_the_menu()
    {
        using var play = new Play();
        play.NewPlayer("Ada", "load Game", "load Menu");
        // Play resets stored progress to 0 and goes to the conversation.
        play.Run("click SavedLevelUpdates hasSavedLevels");
        Assert.Equal(0, PlayerPrefsManager.getIndexOfLevel());
        Assert.Contains("scene: Conversation (3)", play.Run("frames 2"));

        // Not you also resets progress and returns to the name scene.
        play.Run("load Menu", "click SavedLevelUpdates BackToNamePlayerScene");
        Assert.Equal(0, PlayerPrefsManager.getIndexOfLevel());
        Assert.Contains("scene: PlayerName (1)", play.Run("frames 2"));

        // Holding n and then pressing r loads the conversation; n is released afterwards.
        Assert.Contains("scene: Conversation (3)", play.Run("load Menu", "key n down", "key r down", "frames 2", "key n up"));
        // The exit button, LevelManager Exit and the escape key each print quit; the last also
        // sets the engine's quit flag.
        Assert.EndsWith("quit\n", play.Run("load Menu", "click ExitGame ClickExit"));
        Assert.EndsWith("quit\n", play.Start("frames 1", "click LevelManager Exit"));
        Assert.Contains("quit", play.Start("key escape down", "frames 1"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Options_slider_moves_the_music_and_only_save_stores_the_volume_that_sound_effects_start_at()
    {
        using var play = new Play();
        var shown = play.NewPlayer("Ada", "click LevelManager LoadLevel Options", "frames 2", "slide VolumeSlider 0.8", "frames 2", "show");
        Assert.Contains("MusicManager: sound menu music volume 0.8", shown);
        // Default puts the music back to 0.5 before the save.
        Assert.Contains("MusicManager: sound menu music volume 0.5", play.Run("click Volume_Slider DefualtButton", "frames 2", "show"));
        Assert.Contains("scene: Menu (2)", play.Run("click Volume_Slider SaveAndExit", "frames 2"));
        // Save stores 0.5 and returns to the menu.
        Assert.Equal(0.5f, PlayerPrefsManager.GetMasterVolume());

        // Leaving by the menu button drops the 0.2 change.
        play.Run("load Options", "slide VolumeSlider 0.2", "frames 1", "click LevelManager LoadLevel Menu", "frames 2");
        Assert.Equal(0.5f, PlayerPrefsManager.GetMasterVolume());
        // A value of 1.5 is refused and the stored 0.5 stays.
        PlayerPrefsManager.SetMasterVolume(1.5f);
        Assert.Equal(0.5f, PlayerPrefsManager.GetMasterVolume());

        play.Run("load Game");
        // Button, bird and explosion sounds all start at the stored volume.
        Assert.Equal(0.5f, Object.FindObjectOfType<ButonSound>().GetComponent<AudioSource>().volume);
        Assert.Equal(0.5f, Object.FindObjectOfType<BirdCollisions>().audioSource().volume);
        Assert.Equal(0.5f, Object.FindObjectOfType<ButtonScript>().GetComponent<AudioSource>().volume);
        play.Run("load Cannon");
        Assert.Equal(0.5f, Object.FindObjectOfType<HT_Explode>().explosion.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void Music_plays_each_scenes_clip_in_a_loop_and_pauses_while_the_bird_game_is_paused()
    {
        using var play = new Play();
        // Each scene's clip is logged on the line after its scene line. In the bird game the music
        // is paused until its help is closed.
        var heard = play.NewPlayer("Ada", "load Conversation", "load Game", "frames 1");
        Assert.Contains("scene: Menu (2)\nsound: menu music", heard);
        Assert.Contains("scene: Conversation (3)\nsound: conversation music", heard);
        Assert.Contains("scene: Game (4)\nsound: bird game music", heard);
        Assert.True(GameObject.Find("MusicManager").GetComponent<AudioSource>().loop);
        Assert.Contains("music: paused", heard);
        Assert.Contains("music: resumed", play.Run("click HowToPlayMenus buttonClicked2", "frames 2"));
        Assert.Contains("scene: Cannon (5)\nsound: cannon game music", play.Run("load Cannon"));
        // Options reuses the menu clip.
        Assert.Contains("scene: Options (6)\nsound: menu music", play.Run("load Options"));
    }
}
