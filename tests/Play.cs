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
    /// No error was counted, the next button has come in to its height, and it loads the given level.
    /// </summary>
    public static void Next(int level, float nextY)
    {
        Assert.Equal(0, EngineHost.errors);
        Assert.Equal(nextY, At("next").localPosition.y, 3);
        Run("tap next");
        Assert.Equal(level, Application.loadedLevel);
    }
}
