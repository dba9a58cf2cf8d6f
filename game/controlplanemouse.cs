/*
 * Steers a networked plane with the mouse; only the owning client applies input. Awake does four
 * things: sets the height band for known maps, sets invert from the player setting, removes the
 * component outside mouse mode, and tags the plane "Player" or "enemyplane" by photonView
 * ownership. Each FixedUpdate on the owner does the rest. Mouse Y movement accumulates into pitch.
 * The cursor's horizontal offset from x = 400 accumulates into yaw and sets bank. Pitch gives a
 * speed bonus that feeds thrust and engine pitch.
 */
using UnityEngine;

public class controlplanemouse : Photon.MonoBehaviour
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


        // For maps not named here, heightlimit and floorlimit keep their inspector values.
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

        if (photonView.isMine)
        {
            myplane.tag = ("Player");
            ismine = true;
            
        }
        else
        {
            myplane.tag = ("enemyplane");

        }
    }



    public void FixedUpdate()
    {
        if (photonView.isMine)
        {






            MonoBehaviour.print("yRotation  " + yRotation + "    speedy " + speedy);
            yRotation += (Input.GetAxis("Mouse Y") * 3);
            // The cursor offset is added every step and scaled by 0.0025 when applied. A cursor at
            // x = 600 adds 200, which is 0.5 degrees of yaw per step.
            xroto += (Input.mousePosition.x - 400);
			
            // With normal controls, pitch 0..75 gives 0.7 × pitch (50 gives 35, later clamped to
            // 20), and 75..180 gives 0. Pitch outside both ranges leaves speedy unchanged.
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
                // With inverted controls, pitch 290..360 gives 360 − pitch, so 340 gives 20.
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
			
			MonoBehaviour.print("mx " + mx);

            if (yy > heightlimit)
            {

                // At the ceiling the plane is moved down 0.1 units as well as pushed, and its
                // pitch is reset to 0.
                this.transform.position = new Vector3(transform.position.x, transform.position.y - 0.1f, transform.position.z);
                rigidbody.AddForce(0, -33, 0);
                yRotation = 0;
            }
            if (yy < floorlimit)
            {
                yRotation = 0;
                rigidbody.AddForce(0, 33, 0);
            }

            transform.eulerAngles = new Vector3((yRotation * invert), xroto * 0.0025f, mx * -.05f);

            speedy = Mathf.Clamp(speedy, 0, 20);
            constantForce.relativeForce = new Vector3(0, 0, speed + speedy);

            pitchy = (1.25f) + (speedy * 0.1f);
            pitchy = Mathf.Clamp(pitchy, 1.25f, 2.2f);
            myplane.audio.pitch = pitchy;



            // Pitch is wrapped by jumping to the other end of 0..360, not by modulo. This happens
            // after the rotation has been applied.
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
	

}
