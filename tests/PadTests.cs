/*
 * Checks the pads and screens that steer play. The controls pads record a choice in spmaster.dpad
 * and swap a background material. The level pads light up, play a sound and load one level after
 * about a second. The next-mission pad and the result screen pick the next level from
 * spmaster.level. Each test builds objects with the Scene helpers, advances the host clock and
 * reads back shared static state, loaded levels and opened pages.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PadTests : Scene
{
    [Fact]
    public void Dpad_and_tilt_pads_save_the_choice()
    {
        Material mat1 = new Material("mat1"), mat2 = new Material("mat2");
        var bg = Obj("bg", V(0, 50, 0));
        bg.AddComponent<Renderer>();
        // The player overlaps the pad from the first step, so one Host.Step is enough for the
        // trigger to fire. The dpad pad is expected to set the flag and show mat2.
        WithSound(Obj("pad", V(0, 0, 0), collider: true)).AddComponent<dpad>(d => { d.mat1 = mat1; d.mat2 = mat2; d.bg = bg; });
        Player(V(0, 0, 0));
        Host.Step();
        Assert.True(spmaster.dpad);
        Assert.Same(mat2, bg.renderer.material);

        // Restart keeps the PlayerPrefs file but not the static flag, so clearing the flag by hand
        // shows that tilt reads the saved choice back.
        Restart();
        spmaster.dpad = false;
        bg = Obj("bg", V(0, 50, 0));
        bg.AddComponent<Renderer>();
        var pad = WithSound(Obj("pad", V(0, 0, 0), collider: true));
        pad.AddComponent<tilt>(t => { t.mat1 = mat1; t.mat2 = mat2; t.bg = bg; });
        // tilt reloads the saved choice as soon as it is added, before any player touches it: true
        // from the dpad pad, hence mat2.
        Assert.True(spmaster.dpad);
        Assert.Same(mat2, bg.renderer.material);
        Player(V(0, 0, 0));
        Host.Step();
        Assert.False(spmaster.dpad);
        Assert.Same(mat1, bg.renderer.material);
        Assert.True(pad.audio.isPlaying);

        Restart();
        spmaster.dpad = true;
        // The last save came from the tilt pad, so adding tilt again must bring the flag back to
        // false even though it was forced true.
        new GameObject().AddComponent<tilt>(t => { t.mat1 = mat1; t.bg = bg; });
        Assert.False(spmaster.dpad);
    }

    /// <summary>
    /// Shared check for the level pads. The generic pad's public field named mat is set by
    /// reflection. A touch must light the pad, play its sound and destroy the player, and then ask
    /// for exactly one level about a second later. That level's name is returned.
    /// </summary>
    static string LevelPad<T>() where T : MonoBehaviour, new()
    {
        Host.Reset();
        var lit = new Material("lit");
        var pad = WithSound(Obj("pad", V(0, 0, 0), collider: true));
        pad.AddComponent<Renderer>();
        pad.AddComponent<T>(p => typeof(T).GetField("mat").SetValue(p, lit));
        var player = Player(V(0, 0, 0));
        Host.Step();
        Assert.Same(lit, pad.renderer.material);
        Assert.True(pad.audio.isPlaying);
        // A destroyed object compares equal to null, so this checks that the player was removed.
        Assert.True(player == null);
        Assert.InRange(UntilLevel(), 0.95f, 1.05f);
        return Host.LevelsLoaded.Single();
    }

    [Fact]
    public void Level_pads()
    {
        Assert.Equal("skybattleslevel2", LevelPad<robotlevel>());
        Assert.Equal("skybattleslevel6", LevelPad<trolllevel>());
        Assert.Equal("skybattleslevel8", LevelPad<dragonlevel>());
        Assert.Equal("skybattleslevel9", LevelPad<bomberlevel>());
    }

    [Fact]
    public void Next_mission_from_pad_and_result_screen()
    {
        // Each pair is the current level and the level the pad should load. The player steps off
        // to x = 9 and back on. Only level 8 is expected to record two loads across these touches;
        // every other level records one.
        foreach (var (level, expected) in new[] { (9, "8"), (8, "10"), (10, "2"), (6, "2"), (2, "10") })
        {
            Host.Reset();
            spmaster.level = level;
            WithSound(Obj("pad", V(0, 0, 0), collider: true)).AddComponent<continuemission>();
            var player = Player(V(0, 0, 0));
            Host.Run(0.2f);
            player.transform.position = V(9, 0, 0);
            Host.Run(0.2f);
            player.transform.position = V(0, 0, 0);
            Host.Run(2);
            Assert.Equal("skybattleslevel" + expected, Host.LevelsLoaded.Last());
            Assert.Equal(level == 8 ? 2 : 1, Host.LevelsLoaded.Count);
        }
        // The result screen uses the same pairs plus 6 and 7, which lead to each other here, while
        // the pad sends 6 to 2. donext is started by hand and must play the camera's sound before
        // a level loads about a second later.
        foreach (var (level, expected) in new[] { (9, "8"), (8, "10"), (10, "2"), (2, "10"), (6, "7"), (7, "6") })
        {
            Host.Reset();
            spmaster.level = level;
            var cam = WithSound(new GameObject("cam"));
            var go = new GameObject("stats");
            go.AddComponent<GUIText>();
            var stats = go.AddComponent<statsguisp>(s => s.cam = cam);
            stats.StartCoroutine(stats.donext());
            Assert.True(cam.audio.isPlaying);
            Assert.InRange(UntilLevel(), 0.95f, 1.05f);
            Levels("skybattleslevel" + expected);
        }
    }

    [Fact]
    public void Community_page()
    {
        // urljump opens nothing in its first 0.9 s and one page by 1.1 s. Later, the vote pad
        // ignores an enemyplane but opens the same page again for the player, giving two entries.
        new GameObject().AddComponent<urljump>();
        Host.Run(0.9f);
        Assert.Empty(Host.UrlsOpened);
        Host.Run(0.2f);
        var pad = WithSound(Obj("vote", V(0, 0, 0), collider: true));
        pad.AddComponent<vote>();
        Obj("enemyplane", V(0, 0, 0), collider: true);
        Host.Step();
        Assert.Single(Host.UrlsOpened);
        Player(V(0, 0, 0));
        Host.Step();
        Assert.True(pad.audio.isPlaying);
        Assert.Equal(2, Host.UrlsOpened.Count(u => u == "http://steamcommunity.com/sharedfiles/filedetails/?id=244198767"));
    }
}
