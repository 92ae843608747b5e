using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine's objects, the singletons and PlayerPrefs, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's scene as the player would, from a clean engine.
/// </summary>
static class Play
{
    public static GameMenu NewGame()
    {
        PlayerPrefs.DeleteAll();
        return Restart();
    }

    /// <summary>Quits and starts again; PlayerPrefs stay.</summary>
    public static GameMenu Restart()
    {
        EngineLoop.Clear();
        GameMenu game = Scene.Build();
        EngineLoop.Frame(0.1f);
        return game;
    }

    /// <summary>What the action prints, where the ad and sound stand-ins report.</summary>
    public static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    public static T Tap<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}
