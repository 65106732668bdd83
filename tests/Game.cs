using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's scene is one shared state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scene for a test, as the example does, with a seeded Random.</summary>
static class Game
{
    public static MoveScript Start(Action beforeFirstFrame = null)
    {
        FishingScene.Build();
        UnityEngine.Random.InitState(7);
        beforeFirstFrame?.Invoke();
        StandIn.Frame();
        return MoveScript.instance;
    }

    public static void Click(string name)
    {
        FishingScene.Find(name).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        StandIn.Frame();
    }

    /// <summary>Runs frames until the condition holds, at most a minute of game time.</summary>
    public static void RunUntil(Func<bool> condition)
    {
        for (int i = 0; i < 3000 && !condition(); i++)
        {
            StandIn.Frame();
        }
        Assert.True(condition());
    }

    /// <summary>What the game writes with Debug.Log while action runs.</summary>
    public static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
