/*
 * Flies planes, joysticks, swipes and homing missiles by feeding input through Host (axes, keys,
 * mouse position, touches, acceleration) and advancing frames with Step or Run. Each test then
 * checks rotations, engine forces, velocities, tags, roll state and spawned clones. The static
 * flags on mpmaster and spmaster choose the control mode, map and platform, so each test sets them
 * before adding a control component. Tests that try a second setup call Host.Reset before building
 * it. Every aircraft comes from Plane, so the expected numbers assume its body, engine force and
 * sound.
 */
using UnityEngine;
using Xunit;

public class FlightTests : Scene
{
    /// <summary>A plane as the levels hold it (or its prefab): body, engine force and engine sound.</summary>
    static GameObject Plane(Vector3 at, bool prefab = false)
    {
        // With prefab set, the plane is made through Host.Prefab under the name "plane", which the
        // online tests then spawn by that name, and the position argument goes unused. Otherwise
        // it is a scene object placed at the given point.
        var plane = WithSound(prefab ? Host.Prefab("plane") : Obj("plane", at));
        // The assertions read rigidbody.velocity and constantForce.relativeForce, so both
        // components must exist before a control script is added.
        plane.AddComponent<Rigidbody>();
        plane.AddComponent<ConstantForce>();
        return plane;
    }

    [Fact]
    public void Keyboard_flight()
    {
        // It starts at height 50, inside the band between floor -100 and height 100 that the
        // configuration sets.
        var plane = Plane(V(0, 50, 0));
        var roll = WithSound(new GameObject("roll"));
        // levelspeed 10 is the base engine force that the thrust assertions add to. The height and
        // floor values are the limits that the later jumps to 150 and -150 cross.
        var c = plane.AddComponent<controlplanesp>(p => { p.myplane = plane; p.rollaudio = roll; p.levelspeed = 10; p.height = 100; p.floor = -100; });
        // The tag is already Player before any frame runs, so adding the component is enough to
        // tag it.
        Assert.Equal("Player", plane.tag);
        // Full pitch and turn input plus the held "left" key for half a second should give angles
        // (60, 60, 22), force 10 + 29 and engine pitch 2.2.
        Host.Axes["Vertical"] = 1;
        Host.Axes["Horizontal"] = 1;
        Host.Keys.Add("left");
        Host.Run(0.5f);
        Near(V(60, 60, 22), plane.transform.eulerAngles);
        Assert.Equal(10 + 29, plane.constantForce.relativeForce.z);
        Assert.Equal(2.2f, plane.audio.pitch);
        // Clearing the axes and tapping "n" for exactly one frame should start a roll, play the
        // roll sound and set zzz to 26.
        Host.Axes.Clear();
        Host.Keys.Add("n");
        Host.Step();
        Host.Keys.Remove("n");
        Assert.True(c.roll && roll.audio.isPlaying);
        Assert.Equal(26, c.zzz);
        // Two seconds later the roll has finished on its own, even though no key is pressed.
        Host.Run(2);
        Assert.False(c.roll);
        Host.Keys.Clear();
        // Above the height limit of 100, a press of "n" must not start a roll. The plane is pushed
        // down at about -0.5, levels to (4, 60, 0) and drops back to the base force of 10.
        plane.transform.position = V(0, 150, 0);
        Host.Step();
        Host.Keys.Add("n");
        Host.Step();
        Assert.False(c.roll);
        Assert.Equal(-0.5f, plane.rigidbody.velocity.y, 1);
        Near(V(4, 60, 0), plane.transform.eulerAngles);
        Assert.Equal(10, plane.constantForce.relativeForce.z);
        // Below the floor of -100, the vertical velocity must turn upward after one frame.
        plane.transform.position = V(0, -150, 0);
        Host.Step();
        Assert.True(plane.rigidbody.velocity.y > 0);
    }

