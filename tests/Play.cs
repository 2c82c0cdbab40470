using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a level from a new game, through example's builders and commands, as the start does.
/// </summary>
static class Play
{
    public static void Level(int level)
    {
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        EngineHost.errors = 0;
        TsAdsManager.requests.Clear();
        Player.Start(level);
    }

    public static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Player.Run(line);
        }
    }

    public static Transform At(string name)
    {
        return GameObject.Find(name).transform;
    }

    public static tk2dSprite Sprite(string name)
    {
        return GameObject.Find(name).GetComponent<tk2dSprite>();
    }

    /// <summary>
    /// No error was counted, and the next button loads the given level.
    /// </summary>
    public static void Next(int level)
    {
        Assert.Equal(0, EngineHost.errors);
        Run("tap next");
        Assert.Equal(level, Application.loadedLevel);
    }
}
