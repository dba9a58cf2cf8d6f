/*
 * Checks the mission result screens, the mission clocks, player damage and damage smoke. Each test
 * seeds spmaster's static counters, adds a component and reads back scores, GUIText text, texture
 * offsets, renderer flags and loaded levels. Result screens write into a GUIText that Text
 * creates. Timing checks bracket each event with Run calls just before and just after it.
 */
using UnityEngine;
using Xunit;

public class MissionTests : Scene
{
    static GameObject Text()
    {
        var go = new GameObject("stats");
        go.AddComponent<GUIText>();
        return go;
    }

    [Fact]
    public void Mission_result_with_touch_to_menu()
    {
        // A timer of 250 gives a time bonus of 5200. Two gems and three kills bring the total to
        // 6300.
        spmaster.timer = 250; spmaster.gemcount = 2; spmaster.enemykill = 3;
        var craft = Obj("SpaceCraft", V(0, 0, 0));
        craft.AddComponent<Rigidbody>();
        var viz = Obj("vizplane", V(0, 0, 0));
        viz.AddComponent<Renderer>();
        var go = Text();
        go.AddComponent<statsgui>();
        // Showing the results also sets the craft's drag to 200 and hides the vizplane.
        Assert.Equal(200, craft.rigidbody.drag);
        Assert.False(viz.renderer.enabled);
        Assert.Equal(6300, spmaster.score);
        Assert.Equal("Time bonus:  5200 Points\nGems collected : 2\nEnemies destroyed : 3\n\n Total score:  6300", go.guiText.text);
        // A held touch goes to the mobile menu between 2.9 and 3.1 seconds.
        Host.Touches.Add(new Touch());
        Host.Run(2.9f);
        Assert.Empty(Host.LevelsLoaded);
        Host.Run(0.2f);
        Assert.Equal("menusp-ios", Host.LevelsLoaded[0]);
    }

    [Fact]
    public void Result_screens_weigh_kills_and_bosses()
    {
        spmaster.timer = 250; spmaster.gemcount = 2; spmaster.enemykill = 3; spmaster.bosskills = 1; spmaster.score = 100;
        var go = Text();
        go.AddComponent<statsguisp>();
        // The end screen's total of 3600 equals 8800 minus the 5200 time bonus, which it reports
        // as 0. So both screens count gems, kills and bosses the same way.
        Assert.Equal(8800, spmaster.score);
        Assert.Equal("Time bonus:  5200 Points\nGems collected : 2\nEnemies destroyed : 3\nBoss Kills : 1\n\n Total score:  8800", go.guiText.text);
        spmaster.score = 100;
        go = Text();
        go.AddComponent<endstatsguisp>();
        Assert.Equal(3600, spmaster.score);
        Assert.Equal("Time bonus:  0 Points\nGems collected : 2\nEnemies destroyed : 3\nBoss Kills : 1\n\n Total score:  3600", go.guiText.text);
    }

    [Fact]
    public void Mission_clock()
    {
        spmaster.gemcount = 4; spmaster.enemykill = 2; spmaster.timer = 9; spmaster.robotdie = true; spmaster.levelend = true;
        // The reset component zeroes the gem, kill and timer counters and clears both flags as
        // soon as it is added.
        new GameObject().AddComponent<spmasterreset>();
        Assert.Equal((0, 0, 0f, false, false), (spmaster.gemcount, spmaster.enemykill, spmaster.timer, spmaster.robotdie, spmaster.levelend));
        var clock = Obj("hp", V(0, 0, 0));
        clock.AddComponent<Renderer>();
        // The timer ticks once per second: after 1.02 s it reads 1 and the offset is 0.1, and at
        // 3.02 s it reads 3 and the offset is 0.9.
        clock.AddComponent<hp>(h => { h.inter = 1; h.t = 0.2f; });
        var t2 = Obj("t2", V(0, 0, 0));
        t2.AddComponent<Renderer>();
        t2.AddComponent<timer2>(t => t.t = 0.5f);
        GameObject time1 = new GameObject("time1"), time2 = new GameObject("time2"), mission = new GameObject("m");
        mission.AddComponent<Renderer>();
        mission.AddComponent<timerm>(t => { t.inter = 1; t.inter2 = 1; t.t = 0.2f; t.end = 12; t.time1 = time1; t.time2 = time2; });
        Host.Run(1.02f);
        Assert.Equal(1, spmaster.timer);
        Assert.Equal(0.1f, clock.renderer.material.mainTextureOffset.x, 3);
        Host.Run(2);
        Assert.Equal(3, spmaster.timer);
        Assert.Equal(0.9f, clock.renderer.material.mainTextureOffset.x, 3);
        Assert.False(mission.renderer.enabled);
        // At 11.02 s nothing has loaded. With end 12, the load of "scoreend" comes within the next
        // second, and both time objects are removed by then.
        Host.Run(8);
        Assert.Equal(0.4f, t2.renderer.material.mainTextureOffset.x, 3);
        Assert.Empty(Host.LevelsLoaded);
        Host.Run(1);
        Levels("scoreend");
        Assert.True(time1 == null && time2 == null);
    }

