using System;

/// <summary>
/// State shared by the single-player missions: scores and counters, the d-pad choice and its
/// stick, and the enemy missiles' settings.
/// </summary>
[Serializable]
public class spmaster
{
    public static int score;
    public static int gemcount;
    public static int enemykill;
    public static int bosskills;
    public static int bosshits;
    public static int airshiphits;
    public static float timer;
    public static int level;
    public static int zone;
    public static bool levelend;
    public static bool levelout;
    public static bool robotdie;
    public static bool planeisdestroyed;
    public static bool dpad;
    public static float jjx;
    public static float jjy;
    public static float ggx;
    public static float missilespeed = 60;
    public static float enemymissilemass = 1;
}
