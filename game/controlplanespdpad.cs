/*
 * Flies the single-player plane from the on-screen dpad values spmaster.jjx and spmaster.jjy.
 * Awake removes the component unless spmaster.dpad is set and mouse control is off. FixedUpdate
 * turns the dpad values into yaw and pitch, wraps pitch within 0..180, and derives a speed bonus
 * from pitch. It enforces a fixed altitude band of −100..173. spmaster.levelout can force pitch to
 * 0 before the rotation and thrust are applied.
 */
using UnityEngine;

public class controlplanespdpad : Photon.MonoBehaviour
{
    public GameObject game;
    public GameObject mainMenu;
    public float roto;
    public static int score;

    public GameObject myplane;
    public float zz;
    public float zzz;
    public bool ismine;

    public float yRotation = 5;
    public float xroto = 5;

    public int invert;
    public float speedy;
    public float pitchy;

    public float yy;
    public bool aa;
    public Transform myt;
    public Vector3 limity;
    public float temp;

    public float levelspeed;

    public Transform dpadroto;

    void Awake()
    {
        if (!spmaster.dpad)
        {
            Destroy(this);
        }

        myt = transform;
        if (mpmaster.inverty == true)
        { invert = -1; }
        if (mpmaster.inverty == false)
        { invert = 1; }
        if (mpmaster.mouse)
        { Destroy(this); }


        myplane.tag = ("Player");
        ismine = true;


    }
  
    public void FixedUpdate()
    {

        // Engine pitch is computed from the previous step's speedy.
        pitchy = (1.25f) + (speedy * 0.1f);
        pitchy = Mathf.Clamp(pitchy, 1.25f, 2.2f);

        myplane.audio.pitch = pitchy;

        // With normal controls, pitch 0..45 is the bonus. With inverted controls, pitch 135..180
        // maps down from 45, so 170 gives 10.
        if (invert == 1)
        {
            if (xroto > 0 && xroto < 45)
            {
                speedy = xroto;
            }
            if (xroto <= 180 && xroto >= 45)
            {
                speedy = 0;
            }
        }
        if (invert == -1)
        {
            if (xroto <= 180 && xroto > 135)
            {
                speedy = 45 - (xroto - 135);
            }
            if (xroto > 0 && xroto <= 135)
            {
                speedy = 0;
            }
        }

        if (xroto < 0)
        {
            xroto = 180;
        }
        if (xroto > 180)
        {
            xroto = 0;
        }
        yy = this.transform.position.y;
        // Bank follows zz by 1 degree per step and is clamped to ±22.
        zzz = zzz + zz;
        zzz = Mathf.Clamp(zzz, -22, 22);

        // The dpad is scaled gently: 0.05 per step for yaw and 0.01 for pitch. Pitch is doubled
        // when applied, but yaw is used as is.
        yRotation += spmaster.jjx * 0.05f;
        xroto += spmaster.jjy * .01f;



        // These height limits are fixed here rather than read from map settings.
        if (yy > 173)
        {

            this.transform.position = new Vector3(transform.position.x, transform.position.y - 0.1f, transform.position.z);
            rigidbody.AddForce(0, -33f, 0);
            xroto = 0;
        }
        if (yy < -100)
        {
            xroto = 0;
            rigidbody.AddForce(0, 33f, 0);
        }

        // levelout is checked after the altitude handling, so it wins over both limits.
        if (spmaster.levelout)
        {
            xroto = 0;
        }

        transform.eulerAngles = new Vector3(xroto * 2 * invert, yRotation, zzz);

        speedy = Mathf.Clamp(speedy, 0, 30);

        constantForce.relativeForce = new Vector3(0, 0, levelspeed + speedy);
    }

}
