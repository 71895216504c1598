/*
 * Drives the game end to end with text scripts. Play.Run takes commands such as "wait" with
 * seconds, "tap" and "swipe" with an object's name and a drag, and "ui" with an object and a name,
 * while Play.More appends commands to the scene already running. Both return the text the stubs
 * printed, which is where calls to the Android activity, Social, Handheld and Application show up.
 * Assertions then read the status line from Game.Show, objects found by name, and static fields of
 * the game's classes directly. PlayerPrefs and the object list are static in the stubs, so values
 * written by one step stay visible to the following steps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, through the scene as the example builds it.</summary>
public class JobTests
{
    [Fact]
    public void Start_brings_up_the_main_menu_with_music_sound_and_banner()
    {
        // The 0.7 second wait lets startup run, after which the status line must show screen 0
        // with nothing loaded and the banner call must already be in the printed log.
        string log = Play.Run("wait 0.7");
        Assert.NotNull(GameObject.Find("Menu(Clone)"));
        Assert.True(GameObject.Find("menuMusic").GetComponent<AudioSource>().isPlaying);
        Assert.True(GameObject.Find("MenuAudio").GetComponent<AudioSource>().isPlaying);
        Assert.StartsWith("screen 0 | slot 0 | ammo 0/0 | canvas off | camera 5 | time 1 | mirror off", Game.Show());
        Assert.Contains("Android currentActivity.ShowBanner()", log);
    }

    [Fact]
    public void Weapons_button_opens_the_wheel()
    {
        // The 0.5 second waits let the menu appear before the tap and let the wheel replace it
        // afterwards; the wheel opens on slot 5 and the menu clone is gone.
        Play.Run("wait 0.5", "tap HandGunsButtOn", "wait 0.5");
        Assert.StartsWith("screen 1 | slot 5 | ammo 0/0 | canvas left", Game.Show());
        Assert.NotNull(GameObject.Find("MeniRotate(Clone)"));
        Assert.Null(GameObject.Find("Menu(Clone)"));
    }

    [Fact]
    public void Wheel_swipe_steps_the_slot_and_a_press_opens_that_weapon()
    {
        // Play.Weapon(6) is the script that reaches weapon 6 from the wheel; the loaded clone is
        // named after its slot, it shows 5 of 5 rounds, and the slot's clone name is also passed
        // in the analytics call.
        string log = Play.Run(Play.Weapon(6));
        Assert.StartsWith("screen 2 | slot 6 | ammo 5/5 | canvas panelAnim", Game.Show());
        Assert.NotNull(GameObject.Find("6(Clone)"));
        Assert.Contains("callFlurry_single(Redni Broj:6(Clone))", log);
        Assert.Contains("Android currentActivity.reklama_Home()", log);
    }

    [Fact]
    public void Fire_button_shoots_a_chambered_round()
    {
        // Play.Pistol opens weapon 4 with the flash and vibrate settings switched on first, so one
        // shot must print Handheld.Vibrate and put the muzzle flash under FireHold; the count goes
        // from 7 to 6 and the total to 1.
        string log = Play.Run(Play.Pistol("ui Canvas flash", "ui Canvas vibr", Play.Fire, Play.Release));
        Assert.Contains("ammo 6/7", Game.Show());
        Assert.Equal(1, _gplay.ukupnometkova);
        Assert.NotNull(GameObject.Find("caura(Clone)"));
        Assert.Equal("FireHold", GameObject.Find("fire(Clone)").transform.parent.name);
        Assert.Contains("Handheld.Vibrate", log);
    }

    [Fact]
    public void Slide_chambers_magazine_button_reloads_and_safety_button_blocks()
    {
        // Weapon 4 opens at 7 of 7 with nothing chambered, so the first press leaves 7 of 7. A
        // left slide swipe, a shot and the magazine button leave 0 of 7. A second magazine press
        // plus repetir restore 7 of 7, and with KocnMod switched on the last press fires nothing,
        // so the total stays at 1.
        Play.Run(Play.Weapon(4, Play.Fire, Play.Release));
        Assert.Contains("ammo 7/7", Game.Show());
        Play.More("swipe slide -200 0", Play.Fire, Play.Release, "ui Canvas dugme");
        Assert.Contains("ammo 0/7", Game.Show());
        Play.More("ui Canvas dugme", "ui Canvas repetir", "ui Canvas KocnMod", Play.Fire, Play.Release);
        Assert.Contains("ammo 7/7 | canvas panelAnim | camera 5 | time 1 | mirror off | safety on", Game.Show());
        Assert.Equal(1, _gplay.ukupnometkova);
    }

    [Fact]
    public void Sniper_bolt_and_rack_button_each_take_a_round()
    {
        // Ammo starts at 5 of 5; after two presses around one bolt cycle, only one shot is counted
        // and the magazine is down to 4 of 5.
        Play.Run(Play.Weapon(6, "ui Canvas KocnMod", Play.Fire, "swipe bolt -200 0", "swipe bolt 200 0", Play.Fire, Play.Release));
        Assert.Equal(1, _gplay.ukupnometkova);
        Assert.True(Control_Rifle.shooted);
        Assert.Contains("ammo 4/5", Game.Show());

        // Each repetir rack followed by a shot takes one round: three cycles give 2 of 5, and of
        // six cycles only five can fire, so the total stops at 5 with 0 of 5.
        string[] rackAndShot = { "ui Canvas repetir", Play.Fire, Play.Release };
        Play.Run(Play.Weapon(6, "ui Canvas KocnMod"));
        for (int i = 0; i < 3; i++) Play.More(rackAndShot);
        Assert.Contains("ammo 2/5", Game.Show());
        for (int i = 0; i < 3; i++) Play.More(rackAndShot);
        Assert.Equal(5, _gplay.ukupnometkova);
        Assert.Contains("ammo 0/5", Game.Show());
    }

    [Fact]
    public void Fire_selector_moves_locked_semi_auto_and_auto_fires_while_held()
    {
        // Weapon 9 first needs its handle swiped back. One downward selector swipe clears
        // kocnicaOn without setting rafalBo, a second sets rafalBo, and holding fire for 0.5
        // seconds then counts 4 shots, taking 30 down to 26.
        Play.Run(Play.Weapon(9, "swipe handle -200 0", "swipe kocnica 0 100"));
        Assert.False(Control_Rifle.kocnicaOn);
        Assert.False(Control_Rifle.rafalBo);
        Play.More("swipe kocnica 0 100", Play.Fire, "wait 0.5", Play.Release, "wait 0.5");
        Assert.True(Control_Rifle.rafalBo);
        Assert.Equal(4, _gplay.ukupnometkova);
        Assert.Contains("ammo 26/30", Game.Show());

        // On weapon 4 the selector swipes only switch its Animator between kocnicaOff and kocnica.
        Play.Run(Play.Weapon(4, "swipe kocnica 0 100"));
        Assert.Equal("kocnicaOff", GameObject.Find("kocnica").GetComponent<Animator>().state);
        Play.More("swipe kocnica 0 -100");
        Assert.Equal("kocnica", GameObject.Find("kocnica").GetComponent<Animator>().state);
    }

    [Fact]
    public void M32_launches_explodes_later_and_steps_the_cylinder()
    {
        // With the lock still on, the first press plays Locked. After KocnMod, a press plays
        // Launch, steps vulcan_cyl to 1 and leaves 5 in M32_bullets, and Explode is only heard
        // after the 1.2 second pause.
        Play.Run(Play.Weapon(10, "ui Canvas revPucaj"));
        AudioSource trigger = GameObject.Find("trigger").GetComponent<AudioSource>();
        Assert.Equal("Locked", trigger.lastOneShot.name);
        Play.More("ui Canvas KocnMod", "ui Canvas revPucaj");
        Assert.Equal("Launch", trigger.lastOneShot.name);
        Assert.True(GameObject.Find("eff_pucaj").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(1, vulcan_cyl.pozicija);
        Assert.Equal(5, M32_bullets.Bullets);
        Play.More("ui Canvas revPucajStop", "wait 1.2");
        Assert.Equal("Explode", trigger.lastOneShot.name);
        Assert.Equal(-2, GameObject.Find("trigger").GetComponent<Animation>()["trigger_back"].speed);
        // Of the six further press-and-release pairs, five use up the remaining rounds and bring
        // pozicija to 6, and the last one plays Locked again.
        for (int i = 0; i < 6; i++) Play.More("ui Canvas revPucaj", "ui Canvas revPucajStop");
        Assert.Equal("Locked", trigger.lastOneShot.name);
        Assert.Equal(6, vulcan_cyl.pozicija);
    }

    [Fact]
    public void Settings_panel_hides_the_weapon_and_its_toggles_switch()
    {
        // Opening settings sets the weapon's x scale to 0, and closing it restores 1. Each toggle
        // is pressed once to switch it on; rafalFast sets rafalFloat to 0.07, rafalSlow sets 0.25,
        // and a later rafal press gives 0.15.
        Play.Run(Play.Pistol("ui Canvas settings"));
        Assert.Equal(0, GameObject.Find("4(Clone)").transform.localScale.x);
        Assert.Contains("canvas settings", Game.Show());
        Play.More("ui Canvas slowMo", "ui Canvas ammo", "ui Canvas vibr", "ui Canvas flash", "ui Canvas mirror", "ui Canvas rafal", "ui Canvas rafalFast");
        Assert.True(_gameControl.slowmo && _gameControl.ammo && _gameControl.vibrate && _gameControl.flash && _gameControl.rafal);
        Assert.Equal(0.07f, Control.rafalFloat);
        Play.More("ui Canvas rafalSlow", "ui Canvas settingsOff");
        Assert.Equal(0.25f, Control.rafalFloat);
        Assert.Equal(1, GameObject.Find("4(Clone)").transform.localScale.x);
        Assert.Contains("canvas panelAnim | camera 5 | time 1 | mirror on", Game.Show());
        // Turning the toggle's object off and on again must leave isOn true, since the mirror
        // setting was switched on above.
        GameObject toggle = GameObject.Find("MirrorToggle");
        toggle.SetActive(false);
        toggle.SetActive(true);
        Assert.True(toggle.GetComponent<UnityEngine.UI.Toggle>().isOn);
        Play.More("ui Canvas rafal");
        Assert.Equal(0.15f, Control.rafalFloat);
    }

    [Fact]
    public void Zoom_frames_the_weapon_and_zooms_back()
    {
        // Zooming changes the status camera field from 5 to 3.1 and moves the weapon to (2.50,
        // -0.20, 0.00). These strings match the invariant two-decimal format of the stub's
        // Vector3.ToString, so they don't depend on the machine's culture.
        Play.Run(Play.Weapon(4, "ui Zoom klik_zoom"));
        Assert.Contains("camera 3.1", Game.Show());
        Assert.Equal("(2.50, -0.20, 0.00)", GameObject.Find("4(Clone)").transform.localPosition.ToString());
        Play.More("ui Zoom klik_zoom");
        Assert.Contains("camera 5", Game.Show());
        Assert.Equal("(0.00, 0.00, 0.00)", GameObject.Find("4(Clone)").transform.localPosition.ToString());
    }

    [Fact]
    public void Home_saves_and_reports_the_total_and_back_returns_to_the_wheel_slot()
    {
        // One shot then Home must save 1 under ukupnometkova and report it to the placeholder
        // board; the weapon clone is gone and the menu is back.
        string log = Play.Run(Play.Pistol(Play.Fire, Play.Release, "ui Canvas Home", "wait 0.5"));
        Assert.StartsWith("screen 0", Game.Show());
        Assert.Null(GameObject.Find("4(Clone)"));
        Assert.NotNull(GameObject.Find("Menu(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("ukupnometkova"));
        Assert.Contains("Social.ReportScore 1 to YOUR_LEADERBOARD_ID", log);

        // From weapon 7, back returns to the wheel on the same slot, still showing 7 of 7, and
        // prints no HideBanner call; info then sets infoOn and shows the info panel.
        Play.Run(Play.Weapon(7));
        Assert.DoesNotContain("HideBanner", Play.More("ui Canvas back", "wait 0.5"));
        Assert.StartsWith("screen 1 | slot 7 | ammo 7/7 | canvas left", Game.Show());
        Play.More("ui Canvas info");
        Assert.True(guicontrol.infoOn);
        Assert.Contains("canvas InfoPanel", Game.Show());
    }

    [Fact]
    public void Purchase_stops_ads_and_banners_and_restore_leaves_the_app_unpaid()
    {
        // Kupljena sets kupljenaAplikacija to 1, so opening weapon 4 and going Home afterwards
        // prints no ad or banner call. restorePurchase with nothing owned clears both flags and
        // sets the pref back to 0; Ponistena from the wheel leaves no kupiti key and returns to
        // screen 0.
        Play.Run("wait 0.5", "ui TheGame Kupljena");
        Assert.Equal(1, PlayerPrefs.GetInt("kupljenaAplikacija"));
        string log = Play.More(Play.Weapon(4, "ui Canvas Home", "wait 0.5"));
        Assert.DoesNotContain("reklama_Home", log);
        Assert.DoesNotContain("ShowBanner", log);
        Assert.Contains("KUPLJENA", log);

        log = Play.More("ui Canvas restorePurchase");
        Assert.Contains("Store: RestorePurchases: nothing owned", log);
        Assert.False(detectSwipe.kupljenaApp || _buysetup.isbought);
        Assert.Equal(0, PlayerPrefs.GetInt("kupljenaAplikacija"));

        Play.More("tap HandGunsButtOn", "wait 0.5", "ui TheGame Ponistena", "wait 0.5");
        Assert.False(PlayerPrefs.HasKey("kupiti"));
        Assert.StartsWith("screen 0", Game.Show());
    }

    [Fact]
    public void Saved_total_and_purchase_are_where_the_next_start_begins()
    {
        Play.Run(Play.Pistol(Play.Fire, Play.Release, "ui Canvas Home", "ui TheGame Kupljena"));
        // restart runs before weapon 4 is reached again; the total of 1 and the purchase saved
        // before it carry over, so no reklama_Home call appears.
        string log = Play.More(new[] { "restart" }.Concat(Play.Weapon(4)).ToArray());
        Assert.Equal(1, _gplay.ukupnometkova);
        Assert.True(detectSwipe.kupljenaApp);
        Assert.DoesNotContain("reklama_Home", log);
    }

    [Fact]
    public void Share_rate_more_url_and_ads_call_the_activity()
    {
        // Each button's activity call is checked by name, and the URL passes through Otvori_URL to
        // Application.OpenURL unchanged.
        string log = Play.Run("ui Canvas share", "ui Canvas rate", "ui Canvas more", "ui Canvas Otvori_URL https://example.org", "ui Canvas PozoviReklamu", "ui Canvas reklama", "wait 0.2");
        foreach (string call in new[] { "Share()", "Rate()", "moreApps()", "reklama_Home_NoAdmob()", "reklama_Home()" })
            Assert.Contains("Android currentActivity." + call, log);
        Assert.Contains("Application.OpenURL https://example.org", log);
    }

    [Fact]
    public void Handgun_list_steps_and_wraps_and_a_tap_opens_the_slow_motion_screen()
    {
        // gunNum starts at 3; Plus wraps it to 1 and Minus wraps it back to 3, with the 0.1 second
        // waits letting the Animator states "in" and "enter" be set.
        Play.Run("wait 0.5");
        Assert.Equal(3, _gameControl.gunNum);
        Play.More("ui Canvas Plus", "wait 0.1");
        Assert.Equal(1, _gameControl.gunNum);
        Assert.Equal("in", GameObject.Find("gun1").GetComponent<Animator>().state);
        Assert.True(GameObject.Find("gun1").GetComponent<SpriteRenderer>().enabled);
        Play.More("ui Canvas Minus", "wait 0.1");
        Assert.Equal(3, _gameControl.gunNum);
        Assert.Equal("enter", GameObject.Find("gun3").GetComponent<Animator>().state);
        // Choosing slow and tapping gun3 opens screen 3 with status time 0.25; after a second,
        // Home still brings the menu back.
        Play.More("ui Canvas slow", "tap gun3", "wait 0.6");
        Assert.Contains("screen 3", Game.Show());
        Assert.Contains("time 0.25", Game.Show());
        Play.More("wait 1", "ui Canvas Home", "wait 0.5");
        Assert.NotNull(GameObject.Find("Menu(Clone)"));
    }

    [Fact]
    public void Legacy_wheels_step_on_swipes_and_swipeXY_loads_its_slot()
    {
        // swipeMenu steps to 1 and swipeXY to 2. Each step turns about the back axis by 32.73
        // degrees, so the expected z components are those of 32.73 and 2 × 32.73 = 65.46 degrees,
        // compared to 3 decimals; tapping swipeXY then loads slot 2's clone under TheGame.
        Play.Run("wait 0.5", "swipe swipeMenu 200 0", "swipe swipeXY 200 0", "wait 0.5");
        Assert.Equal(1, swipeMenu.pozicija);
        Assert.Equal(2, swipeXY.pozicija);
        Assert.Equal(Quaternion.AngleAxis(32.73f, Vector3.back).z, GameObject.Find("swipeMenu").transform.localRotation.z, 3);
        Assert.Equal(Quaternion.AngleAxis(65.46f, Vector3.back).z, GameObject.Find("swipeXY").transform.localRotation.z, 3);
        Play.More("tap swipeXY");
        Assert.Equal("TheGame", GameObject.Find("2(Clone)").transform.parent.name);
    }
}
