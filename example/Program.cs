using System;
using UnityEngine;

/// <summary>
/// The start: builds scene Main, runs it, and reads the player's actions from standard input, one a line.
/// PlayerPrefs are kept in game.prefs in the working folder.
/// </summary>
public static class Program
{
    public static void Main()
    {
        PlayerPrefs.Open("game.prefs");
        Scenes.Register();
        Host.LoadScene("Main");
        Host.Frame();
        Console.WriteLine(Player.Do("wait 0"));
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Console.WriteLine(Player.Do(line));
        }
        // The scripts' exceptions were logged and survived, as the engine does; the run still fails on them.
        if (Host.errors.Count > 0)
        {
            Console.WriteLine(Host.errors.Count + " script errors: see the player log");
            Environment.Exit(1);
        }
    }
}
