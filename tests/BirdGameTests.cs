/*
 * Plays the bird game through Play sessions, which take text commands (load a scene, run frames,
 * click a class's handler by name, press or release a key, show the screen) and return the text
 * the run produced, such as sounds, scene loads and the shown UI. InGame and Feed build the usual
 * start: a player in the game with the help closed, then worms sent by hand from the spawner. Each
 * test checks that text together with Time.timeScale and the counters of the bird's
 * BirdCollisions. Later checks in a test build on the state the earlier steps left, so their order
 * matters.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class BirdGameTests
{
    // A new player in the bird game with the help closed; the random worm spawner is kept still so
    // that the test's own worms, made by the spawner's Spawn, are the only ones.
    static Play InGame(bool randomWorms = false)
    {
        var play = new Play();
        // buttonClicked2 is the click that closes the help, as the first test shows, and the frame
        // after it lets time run again.
        play.NewPlayer("Ada", "load Game", "frames 1", "click HowToPlayMenus buttonClicked2", "frames 1");
        Object.FindObjectOfType<WormSpawning>().enabled = randomWorms;
        return play;
    }

    // Sends worms (0 good, 1 bad) from the spawner and lets them fly to the bird.
    static string Feed(Play play, params int[] worms)
    {
        var spawner = Object.FindObjectOfType<WormSpawning>();
        foreach (var worm in worms) spawner.Spawn(spawner.worms[worm]);
        // The returned text holds the sounds of the hits, which the tests look for and count.
        return play.Run("frames 280");
    }

    static BirdCollisions Bird => Object.FindObjectOfType<BirdCollisions>();
    /// <summary>
    /// The invariant culture reads the dot in shown numbers such as -0.36 whatever the machine's
    /// locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
    /// <summary>
    /// Escaping makes a part such as "sound: hurt" match literally; matches never overlap.
    /// </summary>
    static int Count(string text, string part) => Regex.Matches(text, Regex.Escape(part)).Count;

    [Fact]
    public void Help_stops_time_and_music_until_closed_and_the_help_button_or_the_store_stop_it_again()
    {
        using var play = new Play();
        var shown = play.NewPlayer("Ada", "load Game", "frames 1", "show");
        Assert.Contains("HowToPlay1:", shown);
        Assert.Contains("music: paused", shown);
        Assert.Equal(0, Time.timeScale);
        // buttonClicked pages forward to the second help page.
        Assert.Contains("HowToPlay2:", play.Run("click HowToPlayMenus buttonClicked", "frames 1", "show"));

        shown = play.Run("click HowToPlayMenus buttonClicked2", "frames 2", "show");
        Assert.DoesNotContain("HowToPlay", shown);
        Assert.Contains("music: resumed", shown);
        Assert.Equal(1, Time.timeScale);

        shown = play.Run("click HowToPlayMenus helpButton", "frames 1", "show");
        Assert.Contains("HowToPlay1:", shown);
        Assert.Equal(0, Time.timeScale);
        play.Run("click HowToPlayMenus buttonClicked", "click HowToPlayMenus buttonClicked2", "frames 1");
        Assert.Equal(1, Time.timeScale);

        // Opening the store stops time, as the help does.
        play.Run("click ButtonScript GoToStore", "frames 1");
        Assert.Equal(0, Time.timeScale);
        // The store is left through the fail screen: GoToFailScreen, then
        // CheckIfHealthGreaterThanOne, which goes back to play and sets time running when the
        // player may go on.
        play.Run("click ButtonScript GoToFailScreen", "click ButtonScript CheckIfHealthGreaterThanOne", "frames 1");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Arrow_keys_fly_the_bird_at_five_units_a_second_inside_its_box_while_the_background_scrolls()
    {
        using var play = InGame();
        var bird = GameObject.Find("Player").transform;
        // The right key raises x: after 12 frames the bird is at -5, and 60 frames later it has
        // stopped at -4, the right edge of its box.
        play.Run("key right down", "frames 12");
        Assert.Equal(-5, bird.position.x, 3);
        Assert.Contains("Player: at -4,-0.36", play.Run("frames 60", "key right up", "key up down", "frames 200", "show"));
        play.Run("key up up", "key left down", "key down down", "frames 200");
        // Left and down take it to the opposite corner, (-9, -4.53); the stub's Vector3 equality
        // allows a small tolerance.
        Assert.Equal(new Vector3(-9, -4.53f, 0), bird.position);
        // The texture offset follows game time at 0.05 a second, so at 8 seconds it is 0.4.
        Assert.Equal(Time.time * 0.05f, GameObject.Find("Background").GetComponent<Renderer>().material.mainTextureOffset.x, 4);
        // Proves that time ran, so the offset check is not a comparison of two zeros.
        Assert.True(Time.time > 7);
    }

    [Fact]
    public void Random_worms_fly_from_the_spawner_past_a_high_bird_to_the_edge_and_into_a_low_one()
    {
        using var play = InGame(randomWorms: true);
        // Held up for 60 frames the bird sits high, and in the next 1500 frames worms of both
        // kinds pass it to the edge without touching it.
        play.Run("key up down", "frames 60", "key up up", "frames 1500");
        var edge = Object.FindObjectOfType<DeletedItems>();
        Assert.True(edge.getGoodWormOutOfBound() > 0 && edge.getBadWormOutOfBound() > 0);
        Assert.Equal(0, Bird.getGoodCollideWorms() + Bird.getBadCollideWorms());
        // Worms that reach the edge are gone, so every worm still in play is right of x -13.
        Assert.All(Engine.Components.OfType<WormMovements>(), worm => Assert.True(worm.transform.position.x > -13));

        // A player who reads where each worm is and what it is flies down to the good ones and up over
        // the bad ones, and closes the tips that open.
        string held = "up";
        // 600 looks of three frames each make 1800 frames of steering.
        for (int look = 0; look < 600; look++)
        {
            var shown = play.Run("frames 3", "show");
            if (shown.Contains("TipHeader")) play.Run("click TipsClient disableTips");
            // Keeps the nearest worm still right of x -7, the one the bird meets next; with no
            // worm ahead the default tuple has a null tag, which counts as bad and calls for up.
            var next = Regex.Matches(shown, @"Worm\(Clone\): (Good|Bad) at (-?[\d.]+),").Select(m => (x: Number(m.Groups[2].Value), tag: m.Groups[1].Value))
                .Where(worm => worm.x > -7).OrderBy(worm => worm.x).FirstOrDefault();
            float y = Number(Regex.Match(shown, @"Player: at -?[\d.]+,(-?[\d.]+)").Groups[1].Value);
            // A good worm nearer than x -2.5 calls for down until the bird is below y -2.8, then
            // no key; anything else calls for up. A good worm at -3 with the bird at y -1 gives
            // down.
            string want = next.tag == "Good" && next.x < -2.5f ? (y > -2.8f ? "down" : null) : "up";
            // Keys change only when the wanted one differs from the held one.
            if (want == held) continue;
            // Releases the held key before pressing the wanted one, with an empty command where
            // there is none.
            play.Run(held == null ? "" : $"key {held} up", want == null ? "" : $"key {want} down");
            held = want;
        }
        Assert.True(Bird.getGoodCollideWorms() > 1);
        Assert.Equal(0, Bird.getBadCollideWorms());
        // Releases both keys, since the loop may end with either held.
        play.Run("key up up", "key down up");

        // Thirty frames of down leave the bird low, where worms of both kinds fly into it.
        var heard = play.Run("key down down", "frames 30", "key down up", "frames 1500");
        Assert.True(Bird.getGoodCollideWorms() > 0 && Bird.getBadCollideWorms() > 0);
        Assert.Contains("sound: eat", heard);
        Assert.Contains("sound: hurt", heard);
    }

    [Fact]
    public void Good_worms_give_half_then_whole_snacks_and_a_streak_bad_ones_cost_health_and_zero_health_fails()
    {
        using var play = InGame();
        // The first good worm of a streak gives half a snack and each further one a whole: 0.5,
        // then 1.5.
        Assert.Contains("sound: eat", Feed(play, 0));
        Assert.Equal(0.5f, Bird.getSnack());
        Feed(play, 0);
        Assert.Equal(1.5f, Bird.getSnack());
        // A bad worm costs one of the five health and ends the streak, so the next good worm gives
        // half again: 1.5 + 0.5 = 2.
        Assert.Contains("sound: hurt", Feed(play, 1));
        Assert.Equal(4, Bird.getHealth());
        Feed(play, 0);
        Assert.Equal(2f, Bird.getSnack());

        var shown = play.Run("show");
        Assert.Contains("Streak: \"1\"", shown);
        Assert.Contains("GoodWorms: \"3\"", shown);
        Assert.Contains("BadWorms: \"1\"", shown);
        Assert.Contains("Snacks: \"2\"", shown);
        Assert.Contains("HealthText: \"4\"", shown);
        Assert.DoesNotContain("FailScreen", shown);

        // Four bad worms take health from 4 to 0: the first three sound hurt, and the one reaching
        // zero sounds fail and opens the fail screen with time stopped.
        shown = Feed(play, 1, 1, 1, 1) + play.Run("show");
        Assert.Equal(3, Count(shown, "sound: hurt"));
        Assert.Contains("sound: fail", shown);
        Assert.Contains("HealthText: \"0\"", shown);
        Assert.Contains("FailScreen:", shown);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Each_streak_of_three_opens_the_next_tip_and_closing_them_starts_wheels_birds_the_timer_and_then_the_win()
    {
        using var play = InGame();
        // Three good worms in a row make a streak of three, which opens the first tip and stops
        // time.
        var shown = Feed(play, 0, 0, 0) + play.Run("show");
        Assert.Contains("TipHeader: \"Tip #1: Never send your password in email\"", shown);
        Assert.Contains("TipReward: \"You have been rewarded 1 health. GOOD JOB!\"", shown);
        Assert.Contains("TipAwards: \"Health: 1\"", shown);
        Assert.Equal(0, Time.timeScale);
        shown = play.Run("click TipsClient disableTips", "frames 1", "show");
        // TipCount stays on screen, so it is cut from the text before checking that no tip is
        // left.
        Assert.DoesNotContain("Tip", shown.Replace("TipCount", ""));
        // Each closed tip moves the progress slider a fifth, reaching 1 after the fifth.
        Assert.Contains("Progress: slider 0.2", shown);
        Assert.Equal(1, Time.timeScale);

        // Shows before closing, so the text holds the second tip.
        shown = Feed(play, 0, 0, 0) + play.Run("show", "click TipsClient disableTips");
        Assert.Contains("TipHeader: \"Tip #2: Don’t trust the display name\"", shown);
        Assert.Contains("TipAwards: \"Snacks: 1\"", shown);
        // The timer has not started after two tips; it appears once the third is closed.
        Assert.DoesNotContain("Timer", shown);
        Assert.Contains("Timer: \"69\"", Feed(play, 0, 0, 0) + play.Run("click TipsClient disableTips", "frames 60", "show"));
        Assert.Contains("Timer: \"44\"", Feed(play, 0, 0, 0) + play.Run("click TipsClient disableTips", "frames 60", "show"));

        shown = Feed(play, 0, 0, 0) + play.Run("show");
        Assert.Contains("TipHeader: \"Tip #5: Not sure if it is a Phish? Contact IT\"", shown);
        Assert.DoesNotContain("WinMenu", shown);
        // The win comes after the last tip is closed, and over 120 frames its sound plays once.
        shown = play.Run("click TipsClient disableTips", "frames 120", "show");
        Assert.Contains("WinMenu:", shown);
        Assert.Contains("Progress: slider 1", shown);
        Assert.Equal(1, Count(shown, "sound: win"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("scene: Cannon (5)", play.Run("click LevelManager LoadNextLevel", "frames 3"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void The_timer_counts_down_in_red_from_ten_and_fails_at_zero_and_the_store_sells_time_with_health()
    {
        using var play = InGame();
        // Three streaks of three open and close three tips, which starts the timer.
        for (int tip = 1; tip <= 3; tip++)
        {
            Feed(play, 0, 0, 0);
            play.Run("click TipsClient disableTips");
        }
        Assert.Contains("Timer: \"69\" color 0,1,0,1", play.Run("frames 60", "show"));
        Assert.Contains("StoreText: \"2 snacks buy 1 health and 5 seconds, or 10 seconds at full health.\"", play.Run("click ButtonScript GoToStore", "frames 1", "show"));
        var (snacks, time) = (Bird.getSnack(), Bird.getTime());
        play.Run("click ButtonScript BuyHealth");
        Assert.Equal(time + 10, Bird.getTime());
        // setHealth adds its argument: the second purchase ends at 4 health, so it began from 5
        // less 2 and added 5 seconds, making 15 in all, and two purchases at 2 snacks cost 4.
        Bird.setHealth(-2);
        play.Run("click ButtonScript BuyHealth");
        Assert.Equal((time + 15, 4, snacks - 4), (Bird.getTime(), Bird.getHealth(), Bird.getSnack()));

        // setTime sets the value outright: 11 seconds shows as 10 two frames later, in red.
        Bird.setTime(11);
        var shown = play.Run("click ButtonScript GoToFailScreen", "click ButtonScript CheckIfHealthGreaterThanOne", "frames 2", "show");
        Assert.Contains("Timer: \"10\" color 1,0,0,1", shown);
        // At a sixtieth of a second a frame, 660 frames cover those 11 seconds, and at zero the
        // game fails.
        shown = play.Run("frames 660", "show");
        Assert.Contains("sound: fail", shown);
        Assert.Contains("Timer: \"0\"", shown);
        Assert.Contains("FailScreen:", shown);
        // With no time left, continuing keeps the fail screen even though health is 4.
        Assert.Contains("FailScreen:", play.Run("click ButtonScript CheckIfHealthGreaterThanOne", "show"));
    }

    [Fact]
    public void The_fail_screen_dims_what_cannot_be_used_the_store_sells_health_and_restart_works_only_when_nothing_else_can()
    {
        using var play = InGame();
        // Two good worms give 1.5 snacks, short of the 2 a health costs, and five bad worms empty
        // the health.
        Feed(play, 0, 0);
        var shown = Feed(play, 1, 1, 1, 1, 1) + play.Run("frames 1", "show");
        Assert.Contains("FailContinue: image alpha 0.3", shown);
        Assert.Contains("StoreButton: image alpha 0.3", shown);
        Assert.Contains("RestartButton: image alpha 1", shown);
        // With too few snacks the store does not open.
        Assert.DoesNotContain("StoreText", play.Run("click ButtonScript GoToStore", "click ButtonScript CheckIfHealthGreaterThanOne", "frames 1", "show"));
        // Restart reloads the game scene, which opens with the help shown and a new spawner, hence
        // the next two lines.
        Assert.Contains("scene: Game (4)", play.Run("click ButtonScript RestartStage", "frames 2"));

        play.Run("click HowToPlayMenus buttonClicked2", "frames 1");
        Object.FindObjectOfType<WormSpawning>().enabled = false;
        // This time the snacks reach 2 (0.5 + 1, then 0.5 after a bad worm breaks the streak), and
        // four more bad worms take health from 4 to 0.
        Feed(play, 0, 0);
        Feed(play, 1);
        Feed(play, 0);
        Feed(play, 1, 1, 1, 1);
        // Restart does nothing while the store can still sell health.
        Assert.DoesNotContain("scene:", play.Run("click ButtonScript RestartStage", "frames 2"));
        shown = play.Run("click ButtonScript GoToStore", "frames 1", "show");
        // No tip has opened here and the timer has not started, and the offer names no seconds.
        Assert.Contains("StoreText: \"2 snacks buy 1 health.\"", shown);
        Assert.Contains("StoreSnacks: \"2\"", shown);
        // Buying takes the 2 snacks for 1 health, which undims continue; time stays stopped until
        // continue is clicked.
        shown = play.Run("click ButtonScript BuyHealth", "click ButtonScript GoToFailScreen", "frames 1", "show");
        Assert.Contains("sound: buy", shown);
        Assert.Contains("HealthText: \"1\"", shown);
        Assert.Contains("Snacks: \"0\"", shown);
        Assert.Contains("FailContinue: image alpha 1", shown);
        Assert.Equal(0, Time.timeScale);
        shown = play.Run("click ButtonScript CheckIfHealthGreaterThanOne", "frames 2", "show");
        Assert.DoesNotContain("FailScreen", shown);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Wheels_and_enemy_birds_fly_left_a_bird_over_the_player_drops_its_weight_and_every_second_hit_costs_health()
    {
        using var play = InGame();
        // Two closed tips start the wheels and enemy birds.
        for (int tip = 1; tip <= 2; tip++)
        {
            Feed(play, 0, 0, 0);
            play.Run("click TipsClient disableTips");
        }
        // In 480 frames the bird is hit once: the hurt sound plays but health stays 5, as only
        // every second hit costs one.
        var heard = play.Run("frames 480");
        Assert.Equal(1, Count(heard, "sound: hurt"));
        Assert.Equal(5, Bird.getHealth());
        var enemy = Object.FindObjectOfType<EnemyBirdMovements>();
        var weight = enemy.GetComponentInChildren<Projectile>().transform;
        float x = enemy.transform.position.x;
        // Over 30 frames the enemy moves 1.5 left, carrying its weight 0.6 below it.
        play.Run("frames 30");
        var wheel = Object.FindObjectOfType<Wheel_Rotation>().transform.position;
        Assert.True(wheel.x < 9 && wheel.y == -3);
        Assert.Equal(x - 1.5f, enemy.transform.position.x, 3);
        Assert.Equal(enemy.transform.position + new Vector3(0, -0.6f, 0), weight.position);
        Assert.False(enemy.gethasDetectBird());

        // Once the enemy detects the bird it drops the weight, which is destroyed, and this second
        // hit takes health to 4.
        heard = play.Run("frames 270");
        Assert.True(enemy.gethasDetectBird());
        // A destroyed object converts to false.
        Assert.False(weight);
        Assert.Equal(1, Count(heard, "sound: hurt"));
        Assert.Equal(4, Bird.getHealth());
    }
}
