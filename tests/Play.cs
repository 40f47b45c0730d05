using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scene: the engine is one process-wide world, so tests run one at a time.
/// </summary>
static class Play
{
    public static void Load()
    {
        Scene.Build();
        Engine.Frame();
    }

    /// <summary>Runs the host's commands and one more frame; returns what the game printed.</summary>
    public static string Run(params string[] commands)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
            {
                Host.Run(command);
            }
            Engine.Frame();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static bool Shows(string text)
    {
        return Engine.Drawn.Any(d => d.Text == text);
    }

    public static bool Active(string screen)
    {
        return GameObject.Find(screen).GetComponent<MenuScreen>().Active;
    }
}
