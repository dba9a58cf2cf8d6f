/*
 * Each physics step, mouse input steers the local plane: vertical mouse motion adds to pitch, the
 * cursor's horizontal offset from x=400 both banks the plane and adds to heading, and the pitch
 * angle sets extra forward thrust and the engine sound's pitch. Awake first picks altitude limits
 * and the invert sign from mpmaster, and removes this component when mouse control is off.
 */
using UnityEngine;

/// <summary>
/// Single-player mouse control without roll.
/// </summary>
public class controlplanemousesp : Photon.MonoBehaviour
{
    public float roto;
    public float yRotation;
    public float xroto;
    public static int score;

    public Vector3 newroto;
    public float mx;
    public float scx;
    public bool ismine;



    public int invert;
    public GameObject myplane;
    public float speedy;
    public float pitchy;

    public Transform myt;
    public float yy;

    public float speed;

    public int heightlimit;
    public int floorlimit;


    void Awake()
    {


        // The map picks the ceiling and floor; other maps keep their inspector values.
        if (mpmaster.map == "Glacio")
        {
            heightlimit = 171;
            floorlimit = -100;
        }

        if (mpmaster.map == "Nato")
        {
            heightlimit = 300;
            floorlimit = -100;
        }
        myt = transform;
        if (mpmaster.inverty == true)
        { invert = -1; }
        if (mpmaster.inverty == false)
        { invert = 1; }
        if (mpmaster.mouse == false)
        { Destroy(this); }


        myplane.tag = ("Player");
        ismine = true;



    }



    public void FixedUpdate()
    {

        // Pitch builds 3 units per unit of Mouse Y, with no band clamp; only the wrap at the end
        // of the step bounds it.
        yRotation += (Input.GetAxis("Mouse Y") * 3);
        // This uses mx from the previous step, since mx is recomputed further down.
        xroto += (mx);

        // Normal pitch adds 0.7 thrust per degree from 0 to 75, so 40 gives 28, later clamped to
        // 20; angles outside both ranges leave speedy as it was.
        if (invert == 1)
        {
            if (yRotation > 0 && yRotation < 75)
            {
                speedy = (yRotation) * 0.7f;
            }
            if (yRotation <= 180 && yRotation >= 75)
            {
                speedy = 0;
            }
        }
        if (invert == -1)
        {
            // Inverted pitch gives 360 minus the angle, so 340 gives 20.
            if (yRotation <= 360 && yRotation > 290)
            {
                speedy = (360 - yRotation);
            }
            if (yRotation >= 0 && yRotation <= 290)
            {
                speedy = 0;
            }
        }



        yy = this.transform.position.y;
        scx = 400;
        mx = (Input.mousePosition.x - scx);
        // Cursor offset is limited to ±400, giving a bank of at most 20 degrees.
        mx = Mathf.Clamp(mx, -400, 400);

        // Above the ceiling the plane is nudged 0.1 lower each step, pushed down and levelled.
        if (yy > heightlimit)
        {

            this.transform.position = new Vector3(transform.position.x, transform.position.y - 0.1f, transform.position.z);
            rigidbody.AddForce(0, -33, 0);
            yRotation = 0;
        }
        if (yy < floorlimit)
        {
            yRotation = 0;
            rigidbody.AddForce(0, 33, 0);
        }

        // Heading is the summed offsets times 0.0025, so holding offset 400 for 100 steps turns
        // 100 degrees.
        transform.eulerAngles = new Vector3((yRotation * invert), xroto * 0.0025f, (mx * -.05f));

        speedy = Mathf.Clamp(speedy, 0, 20);
        constantForce.relativeForce = new Vector3(0, 0, speed + speedy);

        pitchy = (1.25f) + (speedy * 0.1f);
        // Speedy above 9.5 already reaches the 2.2 pitch cap.
        pitchy = Mathf.Clamp(pitchy, 1.25f, 2.2f);
        myplane.audio.pitch = pitchy;



        if (yRotation < 0)
        {
            yRotation = 360;
        }
        if (yRotation > 360)
        {
            yRotation = 0;
        }


    }


}
