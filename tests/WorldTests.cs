/*
 * Exercises scene scripts that run without a pad: map choice and per-map setup, lobby scores and
 * kill-rate stars, camera following, timed effects and their lifetimes, floor contacts, rotating
 * and animated movers, physics helpers, scrolling textures and info texts. Each test adds
 * components to fresh objects and advances the host clock with Step or Run. It then compares
 * transforms, materials, audio and the shared mpmaster and spmaster fields against worked values.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : Scene
{
    [Fact]
    public void Maps()
    {
        new GameObject("maps").AddComponent<maps>();
        // Each click is followed by a Step so that the pass reading it has run before the map is
        // checked.
        Host.Click(260, 10);
        Host.Step();
        Assert.Equal("map001", mpmaster.map);
        Host.Click(1024 * 0.75f + 10, 10);
        Host.Step();
        Assert.Equal("map002", mpmaster.map);
        Material sky1 = new Material("sky1"), sky2 = new Material("sky2"), sky3 = new Material("sky3");
        // Each row gives whether destro and seashads survive, which skybox material is used,
        // whether snow falls and whether wind plays. sky3 serves both Quark and Ventosus.
        foreach (var (map, destroKept, shadowsKept, sky, snowing, wind) in new[] {
            ("Glacio", false, false, sky1, true, false), ("Nato", false, true, sky2, false, false),
            ("Quark", true, false, sky3, false, false), ("Ventosus", true, false, sky3, false, true) })
        {
            // Each map starts from a fresh host so that objects destroyed for the previous map
            // don't carry over.
            Host.Reset();
            mpmaster.map = map;
            var cam = Obj("MainCamera", V(0, 0, 0));
            cam.AddComponent<Camera>();
            var box = cam.AddComponent<Skybox>();
            GameObject d = new GameObject("destro"), sh = new GameObject("shadows"), sn = new GameObject("snow"), so = WithSound(new GameObject("wind"));
            // Snow starts on layer 5, so the check below can tell that snow moved it to layer 0.
            sn.layer = 5;
            d.AddComponent<destro>();
            sh.AddComponent<seashads>();
            new GameObject("sky").AddComponent<skybox>(k => (k.skymat1, k.skymat2, k.skymat3) = (sky1, sky2, sky3));
            var ps = sn.AddComponent<ParticleSystem>();
            sn.AddComponent<snow>(x => x.part = ps);
            so.AddComponent<sound>();
            Host.Step();
            // Destroyed objects compare equal to false, so each term reads whether that object
            // survived the first step.
            Assert.Equal((destroKept, shadowsKept, snowing, wind), (d == true, sh == true, sn == true, so == true));
            Assert.Same(sky, box.material);
            Assert.Equal(snowing, ps.enableEmission && sn.layer == 0);
            Assert.Equal(wind, so == true && so.audio.isPlaying);
        }
    }

    /// <summary>
    /// Makes ten rendered stars and stores them by reflection in the public fields s1 to s10, so
    /// the same helper serves p1rate and p2rate.
    /// </summary>
    static GameObject[] Stars(object rate)
    {
        var stars = Enumerable.Range(1, 10).Select(i => new GameObject("star" + i)).ToArray();
        foreach (var s in stars) s.AddComponent<Renderer>();
        for (int i = 0; i < 10; i++) rate.GetType().GetField("s" + (i + 1)).SetValue(rate, stars[i]);
        return stars;
    }

    /// <summary>
    /// A rating shows as the number of stars whose renderer is enabled.
    /// </summary>
    static int Lit(GameObject[] stars) => stars.Count(s => s.renderer.enabled);

    [Fact]
    public void Lobby_scores_and_stars()
    {
        // 45 saved kills give player one four stars at once, while player two shows none at first.
        PlayerPrefs.SetInt("p1kills", 45);
        mpmaster.p1score = 3; mpmaster.p2score = 4;
        Material match = new Material("match"), waiting = new Material("waiting");
        var board = new GameObject("board");
        board.AddComponent<Renderer>();
        board.AddComponent<waitingforplayers>(w => (w.mat1, w.mat2) = (match, waiting));
        var me = Obj("Player", V(0, 50, 0));
        me.AddComponent<leftgame>();
        var other = Obj("enemyplane", V(0, 60, 0));
        other.AddComponent<leftgame>();
        GameObject score1 = new GameObject("score1"), score2 = new GameObject("score2");
        score1.AddComponent<GUIText>();
        score1.AddComponent<scorep1gui>();
        score2.AddComponent<GUIText>();
        score2.AddComponent<scorep2gui>();
        var warning = new GameObject("warning");
        warning.AddComponent<Animation>();
        Obj("ahead", V(0, 0, 0), collider: true).AddComponent<enemyahead>(e => e.message = warning);
        GameObject[] stars1 = null, stars2 = null;
        new GameObject("p1").AddComponent<p1rate>(r => stars1 = Stars(r));
        new GameObject("p2").AddComponent<p2rate>(r => stars2 = Stars(r));
        Assert.Equal((4, 0), (Lit(stars1), Lit(stars2)));
        // After about a second the lobby is expected to have zeroed both scores, shown the waiting
        // material and removed the other plane but not the player. score1 still shows 3, the score
        // before the reset.
        Host.Run(1.1f);
        Assert.Equal((0, 0), (mpmaster.p1score, mpmaster.p2score));
        Assert.Same(waiting, board.renderer.material);
        Assert.True(other == null && me != null);
        Assert.Equal("3", score1.guiText.text);
        // Starting the game, adding a p2rate-tagged object and putting an enemy in the warning
        // trigger should switch the board, refresh both scores and play the enemyahead animation.
        mpmaster.gamestart = true;
        mpmaster.p1score = 7; mpmaster.p2score = 2;
        Obj("p2rate", V(25.7f, 0, 0));
        Obj("enemyplane", V(0, 0, 0), collider: true);
        Host.Run(1);
        Assert.Same(match, board.renderer.material);
        Assert.Equal(("7", "2"), (score1.guiText.text, score2.guiText.text));
        Assert.True(warning.animation.IsPlaying("enemyahead"));
        // Player two's stars stay dark for two more seconds and show three only after five, once
        // p2kills is 25. 25 lies in the 21 to 40 band of Star_thresholds.
        Assert.Equal(0, Lit(stars2));
        Host.Run(1);
        Assert.Equal(0, Lit(stars2));
        Host.Run(3);
        Assert.Equal((25, 3), (mpmaster.p2kills, Lit(stars2)));
    }

    [Fact]
    public void Star_thresholds()
    {
        var p1 = new GameObject().AddComponent<p1rate>(r => Stars(r));
        var p2 = new GameObject().AddComponent<p2rate>(r => Stars(r));
        GameObject[] s1 = { p1.s1, p1.s2, p1.s3, p1.s4, p1.s5, p1.s6, p1.s7, p1.s8, p1.s9, p1.s10 };
        GameObject[] s2 = { p2.s1, p2.s2, p2.s3, p2.s4, p2.s5, p2.s6, p2.s7, p2.s8, p2.s9, p2.s10 };
        // Each pair is a kill count and the stars expected. Below 5 kills there is one star, and
        // new bands start at 5, 21, 41, 61, 81, 101, 201, 401 and 601. So 600 is still nine, and a
        // negative count still shows one.
        foreach (var (kills, lit) in new[] { (-3, 1), (4, 1), (5, 2), (20, 2), (21, 3), (41, 4), (61, 5), (81, 6), (101, 7), (201, 8), (401, 9), (600, 9), (601, 10) })
        {
            // Both rates read the shared kill fields and are rechecked directly, without stepping
            // the host.
            mpmaster.p1kills = mpmaster.p2kills = kills;
            p1.checkstars();
            p2.checkstars();
            Assert.Equal((lit, lit), (Lit(s1), Lit(s2)));
        }
    }

    [Fact]
    public void Camera_follow()
    {
        // SmoothFollow is expected to find the SpaceCraft object on its own. After ten seconds the
        // camera sits 5 up and 10 behind and looks toward it. Turning the craft 90 degrees about y
        // moves the camera to 10 along negative x.
        var craft = Obj("SpaceCraft", V(0, 0, 0));
        var cam = Obj("cam", V(30, 40, 50));
        cam.AddComponent<SmoothFollow>();
        Host.Run(10);
        Near(V(0, 5, -10), cam.transform.position);
        Near(V(0, -5, 10).normalized, cam.transform.TransformDirection(Vector3.forward));
        craft.transform.rotation = Quaternion.Euler(0, 90, 0);
        Host.Run(10);
        Near(V(-10, 5, 0), cam.transform.position);

        // follow is expected to detach from its parent as soon as it is added and jump to the
        // target's position on the first step. It turns toward the target's 90-degree yaw
        // gradually: 8 to 10 degrees after one step, all the way after three seconds.
        var holder = Obj("holder", V(5, 5, 5));
        var target = Obj("target", V(1, 2, 3));
        target.transform.rotation = Quaternion.Euler(0, 90, 0);
        var plane = new GameObject("plane");
        plane.AddComponent<Renderer>();
        GameObject smoke1 = new GameObject("smoke1"), smoke2 = new GameObject("smoke2");
        var follower = Obj("Player", V(0, 0, 0));
        follower.transform.parent = holder.transform;
        follower.AddComponent<follow>(f => (f.target, f.planerendy, f.smoke1, f.smoke2) = (target.transform, plane, smoke1, smoke2));
        Assert.Null(follower.transform.parent);
        Host.Step();
        Near(V(1, 2, 3), follower.transform.position);
        Assert.InRange(follower.transform.eulerAngles.y, 8, 10);
        Host.Run(3);
        Assert.Equal(90, follower.transform.eulerAngles.y, 1);
        // Once the target is gone, follow hides the plane renderer, clears the Player tag and
        // destroys both smoke objects.
        Object.Destroy(target);
        Host.Step();
        Assert.False(plane.renderer.enabled);
        Assert.Equal("Untagged", follower.tag);
        Assert.True(smoke1 == null && smoke2 == null);
    }

    [Fact]
    public void Timed_effects()
    {
        // explo is expected to face the MainCamera object placed behind it, so its forward ends up
        // along negative z.
        var cam = Obj("MainCamera", V(0, 0, -10));
        var te = new GameObject("sprite");
        te.AddComponent<Renderer>();
        var explo = WithSound(Obj("explo", V(0, 0, 0)));
        var tex = explo.AddComponent<textureexplo>(t => t.te = te);
        Assert.False(te.renderer.enabled);
        // The pitch is expected to be chosen between 0.6 and 1.2 as soon as the component is
        // added.
        Assert.InRange(explo.audio.pitch, 0.6f, 1.2f);
        tex.StartCoroutine(tex.goexplo());
        GameObject quick = new GameObject("explosp"), turret = new GameObject("turret"), trail = new GameObject("trail"), timed = new GameObject("timed");
        quick.AddComponent<explosp>();
        turret.AddComponent<turretexplosion>();
        trail.AddComponent<ParticleEmitter>();
        trail.AddComponent<deadsmoketrail>();
        timed.AddComponent<destrotimed>(d => d.t = 5);
        Host.Run(0.2f);
        Assert.False(te.renderer.enabled || explo.audio.isPlaying);
        // At 0.2 s the sprite is still hidden and silent, but its offset has already moved ten
        // steps: 0.996 minus 10 × 0.083 gives about 0.166.
        Assert.Equal(0.996f - 0.083f * 10, te.renderer.material.mainTextureOffset.y, 3);
        Host.Run(0.1f);
        Assert.True(te.renderer.enabled && explo.audio.isPlaying);
        Near(V(0, 0, -1), explo.transform.TransformDirection(Vector3.forward));
        // Each row is a time and the letters of the objects alive then. X goes between 2.2 and 2.4
        // s, Q by 3.1, D by 5.1, T by 10.1 and R between 24.9 and 25.1.
        foreach (var (until, alive) in new[] { (2.2f, "QTRDX"), (2.4f, "QTRD"), (3.1f, "TRD"), (5.1f, "TR"), (10.1f, "R"), (24.9f, "R"), (25.1f, "") })
        {
            // Runs only the time left up to each row's mark, since Host.Now keeps counting across
            // rows.
            Host.Run(until - (float)Host.Now);
            Assert.Equal(alive, string.Concat(new[] { (quick, 'Q'), (turret, 'T'), (trail, 'R'), (timed, 'D'), (explo, 'X') }.Where(o => o.Item1 != null).Select(o => o.Item2)));
            // The trail keeps emitting through 10.1 s and has stopped by 24.9 s; this is checked
            // only while the trail still exists.
            if (trail != null) Assert.Equal(until < 15, trail.particleEmitter.emit);
        }
    }

    [Fact]
    public void Splash_and_stomp_on_floor_contacts()
    {
        // The walker overlaps the floor from the start, so the first step is a contact that plays
        // its sound.
        var floor = Obj("floor", V(0, 0, 0), collider: true);
        var walker = WithSound(Obj("walker", V(0, 0, 0), collider: true));
        walker.AddComponent<splradial>(s => s.splashradial = Obj("splash", V(0, 90, 0)));
        walker.AddComponent<stomp>(s => s.able = true);
        // Lifts the walker off the floor and lands it again at the given time, then returns how
        // many splash copies exist. The test expects none at 0.5 s, one by 1.5 s, still one at 2.5
        // s and two by 4 s.
        int Splashes(float at)
        {
            Host.Run(at - (float)Host.Now);
            walker.transform.position = V(0, 9, 0);
            Host.Step();
            walker.transform.position = V(0, 0, 0);
            Host.Step();
            return Count("splash(Clone)");
        }
        Host.Step();
        Assert.True(walker.audio.isPlaying);
        // Continued contact must not restart the stopped sound; only a fresh landing in Splashes
        // does.
        walker.audio.Stop();
        Host.Step();
        Assert.False(walker.audio.isPlaying);
        Assert.Equal(0, Splashes(0.5f));
        Assert.True(walker.audio.isPlaying);
        Assert.Equal(1, Splashes(1.5f));
        Assert.Equal(1, Splashes(2.5f));
        Assert.Equal(2, Splashes(4));
    }

    [Fact]
    public void Movers()
    {
        // Each mover is checked against a fixed value after 0.5 s; the ring, for example, reaches
        // 2.5 degrees on z.
        var ring = new GameObject("ring").AddComponent<RingRotate>();
        var mine = new GameObject("mine").AddComponent<rotomine>(r => r.tt = 10);
        var tornado = new GameObject("tornado").AddComponent<tornadoroto>();
        var funnel = Obj("funnel", V(0, 0, 0));
        // The funnel starts at yaw 40 and is expected back at yaw 0 after 0.5 s, with its pitch of
        // 10 kept.
        funnel.transform.rotation = Quaternion.Euler(10, 40, 0);
        funnel.AddComponent<Animation>();
        funnel.AddComponent<Renderer>();
        funnel.AddComponent<tornadotex>();
        Obj("b52", V(0, 0, 0));
        var flipped = Obj("flipped", V(0, 0, 0));
        flipped.transform.localEulerAngles = V(0, 30, 0);
        // startroto acts when added: yaw 30 becomes 210 and z gains 180.
        flipped.AddComponent<startroto>();
        Near(V(0, 210, 180), flipped.transform.localEulerAngles);
        var tilted = Obj("tilted", V(0, 0, 0));
        tilted.transform.eulerAngles = V(0, 10, 0);
        // startangle adds its angle to the current one when added: 10 + 20 on y and 0 + 5 on z
        // give 0, 30, 5.
        tilted.AddComponent<startangle>(s => s.theangle = V(0, 20, 5));
        Near(V(0, 30, 5), tilted.transform.eulerAngles);
        Near(V(7, 8, 9), new GameObject().AddComponent<startposition>(s => s.pos = V(7, 8, 9)).transform.position);
        var rock = new GameObject("rock");
        rock.AddComponent<Animation>();
        rock.AddComponent<searock1>(s => s.speedy1 = 0.3f);
        rock.AddComponent<timeanim>(t => (t.anim, t.speedy) = ("wave", 0.7f));
        // Both animation speeds are set when the components are added, before any step.
        Assert.Equal((0.3f, 0.7f), (rock.animation["searock1"].speed, rock.animation["wave"].speed));
        var swing = Obj("swing", V(0, 0, 0));
        swing.AddComponent<Animation>();
        swing.AddComponent<swingrate>(s => s.other = Obj("anchor", V(0, 500, 0)).transform);
        Host.Run(0.5f);
        Assert.Equal(2.5f, ring.transform.localEulerAngles.z, 2);
        Assert.Equal(6, mine.transform.localEulerAngles.z, 2);
        Assert.Equal(260, tornado.transform.eulerAngles.y, 2);
        Near(V(10, 0, 0), funnel.transform.eulerAngles);
        Assert.Equal(0.4f, funnel.animation["tornado"].speed);
        Assert.Equal(0.175f * 9, funnel.renderer.material.mainTextureOffset.x, 3);
        // changedir reverses the mine, which takes z from 6 down to 1 over the next 0.5 s.
        mine.changedir();
        Host.Run(0.5f);
        Assert.Equal(1, mine.transform.localEulerAngles.z, 2);
        Host.Run(0.1f);
        Assert.Equal(1.5f, swing.animation["C4D Animation Take"].speed, 3);
    }

    [Fact]
    public void Physics_movers_hold_height_weigh_and_lock_axes()
    {
        Obj("ground", V(0, 0, 0), collider: true, trigger: false, size: 2);
        var ship = Obj("ship", V(0, 180, 0), collider: true);
        ship.AddComponent<Rigidbody>();
        ship.AddComponent<shipupdown>();
        ship.AddComponent<slowdown>();
        // With yMotion off, the next step removes the y part of the 3, 4, 5 velocity. Once it is
        // back on, the following step leaves y below zero.
        ship.AddComponent<ConstrainMotion>(c => c.yMotion = false);
        ship.rigidbody.velocity = V(3, 4, 5);
        Host.Step();
        Near(V(3, 0, 5), ship.rigidbody.velocity);
        ship.GetComponent<ConstrainMotion>().yMotion = true;
        Host.Step();
        Assert.True(ship.rigidbody.velocity.y < 0);
        // A large mine trigger around the ship is expected to hold the fall steady, so the
        // vertical velocity is the same 0.1 s apart.
        var mine = Obj("mine", V(0, 180, 0), collider: true, size: 50);
        Host.Run(0.1f);
        float v = ship.rigidbody.velocity.y;
        Host.Run(0.1f);
        Assert.Equal(v, ship.rigidbody.velocity.y, 3);
        Object.Destroy(mine);
        // Inside the slow trigger the mass becomes 1.2. It returns to 1 once the ship is moved to
        // 300, outside every trigger.
        Obj("slow", V(0, 100, 0), collider: true, size: 50);
        ship.transform.position = V(0, 100, 0);
        ship.rigidbody.velocity = Vector3.zero;
        Host.Step();
        Assert.Equal(1.2f, ship.rigidbody.mass);
        Obj("up", V(0, 100, 0), collider: true, size: 5);
        Host.Run(0.06f);
        // Worked value: three terms of 20 × 0.02 / 1.2 plus one of 22 × 0.02 / 1.2, that is 1.0 +
        // 0.367 ≈ 1.367.
        Assert.Equal(20 * 0.02f / 1.2f * 3 + 22 * 0.02f / 1.2f, ship.rigidbody.velocity.y, 3);
        ship.transform.position = V(0, 300, 0);
        Host.Step();
        Assert.Equal(1, ship.rigidbody.mass);
    }

    [Fact]
    public void Scrolling_textures()
    {
        GameObject a = new GameObject("a"), b = new GameObject("b"), c = new GameObject("c"), d = new GameObject("d");
        foreach (var go in new[] { a, b, c, d }) go.AddComponent<Renderer>();
        a.AddComponent<scrolltexture>();
        b.AddComponent<scrolltexture01>();
        c.AddComponent<scrolltexture02>();
        d.AddComponent<sploffset>();
        Host.Run(1.04f);
        Near(V(0, -0.5f, 0), V(a.renderer.material.mainTextureOffset.x, a.renderer.material.mainTextureOffset.y, 0), 0.001f);
        Assert.Equal(0.5f, a.renderer.material.GetTextureOffset("_BumpMap").x, 3);
        Assert.Equal(-0.5f, b.renderer.material.mainTextureOffset.x, 3);
        Assert.Equal(0.5f, c.renderer.material.mainTextureOffset.y, 3);
        Assert.Equal(-3f, d.renderer.material.mainTextureOffset.y, 3);
    }

    [Fact]
    public void Info_texts()
    {
        mpmaster.check = "1.5";
        spmaster.ggx = 2.5f;
        // The using declaration closes the local listener when the test ends; WWW requests
        // meanwhile go to it.
        using var web = new WebHost();
        var texts = new[] { "fps", "url", "vars", "www" }.Select(n => { var g = new GameObject(n); g.AddComponent<GUIText>(); return g; }).ToArray();
        texts[0].AddComponent<showfps>();
        texts[1].AddComponent<showurl>();
        texts[2].AddComponent<showvariables>();
        texts[3].AddComponent<wwwversion>();
        var reach = new GameObject("version").AddComponent<version>();
        // The web reply arrives apart from the game clock, so the loop steps up to 100 times until
        // wwwversion has written its text, rather than running for a fixed time.
        for (int i = 0; i < 100 && texts[3].guiText.text == ""; i++) Host.Step();
        Assert.Equal(new[] { "50.0", "1.5", "2.5", "Hello from the web host" }, texts.Select(t => t.guiText.text));
        Assert.Equal("ReachableViaLocalAreaNetwork", reach.web);
    }
}
