/*
 * Steers a networked plane with the mouse, adding a barrel roll. Only the owning client applies
 * input. Awake hides the cursor and sets per-map height limits and invert. It removes the
 * component outside mouse mode and tags the plane by ownership. In FixedUpdate, Fire2 or the N key
 * starts a roll. The roll direction comes from the sign of mx, and mx is frozen while rolling.
 * rollz then spins 4 degrees per step with sideways force until it passes ±360. Pitch, yaw, bank,
 * altitude limits, thrust and engine pitch are recomputed every step.
 */
using UnityEngine;

public class controlplanemouse2 : Photon.MonoBehaviour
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

    public bool roll;
    public float rollforce;
    public GameObject rollaudio;
    public float rollz;
    public float mmx;
	
    void Awake()
    {
		Screen.showCursor = false;
        if (mpmaster.map == "Glacio")
        {
            heightlimit = 171;
            floorlimit = -75;
        }
        if (mpmaster.map == "Nato")
        {
            heightlimit = 250;
            floorlimit = -100;
        }
        if (mpmaster.map == "Quark")
        {
            heightlimit = 200;
            floorlimit = -100;
        }
        if (mpmaster.map == "Ventosus")
        {
            heightlimit = 250;
            floorlimit = -100;
        }

        myt = transform;
        if (mpmaster.inverty == true)
        { invert = -1; }
        if (mpmaster.inverty == false)
        { invert = 1; }
        if (mpmaster.mouse == false)
        { Destroy(this); }
        if (mpmaster.mouse == true)
        { Screen.showCursor = false; }
        if (mpmaster.web == false)
        {
        }




		if(photonView.isMine)
        {
            myplane.tag = ("Player");
            ismine = true;
            
        }
        if (!photonView.isMine)
        {
            myplane.tag = ("enemyplane");

        }

    }
    private void rollit()
    {
        if (rollaudio.audio.isPlaying == false) { rollaudio.audio.Play(); }
        rollforce = 300;
    }

    public void FixedUpdate()
    {
        // ismine is set only in Awake, and only when the photonView belongs to this client.
        if (!ismine) return;




        // mx must be nonzero because its sign picks the roll direction. With mx at 0, neither roll
        // branch below would move rollz, so the roll would never finish.
        if (Input.GetButton("Fire2") == true && mx != 0 && roll == false)
        {
            roll = true;
            rollit();
       
            
        }
        if (Input.GetKey("n") == true && mx != 0 && roll == false)
        {
            roll = true;
            rollit();
            
        }

        yRotation += (Input.GetAxis("Mouse Y") * 1.4f);

        // Keeps pitch in a band. Values between 60 and 300 snap to 60, and values between 300 and
        // 320 snap to 320.
        if (yRotation > 60 && yRotation < 300)
        {
            yRotation = 60;
        }
        if (yRotation > 300 && yRotation < 320)
        {
            yRotation = 320;
        }

        // The offset is clamped to ±600 before it is added, so yaw changes by at most 1.5 degrees
        // per step after the 0.0025 scale.
        mmx = (Input.mousePosition.x - 400);
        mmx = Mathf.Clamp(mmx, -600, 600);
        xroto += mmx;

        // During a roll speedy is not recomputed, so it keeps its value from before the roll.
        if (invert == 1 && roll == false)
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
        if (invert == -1 && roll == false)
        {
            if (yRotation <= 360 && yRotation > 290)
            {
                speedy = (360 - yRotation);
            }
            if (yRotation >= 0 && yRotation <= 290)
            {
                speedy = 0;
            }
        }



        yy = myt.position.y;
        if (roll)
        {
            // A cursor left of x = 400 rolls one way with a sideways force of 0.33 × 300 = 99. To
            // go past 360, rollz needs 91 steps, because 90 steps give exactly 360.
            if (mx < 0)
            {
                rigidbody.AddRelativeForce((rollforce) * 0.33f, 0, 0);
                rollz += 4;
            }
            if (mx > 0)
            {
                rollz -= 4;
                rigidbody.AddRelativeForce((rollforce) * 0.33f * -1, 0, 0);
            }
        }
        if (rollz > 360 || rollz < -360)
        {
            roll = false;
            rollz = 0;
        }
        scx = 400;
        // mx updates only outside a roll, which keeps the roll direction fixed until it ends.
        // Clamping mx to ±450 limits bank to ±22.5 degrees.
        if (!roll)
        {
            mx = (Input.mousePosition.x - scx);
            if (mx < -450)
            {
                mx = -450;
            }
            if (mx > 450)
            {
                mx = 450;
            }
        }

        if (yy > heightlimit)
        {

            this.transform.position = new Vector3(transform.position.x, transform.position.y - 0.1f, transform.position.z);
            rigidbody.AddForce(0, -33, 0);
            yRotation = 0;
        }
        if (yy < floorlimit)
        {
            yRotation = 0;
            // The floor push here is 60, which is stronger than the ceiling's 33.
            rigidbody.AddForce(0, 60, 0);
        }

        // Bank combines the cursor offset (−0.05 × mx) with the current roll angle rollz.
        transform.eulerAngles = new Vector3((yRotation * invert), xroto * 0.0025f, (mx * -.05f) + rollz);

        speedy = Mathf.Clamp(speedy, 0, 20);
        constantForce.relativeForce = new Vector3(0, 0, speed + speedy);

        pitchy = (1.25f) + (speedy * 0.1f);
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
