/*
 * Runs the splash screen. Awake measures the screen's aspect ratio, and Start records it in
 * mpmaster.camaspect. Update fades the splash material in. When t passes 3, Update starts go once.
 * go checks the version and loads a menu scene or the "version" scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class splash : MonoBehaviour
{
    public float t;

    public bool once;

    public string myText;

    public float aspecty;

    public float w;

    public float h;

    public string url;

    public virtual void Awake()
    {
        w = Screen.width;
        h = Screen.height;
        aspecty = w / h;
    }

    public virtual void Start()
    {
        // Each test matches an open interval around one ratio. 1024x768 gives 1.333, which sets
        // "43". 1920x1080 gives 1.7778, which sets "169". 1280x800 gives 1.6, which sets "1610". A
        // ratio in none of the intervals leaves camaspect unchanged.
        if (!(aspecty <= 1.32f) && !(aspecty >= 1.34f))
        {
            print("4 3");
            mpmaster.camaspect = "43";
        }

        if (!(aspecty <= 1.77f) && !(aspecty >= 1.78f))
        {
            print("169");
            mpmaster.camaspect = "169";
        }

        if (!(aspecty <= 1.24f) && !(aspecty >= 1.26f))
        {
            mpmaster.camaspect = "54";
            print("54");
        }

        if (!(aspecty <= 1.49f) && !(aspecty >= 1.51f))
        {
            mpmaster.camaspect = "32";
            print("32");
        }

        if (!(aspecty <= 1.59f) && !(aspecty >= 1.67f))
        {
            mpmaster.camaspect = "1610";
            print("1610");
        }
    }

    public virtual void Update()
    {
        // Alpha rises by 0.03 each frame, so t passes 3 after roughly a hundred frames, depending
        // on frame rate.
        t += 0.03f;
        Color color = renderer.material.color;
        color.a = t;
        renderer.material.color = color;
        // once keeps go from being started again on later frames.
        if (!once && !(t <= 3))
        {
            once = true;
            StartCoroutine(go());
        }
    }

    public virtual IEnumerator go()
    {
        url = "http://www.gamestudio.example/pcdemoskybattlesversion2.txt";
        if (mpmaster.mobile) url = "http://www.gamestudio.example/androiddemoskybattlesversion2.txt";

        // The response text is read after a fixed two-second wait.
        if (mpmaster.report)
        {
            print(url);
            var guiwww = new WWW(url);
            yield return new WaitForSeconds(2);
            mpmaster.check = guiwww.text;
            myText = guiwww.text;
            print("mytext" + myText);
        }

        // Without reporting, the version always matches, so the menu path is taken.
        if (!mpmaster.report) myText = mpmaster.version;

        if (myText == mpmaster.version)
        {
            yield return new WaitForSeconds(1);
            // A non-demo build loads "menu". A demo build loads "menuspmp" or, when
            // mpmaster.mobile is set, "menuspmpmobile".
            if (!mpmaster.demo) Application.LoadLevel("menu");
            if (mpmaster.demo && !mpmaster.mobile) Application.LoadLevel("menuspmp");
            if (mpmaster.demo && mpmaster.mobile) Application.LoadLevel("menuspmpmobile");
        }

        if (myText != mpmaster.version) Application.LoadLevel("version");
    }

    public virtual void Main()
    {
    }
}
