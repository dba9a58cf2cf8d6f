// The start: does the engine's part for the game's first screen. Sets the screen size from the
// arguments (default 1024 768; a third argument "report" turns the version check on), makes the
// main camera and the splash object, runs frames until the game asks for its next level or 10 s
// of game time pass, and prints what the scripts print and each level asked for.
using System;
using UnityEngine;

Host.ScreenWidth = args.Length > 1 ? int.Parse(args[0]) : 1024;
Host.ScreenHeight = args.Length > 1 ? int.Parse(args[1]) : 768;
mpmaster.report = args.Length > 2 && args[2] == "report";
Console.WriteLine($"screen {Screen.width}x{Screen.height}, reporting {(mpmaster.report ? "on" : "off")}");

var camera = new GameObject("Main Camera") { tag = "MainCamera" };
camera.AddComponent<Camera>();
var splashScreen = new GameObject("splash");
splashScreen.AddComponent<Renderer>();
splashScreen.AddComponent<splash>();

while (Host.LevelsLoaded.Count == 0 && Time.time < 10)
    Host.Step();

Console.WriteLine($"camaspect {mpmaster.camaspect}, check {mpmaster.check ?? "(none)"}");
foreach (var level in Host.LevelsLoaded)
    Console.WriteLine($"level asked for: {level}");
if (Host.LevelsLoaded.Count == 0)
    Console.WriteLine("no level asked for in 10 s");