    [Fact]
    public void Player_damage_and_death()
    {
        var craft = Obj("SpaceCraft", V(0, 0, 50));
        var camera = Obj("MainCamera", V(0, 5, 30));
        var shaken = camera.AddComponent<SmoothFollow>();
        // The second camera has no role in the damage component, so it serves as an unshaken
        // reference for the first.
        Obj("MainCamera", V(0, 5, 30)).AddComponent<SmoothFollow>();
        var viz = Obj("vizplane", V(0, 0, 0));
        viz.AddComponent<Renderer>();
        var plane = WithSound(Player(V(0, 0, 0)));
        plane.AddComponent<Rigidbody>();
        var bar = Obj("bar", V(0, 90, 0));
        bar.transform.localScale = V(-0.2f, 1, 1);
        var fade = Obj("fade", V(0, 90, 0));
        fade.AddComponent<Renderer>(r => r.enabled = false);
        fade.AddComponent<Animation>();
        plane.AddComponent<spdamage>(d => { d.dam = bar.transform; d.shakecam = shaken; d.xplo = Obj("xplo", V(0, 90, 0)).transform; d.fade = fade; });
        // One frame of laser contact takes the bar from -0.2 to -0.15, plays the hit sound and
        // shakes the camera away from the reference. The next frame only reaches -0.13.
        var laser = Obj("laser", V(0, 0, 0), collider: true);
        Host.Step();
        Assert.Equal(-0.15f, bar.transform.localScale.x, 4);
        Assert.True(plane.audio.isPlaying);
        Assert.NotEqual(Host.Objects[2].transform.position.z, camera.transform.position.z, 2);
        Host.Step();
        Assert.Equal(-0.13f, bar.transform.localScale.x, 4);
        Object.Destroy(laser);
        // Half a second after the laser is gone, the shaken camera matches the reference again.
        Host.Run(0.5f);
        Assert.Equal(Host.Objects[2].transform.position, camera.transform.position);
        // A missile takes the bar from -0.13 to -0.09, and a mine destroys the plane outright. The
        // bar goes to 0, the collider and vizplane turn off, and one explosion appears.
        Obj("enemymissile", V(0, 0, 0), collider: true);
        Host.Step();
        Assert.Equal(-0.09f, bar.transform.localScale.x, 4);
        Obj("mine", V(0, 0, 0), collider: true);
        Host.Step();
        Assert.True(spmaster.planeisdestroyed);
        Assert.Equal(0, bar.transform.localScale.x);
        Assert.False(plane.collider.enabled);
        Assert.False(viz.renderer.enabled);
        Assert.Equal(1, Count("xplo(Clone)"));
        // The fade stays hidden for about four seconds, then shows and animates, and the level
        // follows 1.8 to 2 seconds later.
        Host.Run(3.9f);
        Assert.False(fade.renderer.enabled);
        Host.Run(0.2f);
        Assert.True(fade.renderer.enabled && fade.animation.isPlaying);
        Assert.InRange(UntilLevel(), 1.8f, 2.0f);
        Levels("scoreend");
    }

    [Fact]
    public void Damage_bar_reaching_zero_destroys_and_later_hits_do_nothing()
    {
        Transform Ship(float damage)
        {
            Obj("vizplane", V(0, 0, 0)).AddComponent<Renderer>();
            var plane = WithSound(Player(V(0, 0, 0)));
            plane.AddComponent<Rigidbody>();
            var bar = Obj("bar", V(0, 90, 0));
            bar.transform.localScale = V(damage, 1, 1);
            var cam = Obj("cam", V(0, 90, 0));
            Obj("SpaceCraft", V(0, 0, 90));
            // One camera object serves as the shake target, the explosion and the fade, because
            // this test only reads the bar and the destroyed flag.
            plane.AddComponent<spdamage>(d => { d.dam = bar.transform; d.shakecam = cam.AddComponent<SmoothFollow>(); d.xplo = cam.transform; d.fade = cam; });
            return bar.transform;
        }
        // At -0.03, one missile hit is enough to reach 0, and the bar is held at 0.
        var bar = Ship(-0.03f);
        Obj("enemymissile", V(0, 0, 0), collider: true);
        Host.Step();
        Assert.True(spmaster.planeisdestroyed);
        Assert.Equal(0, bar.localScale.x);
        // After destruction, later hits leave a bar reset to -0.5 unchanged.
        bar.localScale = V(-0.5f, 1, 1);
        Obj("enemymissile", V(0, 0, 0), collider: true);
        Obj("laser", V(0, 0, 0), collider: true);
        Host.Run(0.1f);
        Assert.Equal(-0.5f, bar.localScale.x);

        // A laser that stays on reaches zero within its contact, and that destroys too.
        Host.Reset();
        spmaster.planeisdestroyed = false;
        // From -0.06 the first laser frame leaves the plane alive, and the second reaches 0 and
        // destroys it.
        bar = Ship(-0.06f);
        Obj("laser", V(0, 0, 0), collider: true);
        Host.Step();
        Assert.False(spmaster.planeisdestroyed);
        Host.Step();
        Assert.True(spmaster.planeisdestroyed);
        Assert.Equal(0, bar.localScale.x);
    }

    [Fact]
    public void Damage_smoke()
    {
        var plane = Obj("Player", V(0, 0, 0));
        plane.AddComponent<Renderer>();
        GameObject s1 = Obj("p1smoke1", V(0, 0, 0)), s2 = Obj("p1smoke2", V(0, 0, 0));
        s1.AddComponent<ParticleEmitter>();
        s2.AddComponent<ParticleEmitter>();
        var bar = Obj("damagep1", V(0, 0, 0));
        bar.AddComponent<planestatus>();
        bar.AddComponent<smokep1>();
        // The cases run in order for 0.3 s each on one object. Widths 0.1 and 0.25 smoke and show
        // the plane, 0.5 only shows it, 0 and 0.6 hide it without smoke, and 1 shows it.
        foreach (var (x, emit, shown) in new[] { (0.1f, true, true), (0.25f, true, true), (0.5f, false, true), (0f, false, false), (0.6f, false, false), (1f, false, true) })
        {
            bar.transform.localScale = V(x, 1, 1);
            Host.Run(0.3f);
            Assert.Equal((emit, emit, shown), (s1.particleEmitter.emit, s2.particleEmitter.emit, plane.renderer.enabled));
        }
    }
}
