/*
 * On-screen joystick knob for touch input. Start limits the active touch area to the left 40
 * percent and lower 65 percent of the screen and records the base's local position, or removes the
 * joystick objects when spmaster.dpad is off. Each FixedUpdate moves the knob under a touch in
 * that area or snaps it back to the base. It then clamps the knob to 2.5 units around the recorded
 * position and writes its offset from the base into spmaster.jjx and spmaster.jjy.
 */
using System;
using UnityEngine;
[Serializable]
public class dpad1 : MonoBehaviour
{
    public RaycastHit hit;
    public Camera Camera;
    [NonSerialized]
    public static float tctest;
    public Transform other;
    public float dist;
    public int limitx;
    public int limity;
    public GameObject joy;
    public float joycenter;
    public float joyy;
    public float fixoffset;
    public GameObject joyfire;
    public virtual void Start()
    {
        // On a 1000 by 600 screen, limitx is 400 and limity is 390.
        limitx = (int)(Screen.width * 0.4f);
        limity = (int)(Screen.height * 0.65f);
        joycenter = other.transform.localPosition.x;
        joyy = other.transform.localPosition.y;
        if (!spmaster.dpad)
        {
            other.renderer.enabled = false;
            Destroy(joy);
            Destroy(joyfire);
            // With the d-pad off, the base is hidden and joy, joyfire and this object are
            // destroyed.
            Destroy(gameObject);
        }
    }
    
    public virtual void FixedUpdate()
    {
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            // A single touch must be below both limits; the screen point is converted at depth 8
            // from the main camera, with fixoffset added to x.
            if (!(touch.position.x >= limitx) && !(touch.position.y >= limity))
                transform.position = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x + fixoffset, touch.position.y, 8));
            else
                transform.localPosition = new Vector3(other.transform.localPosition.x, other.transform.localPosition.y, 8);
        }
        // With two touches only x is tested, and the second touch wins when both are in range
        // because it is applied last.
        if (Input.touchCount == 2)
        {
            Touch touch = Input.GetTouch(0);
            if (!(touch.position.x >= limitx))
                transform.position = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x + fixoffset, touch.position.y, 8));
            touch = Input.GetTouch(1);
            if (!(touch.position.x >= limitx))
                transform.position = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x + fixoffset, touch.position.y, 8));
        }
        // With no touch, the knob returns to the base position.
        if (Input.touchCount == 0)
            transform.localPosition = new Vector3(other.transform.localPosition.x, other.transform.localPosition.y, 8);
        Vector3 localPosition = transform.localPosition;
        // Clamps each axis to 2.5 units around the base position recorded in Start.
        localPosition.x = Mathf.Clamp(localPosition.x, joycenter - 2.5f, joycenter + 2.5f);
        transform.localPosition = localPosition;
        localPosition = transform.localPosition;
        localPosition.y = Mathf.Clamp(localPosition.y, joyy - 2.5f, joyy + 2.5f);
        transform.localPosition = localPosition;
        spmaster.jjx = transform.localPosition.x - other.transform.localPosition.x;
        spmaster.jjy = transform.localPosition.y - other.transform.localPosition.y;
        // Only jjx gets the extra clamp to plus or minus 1.5; jjy keeps the knob's full offset.
        spmaster.jjx = Mathf.Clamp(spmaster.jjx, -1.5f, 1.5f);
    }
    
    public virtual void Main()
    {
    }
}
