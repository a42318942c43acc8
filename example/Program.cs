using System;
using UnityEngine;

/// <summary>
/// Starts the game as the engine would: builds the first scene, runs frames until it has loaded and
/// faded in (2 s), then goes on running frames, handing each line of standard input on as the next
/// action, until the game quits or the input ends.
/// Arguments name TestManager switches to turn on (testCharChoose, skipSetupScene, …).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Engine.Reported += Console.WriteLine;
        World.Boot(args);
        Engine.RunFor(2);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Host.Run(line);
    }
}
