using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, runs its frames and reads what it printed.
/// </summary>
static class Game
{
    public static void Start()
    {
        Engine.Start(Scenes.Build);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(1 / 60f);
        }
    }

    public static T Find<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType<T>()[0];
    }

    public static string Output(Action action)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
