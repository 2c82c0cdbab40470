/*
 * Plays each scene through scripted taps, drags and waits, then checks transforms, sprite names,
 * alpha values, the ad request log and GameManager.Instance counters. Each test opens a scene with
 * Play.Level, feeds command strings to Play.Run in order, reads objects back by name with Play.At
 * or Play.Sprite, and ends with Play.Next naming the level expected to load next. Some tests set
 * GameManager.Instance fields themselves after loading, so their outcome does not depend on which
 * tests ran before. The waits must be long enough for each animation to finish before the next
 * assertion.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each level played from its Start to the level its next button loads, by taps and drags.
/// </summary>
public class LevelTests
{
    [Fact]
    public void HenHouseFeedsBothGroupsAndShowsTheInterstitial()
    {
        Play.Level(1);
        Play.Run("tap door1", "wait 3.5", "tap bowl", "wait 8");
        // After one bowl tap and the wait, grains is expected at half width; the second tap and
        // longer wait below must take both grains and grain2 to zero.
        Assert.Equal(0.5f, Play.At("grains").localScale.x, 3);
        Play.Run("tap bowl", "wait 11");
        Assert.Equal(0f, Play.At("grains").localScale.x, 3);
        Assert.Equal(0f, Play.At("grain2").localScale.x, 3);
        // A null playing clip together with the plain hen sprite shows the feeding animation has
        // stopped.
        Assert.Null(GameObject.Find("hen1").GetComponent<tk2dSpriteAnimator>().playing);
        Assert.Equal("hen", Play.Sprite("hen1").spriteName);
        // The interstitial must be the only ad request logged while this level runs.
        Assert.Equal(new[] { "AdMob interstitial" }, TsAdsManager.requests);
        Play.Next(2, -0.2f);
    }

    [Fact]
    public void AllEightHensInTheHouseBeforeTheBarRunsOut()
    {
        Play.Level(2);
        Play.Run("wait 3.8");
        // Every hen is dragged to the same point, 1.6 and 0.8, and all eight must end up under
        // allhen.
        for (int i = 1; i <= 8; i++)
        {
            Play.Run("drag hen" + i + " 1.6 0.8");
        }
        Play.Run("wait 2");
        Assert.Equal(8, Play.At("allhen").childCount);
        // hen8 ends up flipped, with an x scale of -0.5.
        Assert.Equal(-0.5f, Play.At("hen8").localScale.x);
        // The bar mask must still be below 3.13 when the hens are in, which is what the test name
        // calls the bar not running out.
        Assert.True(Play.At("DepthMask").localPosition.y < 3.13f);
        Play.Next(3, -2.14f);
    }

    [Fact]
    public void FiveHensLayEggsIntoTheBasket()
    {
        Play.Level(3);
        // Tapping off must swap its sprite to on button before any hen is moved.
        Play.Run("tap henhouse", "wait 1.2", "tap off", "wait 1.2");
        Assert.Equal("on button", Play.Sprite("off").spriteName);
        for (int i = 1; i <= 5; i++)
        {
            // next stays parked at y -6 before each of the five hens, so it can only move after
            // the last egg is in.
            Assert.Equal(-6f, Play.At("next").localPosition.y);
            // For each hen: move it aside to 2, 0, drag its egg to the basket, then send the hen
            // back to the left.
            Play.Run("drag hen" + i + " 2 0", "drag egg" + i + " 1.6 -2.1", "drag hen" + i + " -2.5 -0.8");
            Assert.Equal("basket", Play.At("egg" + i).parent.name);
        }
        Play.Run("wait 1.2");
        Assert.Equal(new Vector3(-1.61f, -0.74f, 0f), Play.At("hen5").localPosition);
        Play.Next(4, -2.12f);
    }

    [Fact]
    public void CatchingGoldenEggsFillsTheBar()
    {
        Play.Level(4);
        // Seeding Unity's random generator makes the golden and black eggs fall in the same
        // pattern on every run.
        UnityEngine.Random.InitState(4);
        Play.Run("wait 5");
        // Runs until the mask reaches 3.8, with tries capping the loop at 300 passes in case the
        // eggs keep being missed.
        for (int tries = 0; tries < 300 && Play.At("DepthMask").localPosition.y < 3.8f; tries++)
        {
            GameObject golden = GameObject.Find("golden"), black = GameObject.Find("black");
            // Waits when there is no golden egg, or when it is already below -1.2 and too low to
            // catch.
            if (golden == null || golden.transform.position.y < -1.2f)
            {
                Play.Run("wait 0.1");
                continue;
            }
            float x = golden.transform.position.x;
            // When the black egg is within 1.6 of the catch point, the basket moves 0.7 away from
            // it; for example, golden at 1 and black at 1.5 gives x = 1 - 0.7 = 0.3.
            if (black != null && Math.Abs(black.transform.position.x - x) < 1.6f)
            {
                x += Math.Sign(x - black.transform.position.x) * 0.7f;
            }
            // Invariant formatting keeps a dot as the decimal separator, so the command reads the
            // same under any culture.
            Play.Run(FormattableString.Invariant($"drag basket {x} -2"), "wait 0.2");
        }
        Assert.True(GameManager.Instance.depthMask >= 12);
        Play.Run("wait 1.2");
        Assert.Equal(1f, Play.Sprite("eggs").color.a);
        Play.Next(3, -1.46f);
        // Leaving this level sets transportCheck to 1, and the next test sets that same value on
        // level 3 to get truck mode.
        Assert.Equal(1, GameManager.Instance.transportCheck);
    }

    [Fact]
    public void InTruckModeTheFourBasketsGoOnTheTruck()
    {
        Play.Level(3);
        GameManager.Instance.transportCheck = 1;
        Play.Run("wait 2.2");
        for (int i = 1; i <= 4; i++)
        {
            Play.Run("drag basket" + i + " 2.5 1", "wait 1.4");
            Assert.Equal("truck", Play.At("basket" + i).parent.name);
        }
        Play.Run("wait 3.2");
        Assert.Equal(8.87f, Play.At("truck").localPosition.x, 3);
        Play.Next(5, -2.12f);
    }

    [Fact]
    public void TheTruckRidesAndTheUnityAdShows()
    {
        Play.Level(5);
        Play.Run("wait 5.2");
        Assert.Equal(4.8f, Play.At("tk2dCamera").position.x, 3);
        // The tire angle is sampled here and must be unchanged after one more wait, so the tires
        // must have stopped turning.
        float turned = Play.At("tire1").eulerAngles.z;
        Play.Run("wait 1");
        Assert.Equal(turned, Play.At("tire1").eulerAngles.z);
        Assert.Equal(new[] { "Unity ad" }, TsAdsManager.requests);
        Play.Next(6, -1.1f);
    }

    [Fact]
    public void FiveEggsAreWashedThenPutInTheSecondBasket()
    {
        Play.Level(6);
        Play.Run("wait 1.6");
        for (int i = 1; i <= 5; i++)
        {
            // While being washed, each egg must sit under container and fade to an alpha of 0.4 or
            // less.
            Play.Run("drag egg" + i + " 0 -0.5", "wait 1.2");
            Assert.Equal("container", Play.At("egg" + i).parent.name);
            Assert.True(Play.Sprite("egg" + i).color.a <= 0.4f);
        }
        Play.Run("wait 1.8");
        for (int i = 1; i <= 5; i++)
        {
            Play.Run("drag egg" + i + " 3.5 -1.7", "wait 1.2");
            Assert.Equal("basket2", Play.At("egg" + i).parent.name);
        }
        Play.Run("wait 1");
        Play.Next(7, 0.3f);
    }

    [Fact]
    public void TheDryerRunsTwiceThenTheBrokenEggsGoInTheBin()
    {
        Play.Level(7);
        Play.Run("wait 2.2", "tap btn", "wait 6.5");
        Assert.Equal("broken", Play.Sprite("egg3").spriteName);
        Assert.True(Play.Sprite("wet7").color.a <= 0f);
        Play.Run("tap btn", "wait 9");
        Assert.True(Play.Sprite("wet13").color.a <= 0f);
        // Only these six eggs go to the bin, and each drop must move the mask 0.5 along x.
        foreach (int i in new[] { 11, 2, 3, 5, 8, 9 })
        {
            float bar = Play.At("DepthMask").localPosition.x;
            Play.Run("drag egg" + i + " 4.7 0.5", "wait 1.1");
            Assert.Equal(bar + 0.5f, Play.At("DepthMask").localPosition.x, 3);
        }
        // Eggs come round again after a drop, and each drop still lights the next slot.
        for (int i = 1; i <= 6; i++)
        {
            Assert.Equal(1f, Play.Sprite("brokenegg" + i).color.a);
        }
        Assert.True(Play.At("DepthMask").localPosition.x >= 0.14f);
        Play.Run("wait 3");
        Play.Next(8, 0.3f);
    }

    [Fact]
    public void TwoBoxesArePackedAndLoadedOneARound()
    {
        Play.Level(8);
        PackABox();
        // The first box leaves the scene on level 8; the three counters step to 1, 1, 1 and then
        // to 2, 2, 2.
        Assert.Equal(8, Application.loadedLevel);
        Assert.Equal((1, 1, 1), (GameManager.Instance.truckCheck, GameManager.Instance.level, GameManager.Instance.boxColor));
        PackABox();
        Assert.Equal((2, 2, 2), (GameManager.Instance.truckCheck, GameManager.Instance.level, GameManager.Instance.boxColor));
        Assert.Equal(1f, Play.Sprite("box2").color.a);
        Assert.Equal(16.81f, Play.At("truck").localPosition.x, 3);
        Play.Next(9, -1.87f);
    }

    /// <summary>
    /// Packs one box: eight eggs into crate, cover and fill it, close the box, open maindoor and
    /// drag the box onto the truck.
    /// </summary>
    static void PackABox()
    {
        Play.Run("wait 2.2");
        for (int i = 1; i <= 8; i++)
        {
            Play.Run("drag egg" + i + " -5 -1", "wait 1");
            Assert.Equal("crate", Play.At("egg" + i).parent.name);
        }
        Play.Run("tap cover", "wait 1", "drag fillcrate -1.4 0.5", "wait 1.6");
        Assert.Equal("large box close", Play.Sprite("box").spriteName);
        Play.Run("wait 5.2", "tap maindoor", "drag box 3 0");
        Assert.Equal("truck", Play.At("box").parent.name);
        Play.Run("wait 4.5");
    }

    [Theory]
    [InlineData("home", 0)]
    [InlineData("replay", 1)]
    public void TheBoxesAndCratesAreUnloadedThenTheEndButtonsReset(string button, int level)
    {
        Play.Level(9);
        Play.Run("wait 4.2", "tap maindoor", "drag box1 -1 -1", "drag box2 -1 -1", "wait 5");
        Assert.Equal(2, Play.At("boxes").childCount);
        for (int i = 1; i <= 6; i++)
        {
            Play.Run("drag crate" + i + " -2.5 0");
        }
        Assert.Equal(6, Play.At("cabin").childCount);
        Play.Run("wait 3", "tap rate");
        Assert.NotNull(GameObject.Find("home").GetComponent<ScaleBtnEffect>());
        // The Chartboost request comes first, then rate us from the rate tap.
        Assert.Equal(new[] { "Chartboost", "rate us" }, TsAdsManager.requests);
        GameManager.Instance.transportCheck = GameManager.Instance.truckCheck = GameManager.Instance.level = 2;
        Play.Run("tap " + button);
        Assert.Equal(level, Application.loadedLevel);
        Assert.Equal((0, 0, 0), (GameManager.Instance.transportCheck, GameManager.Instance.truckCheck, GameManager.Instance.level));
        // EngineHost.errors must still be zero after the whole run.
        Assert.Equal(0, EngineHost.errors);
    }
}
