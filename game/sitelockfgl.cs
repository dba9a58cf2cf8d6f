/*
 * At start, checks the page URL against a list of host substrings. If the result is flagged and
 * the build is a web build, it loads the "hacked" scene instead of continuing.
 */
using System;
using UnityEngine;

[Serializable]
public class sitelockfgl : MonoBehaviour
{
    public bool isPirated;

    public string urladdress;

    public virtual void Start()
    {
        bool a = true;
        // Starts flagged, so any URL matching none of the substrings, including an empty one,
        // stays flagged.
        isPirated = true;
        urladdress = Application.absoluteURL;
        // The checks run in order and each match overwrites the flag, so when a URL holds several
        // substrings, the last matching line decides.
        if (urladdress.Contains("gamestudio.example")) isPirated = false;
        if (urladdress.Contains("www.sponsorportal.example")) isPirated = false;
        if (urladdress.Contains("newgrounds")) isPirated = false;
        if (urladdress.Contains("smashgamez")) isPirated = false;
        if (urladdress.Contains("gamejolt")) isPirated = false;
        if (urladdress.Contains("wooglie")) isPirated = true;
        if (urladdress.Contains("flashgamelicense.com")) isPirated = false;
        if (urladdress.Contains("chat.kongregate.com")) isPirated = false;
        if (urladdress.Contains("3doyunlar.com")) isPirated = true;
        if (urladdress.Contains("3d-online-ucak-savasi")) isPirated = true;
        if (urladdress.Contains("igratvonline")) isPirated = true;
        // a is always true, so this is a test of whether mpmaster.web is true.
        if (isPirated && mpmaster.web == a) Application.LoadLevel("hacked");
    }

    public virtual void Main()
    {
    }
}
