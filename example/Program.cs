/*
 * Starts the game at Title, then runs the typed commands read from standard input (no prompt, so a
 * script can be piped in) and prints their output. quit or the end of input quits as the app does.
 */
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Host.Start(null);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.Write(Host.Run(line));
            if (Host.Quitted)
            {
                return;
            }
            if (Engine.QuitRequested)
            {
                break;
            }
        }
        Console.Write(Host.Run("quit"));
    }
}
