/*
 * Plays an animated explosion sprite. Awake hides the sprite, gives the sound a random pitch and
 * finds the main camera. goexplo shows the sprite and plays the sound after a quarter second, then
 * destroys the object two seconds later. Meanwhile Update keeps the sprite turned to the camera
 * and steps its texture offset down.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class textureexplo : MonoBehaviour
{
    public float t;

    public Transform target;

    public GameObject te;

    public float roto;

    public GameObject cam;

    public GameObject xplo;

    public bool able;

    public textureexplo()
    {
        // Starting value of the texture's vertical offset; goexplo resets it to 0.996.
        t = 0.913f;
    }

    public virtual void Awake()
    {
        te.renderer.enabled = false;
        // Each explosion gets a pitch between 0.6 and 1.2.
        audio.pitch = UnityEngine.Random.Range(0.6f, 1.2f);
        cam = GameObject.FindWithTag("MainCamera");
    }

    public virtual void Start()
    {
    }

    public virtual IEnumerator goexplo()
    {
        print(" explo airship hit");
        // able is set before the quarter-second wait, so Update starts stepping the texture during
        // that wait, while the sprite is still hidden.
        able = true;
        t = 0.996f;
        yield return new WaitForSeconds(0.25f);
        audio.Play();
        transform.LookAt(cam.transform.position);
        te.renderer.enabled = true;
        Invoke("kill", 2);
    }

    public virtual void Update()
    {
        if (able)
        {
            transform.LookAt(cam.transform.position);
            // Steps of 0.083 take t from 0.996 to about 0 in around twelve frames, after which the
            // offset stops changing.
            if (!(t <= 0))
            {
                t -= 0.083f;
                te.renderer.material.mainTextureOffset = new Vector2(0, t);
            }
        }
    }

    /// <summary>
    /// Makes one step of the same offset change as Update, once per call.
    /// </summary>
    public virtual void go()
    {
        if (!(t <= 0))
        {
            t -= 0.083f;
            te.renderer.material.mainTextureOffset = new Vector2(0, t);
        }
    }

    public virtual void LateUpdate()
    {
    }

    public virtual void kill()
    {
        Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
