/*
 * Flies the local plane on mobile from accelerometer tilt, or from the spmaster dpad values when
 * spmaster.dpad is set. Awake removes the component unless mpmaster.mobile is true and
 * mpmaster.mouse is false. Update turns a fast horizontal swipe into a roll request by setting
 * roll and the direction zz. Each FixedUpdate then sets pitch, yaw and bank, pushes the plane back
 * inside the height band, and advances any roll until it completes. It also derives a speed bonus
 * from pitch, which drives both forward thrust and engine sound pitch.
 */
using UnityEngine;

public class controlplaneiossp : Photon.MonoBehaviour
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
    public float offset = 70;
    public float speed = 0.1f;
    public int invert;
    public float speedy;
    public float pitchy;

    public Transform myt;
    public float yy;
	
	public float rotlimit1;
	public float rotlimit2;
	
	public float multi;
	
	public float levelspeed;
	public float startspeed;
	
	public int heightlimit;
	public int floorlimit;
	
	private Gyroscope gyro;
	
	private Vector3 gyrovector;

    private Rigidbody myrb;
    public bool roll;
    public float rollforce;
    public GameObject rollaudio;
    public float tempheightlimit;
	
	void Awake()
	{
		if(!Input.isGyroAvailable)
			{
			
			}
		
		if(!mpmaster.mobile)
		{
            // Destroy is deferred to the end of the frame, so the rest of Awake still runs after
            // this call.
            Destroy(this);
		}
		
		if(!spmaster.dpad && mpmaster.web)
		{
		}
		
		myt = transform;
		myrb = rigidbody;
		
		// invert is always +1 or -1 and multiplies the pitch term in FixedUpdate.
		if(mpmaster.inverty == true)
		{invert = -1;}
		if(mpmaster.inverty == false)
		{invert = 1;}
		
		if(mpmaster.mouse)
		{Destroy(this);}
		myplane.tag = ("Player");
		ismine = true;
	}
    private void throttleup()
    {}
	
	void Start()
	{
        myrb.AddRelativeForce(0, 0, 1000);
		
		
		rotlimit1 = 65;
		rotlimit2 = -65;
		
		multi = 100;
		
		if(offset > -0.5)
		{
		}
	}
	

    public void FixedUpdate()
    {

        spmaster.ggx = (gyrovector.y + offset) * 120;
        if (!spmaster.dpad)
        {
            // Yaw accumulates: a tilt of 0.5 on x adds 2 degrees each step. Pitch is absolute
            // instead, for example acceleration.y of -0.5 gives 0 and -1 gives -60.
            xroto += Input.acceleration.x * 4;
            yRotation = (Input.acceleration.y * 120) + 60;
        }



        if (yRotation > rotlimit1)
        {
        }


        if (yRotation < rotlimit2)
        {
        }

        yy = myt.position.y;

        

        // Above the ceiling the plane gets a downward force and a fixed yRotation of 5. Below the
        // floor it gets an upward force and -5.
        if (yy > heightlimit)
        {
            myrb.AddForce(0, -33, 0);
            yRotation = 5;
        }
        if (yy < floorlimit)
        {
            yRotation = -5;
            myrb.AddForce(0, 33, 0);
        }



        if (!roll)
        {
            
            if (!spmaster.dpad)
            { myt.eulerAngles = new Vector3(yRotation * invert + offset, xroto, Input.acceleration.x * 40 * -1); }
            

            if (spmaster.dpad)
            {
                // The yaw term uses +=, so dpad x input keeps turning the plane while it is held.
                myt.eulerAngles = new Vector3(spmaster.jjy * 24 * invert, xroto += spmaster.jjx * 1.3f, spmaster.jjx * 22 * -1);
            }
        }

        if (roll)
        {
            // zz is 1 after a left swipe and -1 after a right swipe. It pushes the plane sideways
            // by 150 and up by 100 for as long as the roll lasts.
            if (zz == -1)
            {
                myrb.AddRelativeForce(-150, 100, 0);
            }
            if (zz == 1)
            {
                myrb.AddRelativeForce(150, 100, 0);
            }
            // zzz moves 4 degrees per step, so a roll ends after 90 steps (4 × 90 = 360, which is
            // past 359).
            zzz += 4 * zz;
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


            myt.eulerAngles = new Vector3(yRotation * invert + offset , xroto, Input.acceleration.x * 40 * -1 + zzz);
        }

        // Speed bonus is half the pitch, clamped to 0..30. For example, yRotation 40 gives 20, and
        // 80 gives 40, which is clamped to 30.
        speedy = yRotation * 0.5f;


        speedy = Mathf.Clamp(speedy, 0, 30);

        // If neither condition holds, constantForce keeps the thrust from the last step that set
        // it.
        if (invert == 1 && yRotation >= 0)
        {
            constantForce.relativeForce = new Vector3(0, 0, levelspeed + speedy);
        }
        if (invert == -1 && yRotation < 0)
        {
            constantForce.relativeForce = new Vector3(0, 0, levelspeed + (speedy * invert));
        }

        // 1.25 + 0.1 × speedy reaches the 2.2 cap at speedy 9.5.
        pitchy = (1.25f) + (speedy * 0.1f);
        pitchy = Mathf.Clamp(pitchy, 1.25f, 2.2f);
        myplane.audio.pitch = pitchy;

    }

    void getoffset()
    {
	}
	
	void Update()
	{
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				
				
				
				
				Vector2 delta = Input.GetTouch(0).deltaPosition;
				
				// A swipe counts only if x moved more than 55 pixels in one frame while y stayed
				// within ±0.5.
				if(delta.x < -55 &&delta.y <0.5f && delta.y > -0.5f)
				
				{
					
					
					
					MonoBehaviour.print("swipe left");
					roll = true;
					zz = 1;
					rollit();
					
				}
				if(delta.x > 55 &&delta.y <0.5f && delta.y > -0.5f)
				
				{
					
					MonoBehaviour.print("swipe right");
					zz = -1;
					roll = true;
					rollit();
					
					
				}
			}
		}
	}

    void rollit()
    {
        // The roll sound restarts only if it is not already playing.
        if (rollaudio.audio.isPlaying == false) { rollaudio.audio.Play(); }
        rollforce = 500;
    }

}
