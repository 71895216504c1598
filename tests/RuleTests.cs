/*
 * Each test restarts the scene with Play.Run, which clears PlayerPrefs, then continues the same
 * run with Play.More. Results are read from static fields on the game classes, from clone objects
 * found by name, from animator states and from the text of Game.Show. Because that state is static
 * and shared, the assembly attribute in Play.cs runs the tests one at a time.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void Fire_needs_a_chambered_round_the_safety_off_and_no_jam()
    {
        // The KocnMod command comes after a round is chambered and before the trigger, yet the
        // shot count must stay at 0.
        Play.Run(Play.Pistol("ui Canvas KocnMod", Play.Fire, Play.Release));
        Assert.Equal(0, _gplay.ukupnometkova);

        Play.Run(Play.Pistol("ui Canvas ammo"));
        // The 300-pair bound stops the test from looping forever if the jam flag is never set.
        for (int i = 0; i < 300 && !Control.stuck; i++) Play.More(Play.Fire, Play.Release);
        Assert.True(Control.stuck);
        // The count taken at the jam must not grow while stuck, even after a further trigger pull
        // and a 2 second wait.
        int shots = _gplay.ukupnometkova;
        Play.More(Play.Fire, Play.Release, "wait 2");
        Assert.Equal(shots, _gplay.ukupnometkova);
        Assert.Equal("Stuck", GameObject.Find("caura(Clone)").GetComponent<Animator>().state);
        // Tapping the slide clears the jam and removes the caura clone, so the next pull counts
        // exactly one more shot.
        Play.More("tap slide", "wait 0.1");
        Assert.False(Control.stuck);
        Assert.Null(GameObject.Find("caura(Clone)"));
        Play.More(Play.Fire, Play.Release);
        Assert.Equal(shots + 1, _gplay.ukupnometkova);
        Assert.Contains("ammo 7/7", Game.Show());
    }

    [Fact]
    public void Last_round_leaves_nothing_chambered_until_a_new_magazine_is_racked()
    {
        Play.Run(Play.Pistol());
        // Eight cycles give only seven shots: after the seventh, the eighth pull finds nothing
        // chambered.
        for (int i = 0; i < 8; i++) Play.More(Play.Fire, Play.Release, "ui Canvas repetir");
        Assert.Equal(7, _gplay.ukupnometkova);
        Assert.Contains("ammo 0/7", Game.Show());
        Assert.False(Control.firstRecoil);
        // Two dugme commands alone do not make the next pull fire; the count stays at 7 until
        // repetir is sent.
        Play.More("ui Canvas dugme", "ui Canvas dugme", Play.Fire);
        Assert.Equal(7, _gplay.ukupnometkova);
        Play.More("ui Canvas repetir", Play.Fire, Play.Release);
        // One shot after repetir leaves the display at 6/7.
        Assert.Contains("ammo 6/7", Game.Show());
    }

    [Fact]
    public void Burst_repeats_at_its_rate_and_stops_on_release()
    {
        // Holding the trigger for 0.3 seconds in the rafal and rafalFast modes gives five shots,
        // so 7 − 5 leaves 2/7 in the display.
        Play.Run(Play.Pistol("ui Canvas rafal", "ui Canvas rafalFast", Play.Fire, "wait 0.3", Play.Release, "wait 0.5"));
        Assert.Equal(5, _gplay.ukupnometkova);
        Assert.Contains("ammo 2/7", Game.Show());
    }

    [Fact]
    public void Selector_steps_one_position_a_swipe_both_ways_and_inverted()
    {
        // Slot 9 takes four rightward wheel swipes (9 − 5). Three upward lever swipes reach
        // semi_auto with rafalBo set, and each downward swipe steps back one position.
        Play.Run(Play.Weapon(9, "swipe kocnica 0 100", "swipe kocnica 0 100", "swipe kocnica 0 100"));
        Assert.True(Control_Rifle.rafalBo);
        Animator lever = GameObject.Find("kocnica").GetComponent<Animator>();
        Assert.Equal("semi_auto", lever.state);
        Play.More("swipe kocnica 0 -100");
        Assert.Equal("auto_semi", lever.state);
        Assert.False(Control_Rifle.rafalBo || Control_Rifle.kocnicaOn);
        Play.More("swipe kocnica 0 -100", "swipe kocnica 0 -100");
        Assert.Equal("semi_locked", lever.state);
        Assert.True(Control_Rifle.kocnicaOn);

        // With invert set, downward swipes advance the lever and upward swipes move it back toward
        // semi_locked.
        GameObject.Find("kocnica").GetComponent<tommyLock>().invert = true;
        Play.More("swipe kocnica 0 -100", "swipe kocnica 0 -100");
        Assert.Equal("semi_auto", lever.state);
        Assert.True(Control_Rifle.rafalBo);
        Play.More("swipe kocnica 0 100", "swipe kocnica 0 100");
        Assert.Equal("semi_locked", lever.state);
        Assert.True(Control_Rifle.kocnicaOn);
    }

    [Fact]
    public void Aspect_bands_set_camera_size_panel_and_wheel_scale()
    {
        // At 1280x800 (ratio 1.6) the camera size is 6 and the weapon screen uses panelAnim.
        Play.RunOn("1280x800", "wait 0.5");
        Assert.Contains("camera 6", Game.Show());
        Play.More(Play.Weapon(4));
        Assert.Contains("canvas panelAnim | camera 6", Game.Show());

        // At 1024x768 (ratio 4:3) the camera size is 7, the wheel is scaled to 0.95 and the weapon
        // screen uses panelAnim43.
        Play.RunOn("1024x768", "wait 0.5");
        Assert.Contains("camera 7", Game.Show());
        Play.More("tap HandGunsButtOn", "wait 0.5");
        Assert.Equal(0.95f, GameObject.Find("MeniRotate(Clone)").transform.localScale.x);
        Play.More("tap MeniRotate", "wait 0.6");
        Assert.Contains("canvas panelAnim43 | camera 7", Game.Show());
    }

    [Fact]
    public void Wheel_wraps_past_either_end()
    {
        // From position 5, five leftward swipes would reach 0, which wraps to 11. One rightward
        // swipe from 11 then wraps to 1.
        Play.Run("wait 0.5", "tap HandGunsButtOn", "wait 0.5");
        for (int i = 0; i < 5; i++) Play.More("swipe MeniRotate -200 0");
        Play.More("wait 0.1");
        Assert.Equal(11, swipeX.pozicija);
        Play.More("swipe MeniRotate 200 0", "wait 0.1");
        Assert.Equal(1, swipeX.pozicija);
    }

    [Fact]
    public void Escape_steps_back_from_each_screen_and_toggles_the_exit_dialog()
    {
        Play.Run(Play.Weapon(4, "key Escape", "wait 0.5"));
        Assert.StartsWith("screen 0", Game.Show());
        Assert.Null(GameObject.Find("4(Clone)"));

        Play.Run("wait 0.5", "tap HandGunsButtOn", "wait 0.5", "key Escape", "wait 0.5");
        Assert.StartsWith("screen 0", Game.Show());
        Assert.Null(GameObject.Find("MeniRotate(Clone)"));

        // Escape on the main menu hides the menu and opens the exit panel. A second Escape closes
        // the panel and brings the menu back.
        Play.More("key Escape");
        Assert.Contains("panel exit", Game.Show());
        Assert.Null(GameObject.Find("Menu(Clone)"));
        Play.More("wait 0.1", "key Escape", "wait 0.1");
        Assert.Contains("panel none", Game.Show());
        Assert.NotNull(GameObject.Find("Menu(Clone)"));
        Assert.Contains("Application.Quit", Play.More("ui TheGame ExitGame"));
    }

    [Fact]
    public void Escape_first_closes_settings_info_and_more_games()
    {
        // With settings open, Escape only closes settings, and the pistol screen stays showing.
        Play.Run(Play.Pistol("ui Canvas settings", "key Escape"));
        Assert.False(guicontrol.settingsBool);
        Assert.StartsWith("screen 2 | slot 4 | ammo 7/7 | canvas panelAnim", Game.Show());

        Play.Run("wait 0.5", "tap HandGunsButtOn", "wait 0.5", "ui Canvas info", "key Escape", "wait 0.3");
        Assert.False(guicontrol.infoOn);
        Assert.StartsWith("screen 1 | slot 5 | ammo 0/0 | canvas left", Game.Show());
        Assert.NotNull(GameObject.Find("MeniRotate(Clone)"));

        Play.More("ui moreGamesPanel SetActive true", "ui Canvas mGamesBoolTRUE", "wait 0.2", "key Escape", "wait 0.2");
        Assert.StartsWith("screen 1", Game.Show());
        Assert.Contains("panel none", Game.Show());

        // More-games is opened on the main menu before the wheel, and a single Escape still
        // returns to screen 0 with the panel closed.
        Play.Run("wait 0.5", "ui moreGamesPanel SetActive true", "ui Canvas mGamesBoolTRUE", "wait 0.2", "tap HandGunsButtOn", "wait 0.5", "key Escape", "wait 0.2");
        Assert.StartsWith("screen 0", Game.Show());
        Assert.Contains("panel none", Game.Show());
        Assert.NotNull(GameObject.Find("Menu(Clone)"));

        Play.Run("wait 0.5", "ui Canvas info", "key Escape", "wait 0.3");
        Assert.False(guicontrol.infoOn);
        // Run cleared PlayerPrefs, so these two values reflect only this run.
        Assert.Equal(0, PlayerPrefs.GetInt("Ogled"));
        Assert.False(PlayerPrefs.HasKey("Ogl"));
    }

    [Fact]
    public void Every_fourth_Home_shows_an_ad_unless_bought()
    {
        string log = Play.Run(Play.Weapon(4, "ui Canvas Home", "ui Canvas Home", "ui Canvas Home", "wait 0.2"));
        // The log captured by Play.Run must contain exactly one ad call for the three Home
        // presses.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(log, "reklama_Home\\(\\)"));
        log = Play.More("ui Canvas Home", "wait 0.2");
        Assert.Contains("reklama_Home()", log);
        log = Play.More("ui TheGame Kupljena", "ui Canvas Home", "ui Canvas Home", "ui Canvas Home", "ui Canvas Home", "wait 0.2");
        Assert.DoesNotContain("reklama_Home()", log);
    }

    [Fact]
    public void Zoom_keeps_the_mirror_and_frames_slot_1_closer()
    {
        // With the mirror on, slot 1 zooms to camera size 2.8 and sits at a fixed local position.
        // A second zoom returns the size to 5 and keeps the mirror on.
        Play.Run(Play.Weapon(1, "ui Canvas mirror", "ui Zoom klik_zoom"));
        Assert.Contains("camera 2.8 | time 1 | mirror on", Game.Show());
        Assert.Equal("(1.90, 0.10, 0.00)", GameObject.Find("1(Clone)").transform.localPosition.ToString());
        Play.More("ui Zoom klik_zoom");
        Assert.Contains("camera 5 | time 1 | mirror on", Game.Show());
    }
}
