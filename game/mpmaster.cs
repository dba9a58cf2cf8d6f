using System;

/// <summary>
/// State shared across the menus and the online game. The build flags web, mobile, demo and
/// report start as the desktop full build; version is this build's version string, which the
/// version files on the studio's web host must hold.
/// </summary>
[Serializable]
public class mpmaster
{
    public static bool web;
    public static bool mobile;
    public static bool demo;
    public static bool report;
    public static string version = "1.5";
    public static string check;
    public static string camaspect;
    public static bool mouse;
    public static bool inverty;
    public static bool fullscreen;
    public static string map;
    public static bool gamestart;
    public static int p1kills;
    public static int p2kills;
    public static int p1score;
    public static int p2score;
}
