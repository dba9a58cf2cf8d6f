/*
 * Checks the splash, site lock, menus, version gate, fly-through pads and level-select screens.
 * Each test sets the screen size, the static flags on mpmaster and spmaster, and a WebHost that
 * serves version text, then clicks GUI coordinates or places a Player on trigger pads, and finally
 * checks which level loads. Most clicks use fractions of a 1024x768 or 1280x720 screen plus a few
 * pixels so they land inside a button. Gate resets Host after each case and Pick resets before
 * each case, so several cases can run in one test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
    static void Click(float x, float y)
    {
        // The extra frame lets the menu's GUI pass handle the click before the test asserts
        // anything.
        Host.Click(x, y);
        Host.Step();
    }

    static GameObject Splash()
    {
        // The splash gets a camera tagged MainCamera and a renderer whose material alpha the test
        // reads.
        var cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        var go = new GameObject("splash");
        go.AddComponent<Renderer>();
        go.AddComponent<splash>();
        return go;
    }

    [Fact]
    public void Splash_sets_aspect_fades_and_goes_to_menu()
    {
        var go = Splash();
        Host.Step();
        // On the default screen the aspect code is "43", and the first frame leaves the alpha at
        // 0.03.
        Assert.Equal("43", mpmaster.camaspect);
        Assert.Equal(0.03f, go.renderer.material.color.a, 3);
        // UntilLevel returns the time until a load, which for the splash is between 3.0 and 3.1
        // seconds.
        float took = UntilLevel();
        Assert.InRange(took, 3.0f, 3.1f);
        Levels("menu");
    }

    [Fact]
    public void Splash_aspect_table_and_build_branches()
    {
        // Each case resets, sets the screen size, and expects an aspect code: 1280x720 gives
        // "169", 1280x1024 gives "54", 960x640 gives "32" and 1280x800 gives "1610".
        foreach (var (w, h, aspect) in new[] { (1280, 720, "169"), (1280, 1024, "54"), (960, 640, "32"), (1280, 800, "1610") })
        {
            Host.Reset();
            Host.ScreenWidth = w; Host.ScreenHeight = h;
            Splash();
            Host.Step();
            Assert.Equal(aspect, mpmaster.camaspect);
        }
        // In demo builds the splash goes to a different menu level, chosen by the mobile flag.
        mpmaster.demo = true;
        foreach (var (mobile, level) in new[] { (false, "menuspmp"), (true, "menuspmpmobile") })
        {
            Host.Reset();
            mpmaster.mobile = mobile;
            Splash();
            UntilLevel();
            Levels(level);
        }
    }

    [Fact]
    public void Splash_version_check_with_reporting_on()
    {
        // With reporting on, the splash reads the version. A matching answer leads to the menu.
        // The text "0.9" or an unreachable host leads to the version level, with check holding the
        // text received, or empty when the host is down.
        mpmaster.report = true;
        using (new WebHost())
        {
            Splash();
            UntilLevel();
            Levels("menu");
            Assert.Equal(mpmaster.version, mpmaster.check);
        }
        Host.Reset();
        using (new WebHost("0.9"))
        {
            Splash();
            UntilLevel();
            Levels("version");
            Assert.Equal("0.9", mpmaster.check);
        }
        Host.Reset();
        WebHost.Down();
        Splash();
        UntilLevel();
        Levels("version");
        Assert.Equal("", mpmaster.check);
    }

    [Fact]
    public void Site_locks_on_the_standalone_address()
    {
        // Both lock components run together, and after one frame the "hacked" level is loaded.
        new GameObject("lock").AddComponent<sitelock>();
        new GameObject("lock2").AddComponent<sitelockfgl>();
        Host.Step();
        Levels("hacked");
        Host.Reset();
        // With the web flag set, the second lock alone still loads "hacked".
        mpmaster.web = true;
        new GameObject("lock2").AddComponent<sitelockfgl>();
        Host.Step();
        Levels("hacked");
    }

    [Fact]
    public void Online_menu_toggles_choice_and_one_load()
    {
        Host.ScreenWidth = 1280; Host.ScreenHeight = 720; Host.ShowCursor = false;
        mpmaster.camaspect = "169"; mpmaster.mouse = true; spmaster.score = 7;
        // Adding the online menu clears the score, turns mouse mode off and shows the cursor.
        WithSound(new GameObject("menu")).AddComponent<mpmenu>();
        Assert.Equal(0, spmaster.score);
        Assert.False(mpmaster.mouse);
        Assert.True(Screen.showCursor);
        // These two clicks turn on inverted Y and full screen. The screen mode itself changes only
        // once a control mode is picked below.
        Click(650, 570);
        Click(650, 10);
        Assert.True(mpmaster.inverty);
        Assert.True(mpmaster.fullscreen);
        Click(290, 570);
        Assert.True(mpmaster.mouse);
        Assert.True(Screen.fullScreen);
        Host.Run(0.5f);
        // Picking keyboard after mouse restarts the wait. Nothing loads 0.46 s after this click,
        // and exactly one level loads a second later.
        Click(910, 570);
        Assert.False(mpmaster.mouse);
        Host.Run(0.46f);
        Assert.Empty(Host.LevelsLoaded);
        Host.Run(1);
        Levels("skybattles-mp1");
        // This click opens exactly one address.
        Click(640, 140);
        Assert.Equal(new[] { "http://steamcommunity.com/sharedfiles/filedetails/stats/244198767" }, Host.UrlsOpened);
    }

    [Fact]
    public void Online_menu_demo_has_no_full_screen_and_43_layout()
    {
        mpmaster.demo = true; mpmaster.camaspect = "43";
        WithSound(new GameObject("menu")).AddComponent<mpmenu>();
        Host.Step();
        // In the demo with the 4:3 layout, no "Full Screen" label is drawn, and the mouse button
        // sits at 13% across and 78% down.
        Assert.DoesNotContain(Host.Drawn, d => d.Contains("Full Screen"));
        Click(1024 * 0.13f + 5, 768 * 0.78f + 5);
        Assert.True(mpmaster.mouse);
    }

    [Fact]
    public void Single_player_menu()
    {
        var menu = WithSound(new GameObject("menu"));
        menu.AddComponent<spmenu>();
        // A click at 68% height comes first, and then the button at 11.5% picks mouse mode, full
        // screen and the menu sound.
        Click(520, 768 * 0.68f + 5);
        Click(1024 * 0.115f + 5, 768 * 0.78f + 5);
        Assert.True(mpmaster.mouse);
        Assert.True(Screen.fullScreen);
        Assert.True(menu.audio.isPlaying);
        // The button at 76% switches back to keyboard, and the level loads about a second after
        // the menu's own wait.
        Click(1024 * 0.76f + 5, 768 * 0.78f + 5);
        Assert.False(mpmaster.mouse);
        UntilLevel();
        Host.Run(1);
        Levels("skybattleslevel2");
    }

    [Fact]
    public void Version_gate_single_player_on_desktop()
    {
        using var web = new WebHost();
        WithSound(new GameObject("menu")).AddComponent<spmpmenu>();
        // With the default web answer, single player on desktop hides the cursor and goes to the
        // keyboard and mouse demo menu.
        Click(1024 * 0.115f + 5, 768 * 0.78f + 5);
        Assert.False(Screen.showCursor);
        UntilLevel();
        Levels("menukbmousedemo");
    }

    /// <summary>Clicks the single/multi menu at (x, y) with the web host serving body (null: its files; "down": none).</summary>
    static void Gate(string body, float x, float y, string expected)
    {
        // "down" leaves web null, and a using declaration on null simply skips the dispose. Host
        // is then told to refuse requests.
        using var web = body == "down" ? null : new WebHost(body);
        if (web == null) WebHost.Down();
        WithSound(new GameObject("menu")).AddComponent<spmpmenu>();
        Click(x, y);
        UntilLevel();
        Levels(expected);
        // The reset comes last so that the next call starts from an empty scene.
        Host.Reset();
    }

    [Fact]
    public void Version_gate_routes_by_platform_and_refuses_other_text()
    {
        mpmaster.mobile = true; mpmaster.camaspect = "169";
        Host.ScreenWidth = 1280; Host.ScreenHeight = 720;
        // On mobile at 1280x720, the button at 67% loads the online level. On desktop, 76% loads
        // the menu, and 11.5% with "2.0" served or with no host loads the version level.
        Gate(null, 1280 * 0.67f + 5, 720 * 0.78f + 5, "skybattles-mp1");
        mpmaster.mobile = false; mpmaster.camaspect = "43";
        Gate(null, 1024 * 0.76f + 5, 768 * 0.78f + 5, "menu");
        Gate("2.0", 1024 * 0.115f + 5, 768 * 0.78f + 5, "version");
        Gate("down", 1024 * 0.115f + 5, 768 * 0.78f + 5, "version");
    }

    [Fact]
    public void Fly_through_pads()
    {
        using var web = new WebHost();
        var menu = WithSound(new GameObject("menu")).AddComponent<spmpmenu2>();
        // The pad forwards to the menu, so placing a Player on it acts like a menu pick.
        Obj("pad", V(0, 0, 0), collider: true).AddComponent<sp>(p => p.other = menu);
        Player(V(0, 0, 0));
        UntilLevel();
        Levels("menukbmousedemo");

        Host.Reset();
        var pl = WithSound(Obj("pad", V(0, 0, 0), collider: true)).AddComponent<singlepl>();
        var player = Player(V(0, 0, 0));
        // Within two frames the single-player pad removes the player, and the load follows about a
        // second later.
        Host.Step();
        Host.Step();
        Assert.True(player == null);
        Assert.InRange(UntilLevel(), 0.95f, 1.05f);
        Levels("menukbmousedemo");

        Host.Reset();
        var sp = WithSound(new GameObject("menu")).AddComponent<kbmousesingleplayer2>();
        Obj("keys", V(0, 0, 0), collider: true).AddComponent<selkeyb>(p => p.other = sp);
        Obj("mouse", V(10, 0, 0), collider: true).AddComponent<selmouse>(p => p.other = sp);
        // The flyer crosses the keys pad, then the mouse pad, then the keys pad again. The test
        // expects mouse mode at the end and the single-player level.
        var flyer = Player(V(0, 0, 0));
        Host.Run(0.1f);
        flyer.transform.position = V(10, 0, 0);
        Host.Run(0.1f);
        flyer.transform.position = V(0, 0, 0);
        Host.Run(2);
        Assert.True(mpmaster.mouse);
        Levels("skybattleslevel2");

        Host.Reset();
        // In the demo with full screen requested, the keys pad turns mouse mode off, leaves the
        // screen windowed and loads the online level.
        mpmaster.demo = true; mpmaster.fullscreen = true;
        var mp = WithSound(new GameObject("menu")).AddComponent<mpmenu2>();
        Obj("keys", V(0, 0, 0), collider: true).AddComponent<selkeybmp>(p => p.other = mp);
        Obj("mouse", V(10, 0, 0), collider: true).AddComponent<selmousemp>(p => p.other = mp);
        Player(V(0, 0, 0));
        Host.Run(2);
        Assert.False(mpmaster.mouse);
        Assert.False(Screen.fullScreen);
        Levels("skybattles-mp1");
    }

    [Fact]
    public void Fly_through_gate_reports_only_when_reporting_and_mobile_demo_menu()
    {
        // With "2.0" served and reporting off, single play loads nothing for two seconds. Once
        // reporting is on, online play goes to the version level.
        using var web = new WebHost("2.0");
        var menu = WithSound(new GameObject("menu")).AddComponent<spmpmenu2>();
        menu.splay();
        Host.Run(2);
        Assert.Empty(Host.LevelsLoaded);
        mpmaster.report = true;
        menu.mplay();
        UntilLevel();
        Levels("version");

        Host.Reset();
        // On mobile, the single-player pad leads to the mobile demo menu.
        mpmaster.mobile = true;
        WithSound(Obj("pad", V(0, 0, 0), collider: true)).AddComponent<singlepl>();
        Player(V(0, 0, 0));
        UntilLevel();
        Levels("menudemomobile");
    }

    [Fact]
    public void Level_select_swaps_pictures_and_loads()
    {
        var go = WithSound(new GameObject("select"));
        var m = go.AddComponent<spmenudemo>(s =>
        {
            // With os 210, the buttons start at 8% of the width and are 210 apart, so +215 lands 5
            // pixels into the second button.
            s.os = 210;
            s.l1 = new Texture("l1"); s.l1b = new Texture("l1b"); s.l3b = new Texture("l3b"); s.l4b = new Texture("l4b");
        });
        Click(1024 * 0.08f + 215, 768 * 0.7f + 5);
        // The click swaps in the highlighted pictures for the first and third slots and plays a
        // sound. The level loads about a second later.
        Assert.Equal("l1b", m.l1.name);
        Assert.Equal("l3b", m.l3.name);
        Assert.True(go.audio.isPlaying);
        Assert.InRange(UntilLevel(), 0.95f, 1.05f);
        Levels("skybattleslevel9");
    }

    /// <summary>The level that the level-select screen asks for when button i (from 0) is clicked.</summary>
    static string Pick<T>(int i) where T : MonoBehaviour, new()
    {
        Host.Reset();
        // Every screen type is assumed to have a public float field "os", which is set by
        // reflection to the same spacing of 210.
        WithSound(new GameObject()).AddComponent<T>(s => typeof(T).GetField("os").SetValue(s, 210f));
        Click(1024 * 0.08f + 210 * i + 5, 768 * 0.7f + 5);
        Host.Run(2);
        // Single fails unless exactly one level loaded in the two seconds.
        return Host.LevelsLoaded.Single();
    }

    [Fact]
    public void Level_select_offsets_and_level_lists()
    {
        // Each row gives a screen width, aspect, mobile flag and the expected left offset xx. Both
        // demo screens must agree on every row.
        foreach (var (w, aspect, mobile, xx) in new[] { (800, "43", false, -0.02f), (1136, "43", false, 0.29f), (1024, "169", false, 0.19f), (1024, "169", true, 0.175f), (1280, "1610", false, 0.15f) })
        {
            Host.ScreenWidth = w; mpmaster.camaspect = aspect; mpmaster.mobile = mobile;
            Assert.Equal(xx, new GameObject().AddComponent<spmenudemo>().xx);
            Assert.Equal(xx, new GameObject().AddComponent<spmenudemomibile>().xx);
        }
        Host.ScreenWidth = 1024;
        Assert.Equal(0.08f, new GameObject().AddComponent<spmenuios>().xx);
        // 2048 wide switches to 1024x768 once the frame is done, and lays out for 1024 already.
        mpmaster.camaspect = "43";
        Host.ScreenWidth = 2048;
        Assert.Equal((0.08f, 0.08f, 0.08f), (new GameObject().AddComponent<spmenuios>().xx, new GameObject().AddComponent<spmenudemo>().xx, new GameObject().AddComponent<spmenudemomibile>().xx));
        Host.Step();
        Assert.Equal((1024, 768), (Screen.width, Screen.height));

        // Button 2 loads a different level on each screen type, and the iOS screen maps buttons 0
        // to 3 to levels 2, 5, 9 and 7.
        Assert.Equal("skybattleslevel10", Pick<spmenudemo>(2));
        Assert.Equal("skybattleslevel8", Pick<spmenudemomibile>(2));
        Assert.Equal(new[] { "skybattleslevel2", "skybattleslevel5", "skybattleslevel9", "skybattleslevel7" },
            new[] { 0, 1, 2, 3 }.Select(Pick<spmenuios>));
    }
}
