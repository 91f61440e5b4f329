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
    /// <summary>
    /// A new launch: the scripts' static flags start unset, as in a new process.
    /// </summary>
    public static void Start()
    {
        InGameUI.isGameStart = false;
        Engine.Start(Scenes.Build);
    }

    /// <summary>
    /// Opens the level from the level selection, with the car selected.
    /// </summary>
    public static InGameUI Level(int level, int car = 0)
    {
        Start();
        PlayerPrefs.SetInt("SelectedCar", car);
        Find<MainMenuScript>().Play();
        Frames(1);
        Find<LevelSelection>().OpenLevel(level);
        Frames(1);
        return Find<InGameUI>();
    }

    /// <summary>
    /// Opens the level and presses StartOk once the extra UI has been hidden.
    /// </summary>
    public static InGameUI Round(int level)
    {
        var ui = Level(level);
        Frames(20);
        ui.StartOk();
        return ui;
    }

    public static GameObject Player
    {
        get { return GameObject.FindGameObjectWithTag("Player"); }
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
