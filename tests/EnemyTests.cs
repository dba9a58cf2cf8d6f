/*
 * Drives the enemy, boss and missile scripts in the scripted host and checks what they do over
 * time. Each test builds objects in code, fills the script fields the editor would hold through
 * the AddComponent setup callback, then advances with Host.Step or Host.Run and asserts on
 * positions, physics, animations and destruction. Timings are pinned by pairs of runs on either
 * side of a moment, such as 17.9 then 0.2 seconds. Shared statics on spmaster are set and read
 * directly, and copies made by Instantiate are found by the original's name plus (Clone).
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Scene
{
    static GameObject Animated(string name)
    {
        var go = new GameObject(name);
        go.AddComponent<Animation>();
        return go;
    }

    /// <summary>
    /// The kinematic flag is set in the setup callback, so it is already in place when Awake is
    /// sent; Enemy_plane_crash checks that the crash turns it off.
    /// </summary>
    static GameObject Body(GameObject go, bool kinematic = false)
    {
        go.AddComponent<Rigidbody>(r => r.isKinematic = kinematic);
        return go;
    }

    [Fact]
    public void Enemy_missiles_and_guns()
    {
        Obj("target", V(100, 0, 0));
        var m = Body(Obj("heli missile", V(0, 0, 0)));
        m.AddComponent<ConstantForce>();
        m.AddComponent<helimissilesp>();
        // This is checked right after AddComponent, with no step run, so the tag and the relative
        // force come from Awake; the mass is only checked once a second has passed.
        Assert.Equal("enemymissile", m.tag);
        Assert.Equal(V(0, 0, spmaster.missilespeed), m.constantForce.relativeForce);
        Host.Run(1);
        Assert.Equal(spmaster.enemymissilemass, m.rigidbody.mass);
        Assert.True(m.transform.position.x > 1);
        // The missile is alive after 1 + 17.9 = 18.9 seconds and gone by 19.1, so its own destroy
        // falls in that window.
        Host.Run(17.9f);
        Assert.True(m != null);
        Host.Run(0.2f);
        Assert.True(m == null);

        Host.Reset();
        var gun = Obj("bot", V(0, 0, 0), collider: true).AddComponent<botshoot>();
        var player = Player(V(0, 0, 0));
        Host.Step();
        Assert.True(gun.onceonce);
        // onceonce is true from the first step, turns false between 9.8 and 10 more seconds, and
        // is true again within 1.1 seconds.
        Host.Run(9.8f);
        Assert.True(gun.onceonce);
        Host.Run(0.2f);
        Assert.False(gun.onceonce);
        Host.Run(1.1f);
        Assert.True(gun.onceonce);

        var mine = new GameObject("botmine").AddComponent<botmine>();
        mine.once = true;
        // once is set by hand and mine() is started directly; the flag clears between 1.9 and 2.1
        // seconds later.
        mine.StartCoroutine(mine.mine());
        Host.Run(1.9f);
        Assert.True(mine.once);
        Host.Run(0.2f);
        Assert.False(mine.once);

        var fish = Obj("firefish", V(1, 2, 3));
        // fire() is called with no step after it, so the copy exists at once, 50 units along z
        // from the fish at (1,2,3) and not at the prefab's (0,-50,0).
        fish.AddComponent<firefishmissile>(f => f.missile = Obj("fish missile", V(0, -50, 0))).fire();
        Near(V(1, 2, 53), GameObject.Find("fish missile(Clone)").transform.position);
        // No step runs before the lookup, so spawnhelisp instantiates its heli in Awake, at the
        // spawner's (5,5,5).
        Obj("spawner", V(5, 5, 5)).AddComponent<spawnhelisp>(s => s.heli = Obj("heli", V(0, -50, 0)));
        Near(V(5, 5, 5), GameObject.Find("heli(Clone)").transform.position);
    }

    [Fact]
    public void Player_missile_hits_the_craft()
    {
        Obj("MainCamera", V(0, 0, -100)).AddComponent<Camera>();
        var craft = Obj("SpaceCraft", V(10, 0, 0), collider: true, trigger: false, size: 2);
        Obj("Spawn", V(0, 100, 0));
        var missile = Body(Obj("Missile", V(0, 0, 0), collider: true, trigger: false));
        missile.rigidbody.mass = 10;
        // Euler(0, 90, 0) turns forward (0,0,1) onto (1,0,0), pointing the missile at the craft on
        // +x.
        missile.transform.rotation = Quaternion.Euler(0, 90, 0);
        missile.AddComponent<MissileTrajectory>(m => m.explosion = Obj("xplo", V(0, 500, 0)));
        Host.Step();
        // One step in, the velocity runs along +x with an upward part one tenth as large.
        Near(V(1.44f, 0.144f, 0), missile.rigidbody.velocity);
        Host.Run(1);
        Assert.True(missile == null);
        // The craft is moved to the Spawn object's position rather than destroyed, and two
        // explosion copies appear; the one found lies between x 3.5 and 4.5.
        Near(V(0, 100, 0), craft.transform.position);
        Assert.Equal(2, Count("xplo(Clone)"));
        Assert.InRange(GameObject.Find("xplo(Clone)").transform.position.x, 3.5f, 4.5f);
    }

    [Fact]
    public void Player_missile_needs_a_craft_and_an_untagged_or_craft_target()
    {
        var wall = Obj("enemybot", V(0, 0, 0), collider: true, trigger: false);
        var missile = Body(Obj("Missile", V(0, 0, 0), collider: true, trigger: false), kinematic: true);
        missile.AddComponent<MissileTrajectory>(m => m.explosion = Obj("xplo", V(0, 500, 0)));
        // No SpaceCraft exists yet, so this first touch with the wall leaves the missile alone.
        Host.Step();
        Assert.True(missile != null);
        Obj("SpaceCraft", V(0, 500, 0));
        // The wall goes away for a step and comes back, giving the missile a new touch each time.
        wall.transform.position = V(50, 0, 0);
        Host.Step();
        wall.transform.position = V(0, 0, 0);
        Host.Step();
        Assert.True(missile != null);
        wall.transform.position = V(50, 0, 0);
        Host.Step();
        // Only once the wall's tag is Untagged does a touch destroy the missile, with exactly one
        // explosion copy.
        wall.tag = "Untagged";
        wall.transform.position = V(0, 0, 0);
        Host.Step();
        Assert.True(missile == null);
        Assert.Equal(1, Count("xplo(Clone)"));
    }

    [Fact]
    public void Enemy_plane_crash()
    {
        var root = Animated("root");
        var ko = WithSound(Obj("ko", V(0, -50, 0)));
        var bigx = new GameObject("bigx").AddComponent<ParticleSystem>();
        var parts = Enumerable.Range(0, 10).Select(i => Body(Obj("part", V(i * 3, 20, 0)), kinematic: true).AddComponent<dieparts>()).ToArray();
        var shooters = new[] { new GameObject("s1"), new GameObject("s2"), new GameObject("s3") };
        var plane = Body(Obj("enemy", V(0, 0, 0), collider: true), kinematic: true);
        plane.AddComponent<Renderer>();
        var die = plane.AddComponent<dieplane>(d =>
        {
            (d.shooter1, d.shooter2, d.shooter3, d.root, d.ko, d.bigx) = (shooters[0], shooters[1], shooters[2], root, ko, bigx);
            // The ten parts go into the fields otherscript1 to otherscript10, set by name through
            // reflection.
            for (int i = 0; i < 10; i++) typeof(dieplane).GetField("otherscript" + (i + 1)).SetValue(d, parts[i]);
        });
        Obj("floor", V(0, -2, 0), collider: true, size: 2);
        // godie runs twice in the same frame, so the crash has to cope with a repeated call.
        die.godie();
        die.godie();
        Host.Step();
        Assert.True(shooters.All(s => s == null));
        Assert.False(plane.rigidbody.isKinematic);
        Host.Run(0.3f);
        Assert.False(plane.renderer.enabled);
        // ko starts at y -50 and the crash brings it to y 0.
        Assert.Equal(0, ko.transform.localPosition.y);
        Assert.True(ko.audio.isPlaying && bigx.isPlaying);
        Assert.All(parts, p => Assert.True(!p.rigidbody.isKinematic && p.rigidbody.velocity.y > 17));
        // path3 is slowed to 0.0001 rather than stopped, so the root barely moves along it.
        Assert.Equal(0.0001f, root.animation["path3"].speed);
        Host.Run(2.5f);
        Assert.All(parts, p => Assert.True(p.rigidbody.velocity.y < 17));
    }

    [Fact]
    public void Crash_part_on_the_floor_drags_and_drops_its_collider()
    {
        var floor = Obj("floor", V(0, -100, 0), collider: true, size: 5);
        var part = Body(Obj("part", V(0, 50, 0), collider: true), kinematic: true);
        var dp = part.AddComponent<dieparts>();
        dp.StartCoroutine(dp.godie());
        Host.Run(0.3f);
        // The part is made kinematic and put on the floor by hand, so the floor touch comes on the
        // next step however far it flew.
        part.rigidbody.isKinematic = true;
        part.transform.position = floor.transform.position;
        Host.Step();
        Assert.Equal(10, part.rigidbody.drag);
        // Drag 10 is set on the floor touch itself, and the collider goes off between 2.9 and 3.1
        // seconds after it.
        Host.Run(2.9f);
        Assert.True(part.collider.enabled);
        Host.Run(0.2f);
        Assert.False(part.collider.enabled);
    }

    [Fact]
    public void Dragon_crash_parts()
    {
        var col = Obj("col", V(0, 90, 0), collider: true);
        var part = Body(Obj("dragonpart", V(0, 50, 0), collider: true), kinematic: true);
        var dd = part.AddComponent<dragondieparts>(p => p.col = col);
        dd.StartCoroutine(dd.godie());
        Host.Step();
        Assert.True(!part.rigidbody.isKinematic && part.rigidbody.velocity.z < 0);
        Host.Run(1.1f);
        Assert.False(col.collider.enabled);
        // After 1.1 seconds col's collider is off and drag is 2.75, before any floor touch;
        // touching the floor then raises drag to 10.
        Assert.Equal(2.75f, part.rigidbody.drag);
        Obj("floor", part.transform.position, collider: true, size: 50);
        Host.Step();
        Assert.Equal(10, part.rigidbody.drag);
        // The part is destroyed between 13.5 and 14 seconds after the floor touch.
        Host.Run(13.5f);
        Assert.True(part != null);
        Host.Run(0.5f);
        Assert.True(part == null);
        // dragondieposy lifts its object by 100 as soon as it is added: y 5 becomes 105 with no
        // step run.
        Assert.Equal(105, Obj("raised", V(0, 5, 0)).AddComponent<dragondieposy>().transform.position.y);
    }

    [Fact]
    public void Airship_parts()
    {
        var message = Animated("message");
        var airship = Obj("airship", V(0, 300, 0));
        GameObject blast = Obj("blast", V(0, 500, 0)), xplo = Obj("xplo", V(0, 500, 0));
        var parts = Enumerable.Range(0, 9).Select(i =>
        {
            var p = Obj("part", V(i * 10, 0, 0), collider: true);
            p.AddComponent<Renderer>(r => r.enabled = false);
            var ps = p.AddComponent<ParticleSystem>();
            p.AddComponent<hitairship>(h => (h.hitlimit, h.part, h.message, h.parenty, h.explo, h.xplo) = (2, ps, message, airship, blast, xplo));
            return p;
        }).ToArray();
        var missile = Obj("missile", V(0, 50, 0), collider: true);
        // Each part is touched for one step and left on the next; airshiphits rises by one only on
        // that second step, when the part's renderer and particles are on and one more xplo copy
        // exists.
        for (int i = 0; i < 9; i++)
        {
            missile.transform.position = V(i * 10, 0, 0);
            Host.Step();
            Assert.Equal(i, spmaster.airshiphits);
            missile.transform.position = V(i * 10, 50, 0);
            Host.Step();
            Assert.Equal(i + 1, spmaster.airshiphits);
            Assert.True(parts[i].renderer.enabled && parts[i].GetComponent<ParticleSystem>().isPlaying);
            Assert.Equal(i + 1, Count("xplo(Clone)"));
            // The airship outlives even the ninth part inside the loop; it is destroyed, with one
            // blast copy, only in the last 0.1-second run.
            Assert.True(airship != null);
            Host.Run(0.1f);
        }
        Assert.True(message.animation.IsPlaying("message2"));
        Assert.Equal(1, Count("blast(Clone)"));
        Assert.True(airship == null);
    }

    [Fact]
    public void Robot_boss()
    {
        spmaster.bosskills = 5;
        var lt = new GameObject("lt");
        lt.AddComponent<Light>(l => l.enabled = false);
        GameObject top = Animated("top"), bottom = Animated("bottom"), message = Animated("message");
        bottom.animation.Play("walk");
        var boss = Obj("robot", V(0, 0, 0), collider: true);
        boss.AddComponent<robokill>(r => (r.lt, r.robotop, r.robobottom, r.message, r.fire, r.death, r.robohitlimit) = (lt, top, bottom, message, Obj("fire", V(0, 50, 0)), Obj("death", V(0, 50, 0)), 1));
        // Adding robokill sets the shared bosskills from 5 to 0 with no step run, so this happens
        // in Awake.
        Assert.Equal(0, spmaster.bosskills);
        var missile = Obj("missile", V(0, 0, 0), collider: true);
        // Each round shows the light on, on, then off over three steps, and the fourth step
        // touches the missile; after three rounds bosskills is 1.
        for (int hit = 1; hit <= 3; hit++)
        {
            Host.Step();
            Assert.True(lt.light.enabled);
            Host.Step();
            Assert.True(lt.light.enabled);
            Host.Step();
            Assert.False(lt.light.enabled);
            missile.transform.position = V(0, 9, 0);
            Host.Step();
            missile.transform.position = V(0, 0, 0);
        }
        Assert.Equal(1, spmaster.bosskills);
        Assert.True(top.animation.IsPlaying("roboidle"));
        Host.Run(0.7f);
        Assert.True(message.animation.IsPlaying("message2"));
        // The message plays by 0.7 seconds after the kill, while the fire and death copies and the
        // top's destruction come between 0.7 and 1.2 seconds.
        Assert.True(top != null && Count("fire(Clone)") == 0);
        Host.Run(0.5f);
        Assert.True(top == null && spmaster.robotdie);
        Assert.Equal((1, 1), (Count("fire(Clone)"), Count("death(Clone)")));
        Assert.False(bottom.animation.isPlaying);

        var look = Animated("looker");
        var rl = look.AddComponent<robolook>();
        look.animation.Play("idle1");
        // west() brings turn1 by 3.02 seconds and idle2 a second later; east() sets where to 4 at
        // once, and idle4 follows within 5 seconds.
        rl.west();
        Host.Run(3.02f);
        Assert.True(look.animation.IsPlaying("turn1"));
        Host.Run(1);
        Assert.True(look.animation.IsPlaying("idle2"));
        rl.east();
        Assert.Equal(4, rl.where);
        Host.Run(5);
        Assert.True(look.animation.IsPlaying("idle4"));
    }

    [Fact]
    public void Troll_boss()
    {
        var troll = Animated("troll");
        var walker = troll.AddComponent<sptroll>();
        var lt = new GameObject("lt");
        lt.AddComponent<Light>();
        var message = Animated("message");
        var body = Obj("trollbody", V(0, 0, 0), collider: true);
        body.AddComponent<Renderer>();
        body.AddComponent<trollkill>(k => (k.troll, k.lt, k.otherscript, k.message, k.death, k.robohitlimit) = (troll, lt, walker, message, Obj("death", V(0, 50, 0)), 1));
        body.AddComponent<trollhit>(h => h.troll = troll);
        Host.Step();
        Assert.True(troll.animation.IsPlaying("idle"));
        Assert.Equal(0.45f, troll.animation["trollwalk"].speed);
        for (int i = 0; i < 5; i++)
        {
            troll.transform.position = troll.transform.position + V(0.1f, 0, 0);
            Host.Step();
        }
        Assert.True(troll.animation.IsPlaying("trollwalk"));
        spmaster.bosskills = 1;
        var missile = Obj("missile", V(0, 0, 0), collider: true);
        // The missile already overlaps the body on this step: the lamp lights and leftright slows
        // to 0.02, then 0.22 seconds later leftright is 1.5 and the lamp is off.
        Host.Step();
        Assert.True(lt.light.enabled);
        Assert.Equal(0.02f, troll.animation["leftright"].speed);
        Host.Run(0.22f);
        Assert.Equal(1.5f, troll.animation["leftright"].speed);
        Assert.False(lt.light.enabled);
        // Moving the missile off and back gives a second touch, which kills the troll: bosskills
        // goes from 1 to 2.
        missile.transform.position = V(0, 9, 0);
        Host.Step();
        missile.transform.position = V(0, 0, 0);
        Host.Step();
        Assert.Equal(2, spmaster.bosskills);
        // Within 0.52 seconds sptroll's kill flag and robotdie are set, the troll is destroyed and
        // one death copy exists.
        Host.Run(0.52f);
        Assert.True(walker.kill && spmaster.robotdie && troll == null);
        Assert.Equal(1, Count("death(Clone)"));
        Assert.True(message.animation.isPlaying);
    }

    [Fact]
    public void Cyclops_turns_toward_the_player()
    {
        var zones = new GameObject("zones");
        var cyc = Animated("cyclops");
        var nav = cyc.AddComponent<cyclopsnav>(n => (n.cyc, n.zones) = (Animated("mesh"), zones.transform));
        var top = new GameObject("top").AddComponent<cyctop>(t => t.target = cyc.transform);
        Obj("zone", V(100, 0, 0), collider: true).AddComponent<zone>(z => z.ud = 3);
        Player(V(100, 0, 0));
        Host.Run(2);
        Assert.Equal(3, spmaster.zone);
        Near(V(0, 82, 0), top.transform.position);
        // Every 3 seconds the cyclops turns a quarter toward the player's zone 3: direction 2 at
        // yaw 90, then 3 at yaw 180, where it stays.
        foreach (var (dir, yaw) in new[] { (2, 90), (3, 180), (3, 180) })
        {
            Host.Run(3);
            Assert.Equal(dir, nav.dir);
            Assert.Equal(yaw, cyc.transform.eulerAngles.y, 2);
        }
    }

    [Fact]
    public void Cyclops_turn_table_and_jumps()
    {
        for (int dir = 1; dir <= 4; dir++)
            for (int zone = 1; zone <= 4; zone++)
            {
                Host.Reset();
                var nav = Animated("cyclops").AddComponent<cyclopsnav>(n => (n.cyc, n.zones, n.dir, n.roto) = (Animated("mesh"), new GameObject().transform, dir, true));
                spmaster.zone = zone;
                // check() runs once by hand with roto already true, and 1.1 seconds lets that one
                // turn finish.
                nav.check();
                Host.Run(1.1f);
                // The turn depends on how far the zone is ahead of the direction, mod 4: 0 ahead
                // gives 0, 1 or 2 ahead give +1, 3 ahead gives -1, and the result wraps into 1 to
                // 4. For example, dir 4 and zone 1 give offset 1, turn 1 and (4+1+3)%4+1 = 1,
                // while dir 1 and zone 4 give offset 3 and direction 4.
                int turn = new[] { 0, 1, 1, -1 }[(zone - dir + 4) % 4];
                Assert.Equal((dir + turn + 3) % 4 + 1, nav.dir);
            }

        Host.Reset();
        var zones = new GameObject("zones");
        var mesh = Animated("mesh");
        var cyc = Animated("cyclops").AddComponent<cyclopsnav>(n => (n.cyc, n.zones) = (mesh, zones.transform));
        spmaster.zone = 1;
        // With zone 1 the first jump comes between 15.1 and 18.1 seconds; it plays cycjump001 on
        // the mesh and cycjump1 on the cyclops and moves zones to z 472.
        Host.Run(15.1f);
        Assert.False(cyc.jumped);
        Host.Run(3);
        Assert.True(cyc.jumped && mesh.animation.IsPlaying("cycjump001") && cyc.animation.IsPlaying("cycjump1"));
        Assert.Equal(472, zones.transform.position.z);
        // With direction and zone both 3, the next jump within 18 seconds plays cycjump2 and
        // brings zones back to z 0.
        cyc.dir = 3;
        spmaster.zone = 3;
        Host.Run(18);
        Assert.Equal(0, zones.transform.position.z);
        Assert.True(cyc.animation.IsPlaying("cycjump2"));
    }

    [Fact]
    public void Boss_paths()
    {
        var root = Animated("root");
        var start = new GameObject("start").AddComponent<startingpath>(s => (s.paths, s.root) = (new[] { "p1", "p2", "p3" }, root));
        Host.Step();
        // The expected clip follows the split on randy: under 33 gives p1, over 66 gives p2,
        // otherwise p3.
        Assert.True(root.animation.IsPlaying(start.randy < 33 ? "p1" : start.randy > 66 ? "p2" : "p3"));
        var change = Obj("changer", V(0, 0, 0), collider: true).AddComponent<changepath>(c => (c.paths, c.root) = (new[] { "a", "b" }, root));
        var bot = Obj("enemybot", V(0, 0, 0), collider: true);
        Host.Run(3.9f);
        Assert.False(root.animation.IsPlaying("a") || root.animation.IsPlaying("b"));
        Host.Run(0.2f);
        // The changer's switch comes between 3.9 and 4.1 seconds, to a when its randy is over 50
        // and to b otherwise.
        Assert.True(root.animation.IsPlaying(change.randy > 50 ? "a" : "b"));
        root.animation.Play("p1");
        // The first away-and-back touch after p1 restarts leaves p1 playing 5 seconds on; the
        // second changes it within 4.1 seconds.
        bot.transform.position = V(0, 9, 0);
        Host.Step();
        bot.transform.position = V(0, 0, 0);
        Host.Run(5);
        Assert.True(root.animation.IsPlaying("p1"));
        bot.transform.position = V(0, 9, 0);
        Host.Step();
        bot.transform.position = V(0, 0, 0);
        Host.Run(4.1f);
        Assert.False(root.animation.IsPlaying("p1"));

        // With spmaster.bosshits at 6, the same kind of touch leaves p1 playing after 4.1 seconds.
        spmaster.bosshits = 6;
        root.animation.Play("p1");
        bot.transform.position = V(0, 9, 0);
        Host.Run(3.1f);
        bot.transform.position = V(0, 0, 0);
        Host.Run(4.1f);
        Assert.True(root.animation.IsPlaying("p1"));
    }

    [Fact]
    public void Beam_and_its_scale()
    {
        var parent = Obj("parent", V(0, 0, 0));
        var target = Obj("target", V(10, 0, 300));
        var stream = new GameObject("stream");
        stream.AddComponent<Renderer>(r => r.enabled = false);
        var ps = new GameObject("ps").AddComponent<ParticleSystem>();
        var beam = WithSound(Obj("beam", V(0, 50, 0)));
        beam.AddComponent<beamtarget>(b => (b.target, b.parent, b.limit1, b.limit2, b.stream, b.part, b.speed) = (target.transform, parent.transform, 50, -50, stream, ps, 1));
        // The beam starts between 0.98 and 1.08 seconds: the stream renderer, particles and sound
        // come on together, the beam sits at y 100, and it has moved toward the target on x and z.
        Host.Run(0.98f);
        Assert.False(stream.renderer.enabled);
        Host.Run(0.1f);
        Assert.True(stream.renderer.enabled && ps.isPlaying && beam.audio.isPlaying);
        Assert.Equal(100, beam.transform.position.y);
        Assert.True(beam.transform.position.x > 0 && beam.transform.position.z > 0);
        // A target at (500, 0, 20) keeps the beam on; at (500, 0, 500) the stream, particles and
        // sound all stop.
        target.transform.position = V(500, 0, 20);
        Host.Run(1);
        Assert.True(stream.renderer.enabled);
        target.transform.position = V(500, 0, 500);
        Host.Run(1);
        Assert.False(stream.renderer.enabled || ps.isPlaying || beam.audio.isPlaying);

        var p = new GameObject("p");
        p.transform.localScale = V(1, 5, 1);
        Obj("tip", V(0, -50, 0), collider: true).AddComponent<scalebeam>(s => s.p = p.transform);
        var world = Obj("world", V(0, -50, 0), collider: true, trigger: false);
        Host.Step();
        // While the tip touches the non-trigger world, scale y drops 0.2 per step, from 5 to 4.8
        // to 4.6, and is 0 a second later; the step after the contact ends sets it to 1.
        Assert.Equal(4.8f, p.transform.localScale.y, 4);
        Host.Step();
        Assert.Equal(4.6f, p.transform.localScale.y, 4);
        Host.Run(1);
        Assert.Equal(0, p.transform.localScale.y, 4);
        world.transform.position = V(0, 500, 0);
        Host.Step();
        Assert.Equal(1, p.transform.localScale.y, 4);
    }
}