    [Fact]
    public void Flight_scripts_keep_to_their_mode()
    {
        // Two cases are tried: mouse mode, and mobile mode with the dpad off. Each case resets
        // Host and sets the three static flags first.
        foreach (var (mouse, mobile, dpad) in new[] { (true, false, false), (false, true, false) })
        {
            Host.Reset();
            mpmaster.mouse = mouse; mpmaster.mobile = mobile; spmaster.dpad = dpad;
            var plane = Plane(V(0, 0, 0));
            var keys = plane.AddComponent<controlplanesp>(c => c.myplane = plane);
            var sp = plane.AddComponent<controlplanemousesp>(c => c.myplane = plane);
            var sp2 = plane.AddComponent<controlplanemouse2sp>(c => c.myplane = plane);
            var ios = plane.AddComponent<controlplaneiossp>(c => c.myplane = plane);
            var pad = plane.AddComponent<controlplanespdpad>(c => c.myplane = plane);
            // Comparing a component with true uses Unity's bool conversion, which is false once
            // the object is destroyed. So the tuple shows which scripts removed themselves:
            // keyboard only with neither mode, both mouse scripts only in mouse mode, iOS only
            // when mobile and not mouse, and the dpad script never.
            Host.Step();
            Assert.Equal((!mouse && !mobile, mouse, mouse, mobile && !mouse, false), (keys == true, sp == true, sp2 == true, ios == true, pad == true));
        }
    }

    [Fact]
    public void Mouse_flight_and_roll()
    {
        mpmaster.mouse = true;
        // The map sets the limits. Here it is 171 and -100, and with "Quark" below it is 200 and
        // -100.
        mpmaster.map = "Glacio";
        var plane = Plane(V(0, 0, 0));
        var c = plane.AddComponent<controlplanemousesp>(p => { p.myplane = plane; p.speed = 10; });
        Assert.Equal(("Player", 171, -100), (plane.tag, c.heightlimit, c.floorlimit));
        // Mouse Y up with the cursor at x 500 for 0.2 s should give yRotation 30, force 10 + 20
        // and yaw 900 * 0.0025. The online test expects 1000 * 0.0025 for the same input on
        // another map.
        Host.Axes["Mouse Y"] = 1;
        Host.MousePosition = V(500, 0, 0);
        Host.Run(0.2f);
        Assert.Equal(30, c.yRotation);
        Assert.Equal(10 + 20, plane.constantForce.relativeForce.z);
        Near(V(30, 900 * 0.0025f, 355), plane.transform.eulerAngles);
        Host.Axes["Mouse Y"] = -1;
        Host.Run(0.4f);
        // After the mouse is reversed, the nose direction in world space must point both up and
        // ahead.
        var nose = plane.transform.TransformDirection(Vector3.forward);
        Assert.True(nose.y > 0.3f && nose.z > 0.5f, "climbing ahead: " + nose);

        Host.Reset();
        mpmaster.map = "Quark";
        plane = Plane(V(0, 0, 0));
        var roll = WithSound(new GameObject("roll"));
        var c2 = plane.AddComponent<controlplanemouse2sp>(p => { p.myplane = plane; p.rollaudio = roll; });
        Assert.Equal(("Player", 200, -100), (plane.tag, c2.heightlimit, c2.floorlimit));
        // Adding the second mouse script already hides the cursor.
        Assert.False(Screen.showCursor);
        // At x 399 with Fire2 held, a roll starts with rollz 16 and a sideways drift toward
        // positive x. The online test at x 401 with "n" expects -20.
        Host.MousePosition = V(399, 0, 0);
        Host.Keys.Add("Fire2");
        Host.Run(0.1f);
        Assert.True(c2.roll && roll.audio.isPlaying);
        Assert.Equal(16, c2.rollz);
        Assert.True(plane.rigidbody.velocity.x > 0);
    }

