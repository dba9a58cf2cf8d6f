/*
 * Drives a beam effect that follows a target: check, repeated every second once Main has run,
 * tests the parent's x and z offsets from the target against two limits and switches the stream
 * renderer, the particles and the able flag on or off. While able is set, LateUpdate eases the
 * beam toward the target at a fixed height and keeps its audio playing.
 */
using System;
using UnityEngine;
[Serializable]
public class beamtarget : MonoBehaviour
{
    public Transform target;
    public float limit1;
    public float limit2;
    public bool able;
    public float xx;
    public float zz;
    public Transform myt;
    public Transform parent;
    public float speed;
    public GameObject stream;
    public ParticleSystem part;
    public virtual void Awake()
    {
        myt = transform;
    }
    
    public virtual void LateUpdate()
    {
        if (!audio.isPlaying && able)
            audio.Play();
        if (able)
        {
            // Lerp with deltaTime times speed closes a fraction of the gap each frame, and y is
            // then pinned to 100, so only the horizontal position follows the target.
            myt.position = Vector3.Lerp(myt.position, target.position, Time.deltaTime * speed);
            Vector3 position = myt.position;
            position.y = 100;
            myt.position = position;
        }
    }
    
    public virtual void check()
    {
        xx = parent.position.x - target.position.x;
        zz = parent.position.z - target.position.z;
        // The beam turns on when the x offset lies strictly between limit2 and limit1; with limit1
        // 20 and limit2 -20, an xx of 5 qualifies. If x fails, the z offset gets the same test.
        if (!(xx >= limit1 || xx <= limit2))
        {
            stream.renderer.enabled = true;
            part.Play();
            able = true;
        }
        else if (!(zz >= limit1 || zz <= limit2))
        {
            stream.renderer.enabled = true;
            able = true;
            part.Play();
        }
        else
        {
            // When neither offset is in range, everything is switched off and the audio is
            // stopped.
            able = false;
            stream.renderer.enabled = false;
            part.Stop();
            if (audio.isPlaying)
                audio.Stop();
        }
    }
    
    public virtual void Main()
    {
        InvokeRepeating("check", 1, 1);
    }
}
