/*
 * Flies the single-player plane from the keyboard. Awake removes the component when mouse or
 * mobile control is active. Each FixedUpdate does the following. The left and right arrows set a
 * bank direction zz, and the bank angle zzz creeps toward ±22. N starts a roll that spins zzz 4
 * degrees per step until it passes ±359. The Vertical axis drives pitch, which wraps within
 * 0..180, and Horizontal drives yaw. Pitch also sets a speed bonus for thrust. Above height the
 * plane's vertical velocity is forced downward.
 */
using UnityEngine;

public class controlplanesp : Photon.MonoBehaviour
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
	
    public float height;
    public float limitheight;

    public float floor;

    public bool roll;
    public float rollforce;
    public GameObject rollaudio;
    public float speed;

    public Rigidbody r;

    void Awake()
    {
        if (!Input.isGyroAvailable)
        {

        }

        myt = transform;
        if (mpmaster.inverty == true)
        { invert = -1; }
        if (mpmaster.inverty == false)
        { invert = 1; }
        if (mpmaster.mouse)
        { Destroy(this); }
        if (mpmaster.mobile)
        {
			

            Destroy(this);
        }
        myplane.tag = ("Player");
        ismine = true;


    }
    private void rollit()
    {
        if (rollaudio.audio.isPlaying == false) { rollaudio.audio.Play(); }
        rollforce = 500;
    }
    void LateUpdate()
    {}
    public void FixedUpdate()
    {

        // Engine pitch uses the speedy from the previous step, because it is computed before
        // speedy is updated.
        pitchy = (1.25f) + (speedy * 0.1f);
        pitchy = Mathf.Clamp(pitchy, 1.25f, 2.2f);

        myplane.audio.pitch = pitchy;


        // zzz is reset to 0 whenever neither arrow key is held, so N only starts a roll while the
        // plane is banked.
        if (Input.GetKey("n") == true && zzz != 0 && roll == false)
        {
            roll = true;
            rollit();
        }
        if (Input.GetKey("left") == true && roll == false)
        {
            zz = 1;
        }
        if (Input.GetKey("right") == true && roll == false)
        {
            zz = -1;
        }
        if (Input.GetKey("right") == false && roll == false && Input.GetKey("left") == false)
        {
            zzz = 0;
            zz = 0;
        }
        if (invert == 1 && roll == false)
        {
            // With normal controls, pitch 0..45 gives a bonus equal to the pitch. With inverted
            // controls, 135..180 gives 45 − (xroto − 135), so 150 gives 30. Other ranges give 0.
            if (xroto > 0 && xroto < 45)
            {
                speedy = xroto;
            }
            if (xroto <= 180 && xroto >= 45)
            {
                speedy = 0;
            }
        }
        if (invert == -1 && roll == false)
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

        // xroto wraps by jumping between 0 and 180.
        if (xroto < 0)
        {
            xroto = 180;
        }
        if (xroto > 180)
        {
            xroto = 0;
        }
        yy = this.transform.position.y;
        if (roll == false)
        {
            zzz = zzz + zz;
            // Bank changes 1 degree per step while an arrow is held, reaching the ±22 clamp after
            // 22 steps.
            zzz = Mathf.Clamp(zzz, -22, 22);
        }
        yRotation += Input.GetAxis("Horizontal");

        if (roll == false)
        {
            rollforce = 500;
            xroto += Input.GetAxis("Vertical");
        }
        if (roll)
        {
            if (zz == -1)
            {
                rigidbody.AddRelativeForce((rollforce) * 0.33f * -1, 0, 0);
            }
            if (zz == 1)
            {
                rigidbody.AddRelativeForce((rollforce) * 0.33f, 0, 0);
            }
            // Starting from a bank of 22, a roll passes 359 after 85 steps (22 + 4 × 85 = 362).
            zzz += 4 * zz;
        }
        if (roll == true && zzz > 359)
        {
            roll = false;
            zzz = 0;
        }

        if (roll == true && zzz < -359)
        {
            roll = false;
            zzz = 0;
        }


        if (yy > height)
        {

            // Above height, vertical speed is replaced with −0.5 and pitch is set to 2. Further
            // down, the speed bonus is also zeroed.
            this.rigidbody.velocity = new Vector3(rigidbody.velocity.x, -0.5f, rigidbody.velocity.z);
            if (Input.GetAxis("Vertical") < 0)
            {
            }
            xroto = 2;
        }
        if (yy < floor)
        {
            xroto = 0;
            rigidbody.AddForce(0, 33f, 0);
        }

        // Both pitch and yaw are doubled when applied. Pitch is multiplied by invert.
        transform.eulerAngles = new Vector3(xroto * 2 * invert, yRotation * 2, zzz);

        speedy = Mathf.Clamp(speedy, 0, 30);
		if(yy > height)
		{
		 	speedy = 0;
		}
        constantForce.relativeForce = new Vector3(0, 0, levelspeed + speedy);

    }



}