    [Fact]
    public void Tilt_and_swipe_flight()
    {
        mpmaster.mobile = true;
        var plane = Plane(V(0, 0, 0));
        var roll = WithSound(new GameObject("roll"));
        // Offset and both limits are set here, so the height check below compares against 200.
        var c = plane.AddComponent<controlplaneiossp>(p => { p.myplane = plane; p.rollaudio = roll; p.offset = 0; p.heightlimit = 200; p.floorlimit = -100; });
        Assert.Equal("Player", plane.tag);
        // One frame of this tilt should give a forward speed between 20 and 20.5.
        Host.Acceleration = V(0.5f, -0.25f, 0);
        Host.Step();
        Assert.InRange(plane.rigidbody.velocity.z, 20, 20.5f);
        Host.Run(0.18f);
        Near(V(30, 25, 340), plane.transform.eulerAngles);
        // At height 300, above the limit of 200, one frame should set the pitch to exactly 5.
        plane.transform.position = V(0, 300, 0);
        Host.Step();
        Assert.Equal(5, plane.transform.eulerAngles.x, 3);
        // A touch dragged 60 pixels left for one frame starts a roll with its sound.
        Host.Touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(-60, 0) });
        Host.Step();
        Assert.True(c.roll && roll.audio.isPlaying);
        Host.Touches.Clear();
        Host.Run(2);
        Assert.False(c.roll);

        // With the dpad on, the stick values jjx 1 and jjy 0.5 add 1.3 to xroto in one frame.
        // Scaling by (1, 0, 1) drops the yaw so that only pitch 12 and bank 338 are checked.
        spmaster.dpad = true;
        spmaster.jjx = 1; spmaster.jjy = 0.5f;
        float heading = c.xroto;
        Host.Step();
        Assert.Equal(heading + 1.3f, c.xroto, 3);
        Near(V(12, 0, 338), Vector3.Scale(plane.transform.eulerAngles, V(1, 0, 1)));
    }

    [Fact]
    public void Dpad_stick_steering_and_fire()
    {
        spmaster.dpad = true;
        // The camera, stick base and knob all sit at x 120, and the base and knob are children of
        // the camera, so the knob's position follows from the touch point.
        var cam = Obj("MainCamera", V(120, 0, 0));
        cam.AddComponent<Camera>();
        var stick = Obj("base", V(120, 0, 8));
        stick.AddComponent<Renderer>();
        var knob = Obj("knob", V(120, 0, 8));
        stick.transform.parent = knob.transform.parent = cam.transform;
        // The same base object serves as the joystick and as the fire control.
        knob.AddComponent<dpad1>(d => { d.other = stick.transform; d.joy = stick; d.joyfire = stick; });
        var plane = Plane(V(0, 0, 0));
        var c = plane.AddComponent<controlplanespdpad>(p => p.myplane = plane);
        var missile = Obj("missile", V(0, 0, 0));
        var gun = plane.AddComponent<shootspdpad>(s => { s.missile = missile.transform; s.shooty = plane; });
        // A touch at (100, 100) should move the knob to (117.5, -2.5, 8) and publish jjx -1.5 and
        // jjy -2.5 through spmaster.
        Host.Touches.Add(new Touch { position = new Vector2(100, 100) });
        Host.Step();
        Near(V(117.5f, -2.5f, 8), knob.transform.position);
        Assert.Equal((-1.5f, -2.5f), (spmaster.jjx, spmaster.jjy));
        Host.Step();
        // On the next frame the heading moves away from its start of 5 by jjx times 0.05 times 2,
        // which is -0.15.
        Assert.Equal(-1.5f * 0.05f * 2, c.yRotation - 5, 4);
        // With no touch, the shared stick values fall back to zero.
        Host.Touches.Clear();
        Host.Step();
        Assert.Equal((0f, 0f), (spmaster.jjx, spmaster.jjy));
        // A touch held at x 1000 for one second should spawn exactly four missile clones and play
        // the plane's sound.
        Host.Touches.Add(new Touch { position = new Vector2(1000, 100) });
        Host.Run(1);
        Assert.Equal(4, Count("missile(Clone)"));
        Assert.True(plane.audio.isPlaying);

        var mover = Obj("swipe", V(0, 0, 0));
        mover.AddComponent<swipe>();
        // The swipe moves its object by one tenth of the finger delta, so (10, -20) becomes (1,
        // -2, 0).
        Host.Touches[0] = new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(10, -20) };
        Host.Step();
        Near(V(1, -2, 0), mover.transform.position);

        // Without the dpad flag, dpad1 removes the knob, base and fire objects within one frame.
        // The null checks use Unity's destroyed-object equality.
        Host.Reset();
        spmaster.dpad = false;
        stick = Obj("base", V(0, 0, 8));
        stick.AddComponent<Renderer>();
        var joyfire = new GameObject("fire");
        knob = Obj("knob", V(0, 0, 8));
        knob.AddComponent<dpad1>(d => { d.other = stick.transform; d.joy = stick; d.joyfire = joyfire; });
        Host.Step();
        Assert.True(knob == null && stick == null && joyfire == null);
    }

    [Fact]
    public void Online_mouse_flight()
    {
        mpmaster.mouse = true;
        mpmaster.map = "Nato";
        // The prefab carries a view so that both spawn calls below copy the plane together with
        // its control script.
        var prefab = Plane(V(0, 0, 0), prefab: true);
        prefab.AddComponent<PhotonView>();
        prefab.AddComponent<controlplanemouse>(c => c.myplane = prefab);
        var mine = PhotonNetwork.Instantiate("plane", V(0, 0, 0), Quaternion.identity, 0);
        var theirs = PhotonNetwork.InstantiateForOtherPlayer("plane", V(50, 0, 0), Quaternion.identity);
        // Only the local copy is tagged Player, and the copy spawned for another player is tagged
        // enemyplane.
        Assert.Equal(("Player", "enemyplane"), (mine.tag, theirs.tag));
        Host.MousePosition = V(500, 0, 0);
        Host.Axes["Mouse Y"] = 1;
        Host.Run(0.2f);
        Near(V(30, 1000 * 0.0025f, 355), mine.transform.eulerAngles);
        // The same input leaves the remote copy unrotated, so only the local one reacts.
        Near(V(0, 0, 0), theirs.transform.eulerAngles);

        Host.Reset();
        mpmaster.map = "Quark";
        prefab = Plane(V(0, 0, 0), prefab: true);
        prefab.AddComponent<PhotonView>();
        var roll = WithSound(new GameObject("roll"));
        prefab.AddComponent<controlplanemouse2>(c => { c.myplane = prefab; c.rollaudio = roll; });
        // It is spawned at 250, above the limit of 200 for this map, so one frame should already
        // pull it down.
        var plane = PhotonNetwork.Instantiate("plane", V(0, 250, 0), Quaternion.identity, 0);
        var c2 = plane.GetComponent<controlplanemouse2>();
        theirs = PhotonNetwork.InstantiateForOtherPlayer("plane", V(50, 0, 0), Quaternion.identity);
        Assert.Equal(("Player", 200, "enemyplane"), (plane.tag, c2.heightlimit, theirs.tag));
        Host.MousePosition = V(300, 0, 0);
        Host.Axes["Mouse Y"] = 1;
        Host.Step();
        Assert.True(plane.transform.position.y < 250);
        // The remote copy keeps its spawn position and rotation while the local one moves.
        Assert.Equal((V(50, 0, 0), V(0, 0, 0)), (theirs.transform.position, theirs.transform.eulerAngles));
        // The cursor just right of x 400 followed by "n" rolls the other way, with rollz -20.
        Host.MousePosition = V(401, 0, 0);
        Host.Step();
        Host.Keys.Add("n");
        Host.Run(0.1f);
        Assert.True(c2.roll && roll.audio.isPlaying);
        Assert.Equal(-20, c2.rollz);
    }

    [Fact]
    public void Online_homing_missile()
    {
        // The Player sits ahead at z 100 and the enemy plane behind at z -30, so the missile's
        // choice of target shows in which way it turns.
        Obj("Player", V(0, 0, 100), collider: true);
        var prey = Obj("enemyplane", V(0, 0, -30), collider: true);
        var prefab = Host.Prefab("missile");
        prefab.AddComponent<Collider>(c => c.isTrigger = true);
        prefab.AddComponent<PhotonView>();
        prefab.AddComponent<helimissile>(m => m.xplo = Host.Prefab("xplo"));
        var missile = PhotonNetwork.Instantiate("missile", V(0, 0, 0), Quaternion.identity, 0);
        var h = missile.GetComponent<helimissile>();
        // A missile spawned locally is tagged enemymissile and hunts enemyplane, and it picks the
        // prey object itself as its target.
        Assert.Equal(("enemymissile", "enemyplane"), (missile.tag, h.tagtohit));
        Assert.Same(prey, h.target);
        Host.Step();
        // After one frame it points along -z, toward the prey.
        Near(V(0, 0, -1), missile.transform.TransformDirection(Vector3.forward));
        // Placing it on the prey gives one explosion on the next frame.
        missile.transform.position = V(0, 0, -30);
        Host.Step();
        Assert.Equal(1, Count("xplo(Clone)"));
        // The missile is still there just under five seconds after launch and gone 0.1 s later.
        Host.Run(4.9f);
        Assert.True(missile != null);
        Host.Run(0.1f);
        Assert.True(missile == null);

        var theirs = PhotonNetwork.InstantiateForOtherPlayer("missile", V(0, 0, 100), Quaternion.identity);
        // A remote copy swaps its target tag to Player.
        Assert.Equal(("enemymissile", "Player"), (theirs.tag, theirs.GetComponent<helimissile>().tagtohit));
        // Spawned on the Player, it adds no explosion in this frame, and nothing printed may
        // mention an exception.
        Host.Step();
        Assert.Equal(1, Count("xplo(Clone)"));
        Assert.DoesNotContain(Host.Printed, line => line.Contains("Exception"));
    }
}
