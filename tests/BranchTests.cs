/*
 * Plays real levels through the scripted driver: each test loads a level with Play.Level, feeds
 * Play.Run waits, taps and drags, then checks positions, parents, GameManager counters and
 * EngineHost.errors. The expected numbers are the exact ones the level scripts leave at the given
 * times, so a change in their timings or layout fails these tests.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The branches the levels rest on: drops that miss, time running out, the catch rules.
/// </summary>
public class BranchTests
{
    [Fact]
    public void HensGoBackWhenMissedAndTheBarRunningOutEndsLevel2()
    {
        Play.Level(2);
        GameObject gameover = GameObject.Find("gameover");
        // After 3.8 seconds the gameover button is tapped too early and hen1 is dropped at (-1,
        // 2); the panel must still be the same object, and the hen returns to (-4.2, -2) with no
        // parent.
        Play.Run("wait 3.8", "tap gameoverbtn", "drag hen1 -1 2");
        Assert.Same(gameover, GameObject.Find("gameover"));
        Assert.Equal(new Vector3(-4.2f, -2f, 0f), Play.At("hen1").position);
        Assert.Null(Play.At("hen1").parent);
        // By about 12 seconds the bar has run out: DepthMask sits at y 3.13, the panel has come
        // down to the origin and hen2 no longer has its s2_drag, so no hen can be moved.
        Play.Run("wait 8.2");
        Assert.Equal(3.13f, Play.At("DepthMask").localPosition.y, 3);
        Assert.Equal(Vector3.zero, Play.At("gameover").position);
        Assert.Null(GameObject.Find("hen2").GetComponent<s2_drag>());
        Assert.Equal(0, EngineHost.errors);
        // Tapping now loads level 2 again, and its gameover panel is back up at y 8.
        Play.Run("tap gameoverbtn");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(8f, Play.At("gameover").position.y);
    }

    [Fact]
    public void AnEggDroppedOutsideTheBasketGoesBack()
    {
        Play.Level(3);
        Play.Run("tap henhouse", "wait 1.2", "tap off", "wait 1.2", "drag hen1 2 0", "drag egg1 -3 -1");
        // Dropped at (-3, -1), egg1 snaps back to (1.85, -0.6) and henPos stays 0.
        Assert.Equal(new Vector3(1.85f, -0.6f, 0f), Play.At("egg1").position);
        Assert.Equal(1, GameManager.Instance.eggCount);
        Assert.Equal(0, GameManager.Instance.henPos);
        // Dropped at (1.6, -2.1) instead, the egg is taken, which shows as henPos going from 0 to
        // 1.
        Play.Run("drag egg1 1.6 -2.1");
        Assert.Equal(1, GameManager.Instance.henPos);
        Assert.Equal(0, EngineHost.errors);
    }

    [Fact]
    public void CaughtEggsMoveTheBarAndLightTheEggsAndMissedOnesBreak()
    {
        Play.Level(4);
        Play.Run("wait 4.7");
        var minigame = GameObject.Find("s4_Minigame").GetComponent<s4_Minigame>();
        // The coroutines are stopped and two more seconds pass, then the bar, the count and the
        // eight egg sprites are set to a known start: bar at y 0.5, count 0, every sprite clear.
        minigame.StopAllCoroutines();
        Play.Run("wait 2");
        Transform bar = Play.At("DepthMask");
        bar.localPosition = new Vector3(-4.03f, 0.5f, 0f);
        GameManager.Instance.eggsCount = 0;
        for (int i = 1; i <= 8; i++)
        {
            Play.Sprite("eggs" + i).color = new Color(1f, 1f, 1f, 0f);
        }
        // A caught black egg leaves the bar at 0.5 and plays the tryagain sound.
        Drop(minigame.blackEgg, 0f);
        Assert.Equal(0.5f, bar.localPosition.y);
        Assert.True(GameObject.Find("tryagain").GetComponent<AudioSource>().isPlaying);
        for (int i = 1; i <= 8; i++)
        {
            Drop(minigame.goldenEgg, 0f);
            Assert.Equal(i, GameManager.Instance.eggsCount);
            Assert.Equal(1f, Play.Sprite("eggs" + i).color.a);
        }
        // Eight golden eggs raise the bar from 0.5 to 2.9, 0.3 per egg.
        Assert.Equal(2.9f, bar.localPosition.y, 3);
        // A ninth golden egg starts the count again at 0.
        Drop(minigame.goldenEgg, 0f);
        Assert.Equal(0, GameManager.Instance.eggsCount);
        Drop(minigame.blackEgg, 0f);
        Assert.Equal(2.9f, bar.localPosition.y, 3);
        // Three units left of the basket the black egg is missed, which must count no error.
        Drop(minigame.blackEgg, -3f);
        Assert.Equal(0, EngineHost.errors);
        // An egg placed at y -2.7 shows the broken sprite within 0.04 seconds and is gone by 0.24.
        Object.Instantiate(minigame.goldenEgg, new Vector3(-3f, -2.7f, 0f), Quaternion.identity).name = "missed";
        Play.Run("wait 0.04");
        Assert.Equal("golden broken", Play.Sprite("missed").spriteName);
        Play.Run("wait 0.2");
        Assert.Null(GameObject.Find("missed"));
    }

    /// <summary>
    /// Drops the egg just above the basket's catch line, x away from the basket, and waits for the bar.
    /// </summary>
    static void Drop(GameObject egg, float x)
    {
        Object.Instantiate(egg, Play.At("front").position + new Vector3(x, 0.3f, 0f), Quaternion.identity);
        Play.Run("wait 1.2");
    }

    [Fact]
    public void ASecondEggCannotBeDroppedWhileOneMovesIntoItsSlot()
    {
        Play.Level(6);
        // egg2 is dragged while egg1 is still moving into its slot: it stays without a parent and
        // rect1 stays false.
        Play.Run("wait 1.6", "drag egg1 0 -0.5", "drag egg2 0 -0.5");
        Assert.Null(Play.At("egg2").parent);
        Assert.False(GameManager.Instance.rect1);
        // 1.7 seconds later the same drag puts egg2 under container.
        Play.Run("wait 1.7", "drag egg2 0 -0.5");
        Assert.Equal("container", Play.At("egg2").parent.name);
        Assert.Equal(0, EngineHost.errors);
    }
}
