/*
 * Tests single components in the empty level 0: each test builds bare objects with Made, adds the
 * component under test and any objects it works on, advances time with Play.Run and checks
 * transforms, sprites, materials, sounds and particle states. xUnit disposes each test's instance
 * after it runs, so Dispose fails a test whenever the host counted an error during it, even if its
 * own asserts passed. Values are checked to the decimals given, which allows for the frame step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The components that scenes attach, each on an object of its own in an empty level; none of them
/// may end in a counted error.
/// </summary>
public class ComponentTests : IDisposable
{
    public void Dispose()
    {
        Assert.Equal(0, EngineHost.errors);
    }

    static GameObject Made(string name, float x = 0f, float y = 0f)
    {
        // With no parent, the local position is also the world position.
        var made = new GameObject(name);
        made.transform.localPosition = new Vector3(x, y, 0f);
        return made;
    }

    [Fact]
    public void PulseAndArrowsPingPong()
    {
        Play.Level(0);
        Transform pulse = Made("pulse").AddComponent<ScaleBtnEffect>().transform;
        Transform down = Made("down", 1f, 2f).AddComponent<DownArrowEffect>().transform;
        Transform left = Made("left", 1f, 2f).AddComponent<LeftArrowEffect>().transform;
        // At 0.52 seconds each effect is at its far point: scale x 1.1 with z left at 1, the down
        // arrow 0.2 below its start at 2, the left arrow 0.2 to the right of 1.
        Play.Run("wait 0.52");
        Assert.Equal(1.1f, pulse.localScale.x, 2);
        Assert.Equal(1f, pulse.localScale.z);
        Assert.Equal(1.8f, down.position.y, 2);
        Assert.Equal(1.2f, left.position.x, 2);
        // Half a second later all three are back at their start.
        Play.Run("wait 0.5");
        Assert.Equal(1f, pulse.localScale.y, 2);
        Assert.Equal(2f, down.position.y, 2);
        Assert.Equal(1f, left.position.x, 2);
    }

    [Fact]
    public void RotationSpinsOnceAndLoopRotateRepeats()
    {
        Play.Level(0);
        Transform once = Made("once").AddComponent<Rotation>().transform;
        Transform loop = Made("loop").AddComponent<LoopRotate>().transform;
        // eulerAngles wraps into [0, 360), so 345 is a turn of -15 degrees after about a second
        // and 315 is -45.
        Play.Run("wait 1.02");
        Assert.Equal(345f, once.eulerAngles.z, 0);
        Assert.Equal(315f, loop.eulerAngles.z, 0);
        // LoopRotate shows the same angle 24 seconds later.
        Play.Run("wait 24");
        Assert.Equal(315f, loop.eulerAngles.z, 0);
    }

    [Fact]
    public void ScrollScriptMovesAlongItsOwnAxis()
    {
        Play.Level(0);
        Transform plain = Made("plain").AddComponent<ScrollScript>().transform;
        Transform turned = Made("turned").AddComponent<ScrollScript>().transform;
        // Turned 90 degrees about z, the object's own x axis points along world y, so a move of -3
        // along it lands at (0, -3).
        turned.Rotate(new Vector3(0f, 0f, 90f));
        Play.Run("wait 1");
        Assert.Equal(-3f, plain.position.x, 3);
        Assert.Equal(0f, turned.position.x, 3);
        Assert.Equal(-3f, turned.position.y, 3);
    }

    [Fact]
    public void BackgroundScrollWrapsAndPutsTheOffsetBack()
    {
        Play.Level(0);
        foreach (string name in new[] { "collision", "partical1" })
        {
            GameObject particles = Made(name);
            particles.AddComponent<ParticleSystem>();
            particles.AddComponent<Renderer>();
        }
        GameObject background = Made("background");
        var material = new Material();
        material.SetTextureOffset("_MainTex", new Vector2(0.3f, 0f));
        background.AddComponent<Renderer>().sharedMaterial = material;
        background.AddComponent<bgScrollling>().speed = 7f;
        // bgScrollling is expected to start partical1 and set collision's sorting order to 50.
        Play.Run("wait 0.4");
        Assert.True(GameObject.Find("partical1").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(50, GameObject.Find("collision").GetComponent<Renderer>().sortingOrder);
        float offset = material.GetTextureOffset("_MainTex").x;
        Assert.InRange(offset, 0f, 0.9999f);
        // The offset follows the running Time.time at speed 7, wrapped into [0, 1).
        Assert.Equal(Mathf.Repeat(Time.time * 7f, 1f), offset, 3);
        UnityEngine.Object.Destroy(background);
        // The wait lets a frame run so the destroy takes effect; the offset is then back at the
        // 0.3 set before the component ran.
        Play.Run("wait 0.02");
        Assert.Equal(0.3f, material.GetTextureOffset("_MainTex").x);
    }

    [Fact]
    public void ImagesFadeInAndOut()
    {
        Play.Level(0);
        GameObject image = Made("image");
        tk2dSprite sprite = image.AddComponent<tk2dSprite>();
        image.AddComponent<ImageFadeInOut>().img = sprite;
        GameObject other = Made("other");
        tk2dSprite faded = other.AddComponent<tk2dSprite>();
        other.AddComponent<ImageFadeOut>().img = faded;
        // After one short frame the fade-in sprite is clear and the fade-out one opaque; after 1.1
        // more seconds each is within 0.03 of the other end.
        Play.Run("wait 0.02");
        Assert.Equal(0f, sprite.color.a);
        Assert.Equal(1f, faded.color.a);
        Play.Run("wait 1.1");
        Assert.True(sprite.color.a > 0.97f);
        Assert.True(faded.color.a < 0.03f);
    }

    [Fact]
    public void DragFollowsThePointerOnTheFlatPlane()
    {
        Play.Level(0);
        // Hold turns the target point into a mouse position through Camera.main, so a camera
        // tagged MainCamera must exist first.
        Made("camera").AddComponent<Camera>().tag = "MainCamera";
        GameObject held = Made("held", -1f, -1f);
        held.transform.localPosition = new Vector3(-1f, -1f, 3f);
        var drag = held.AddComponent<Drag>();
        var events = new List<string>();
        drag.ActionDownEvent += () => events.Add("down");
        drag.ActionMoveEvent += () => events.Add("move");
        drag.ActionUpEvent += () => events.Add("up");
        Play.Run("drag held 2 1");
        // The object starts at z 3 but ends at z 0, so the drag moves it in the z = 0 plane.
        Assert.Equal(new Vector3(2f, 1f, 0f), held.transform.position);
        Assert.Equal("down", events[0]);
        Assert.Equal("up", events[events.Count - 1]);
        Assert.Contains("move", events);
    }

    [Fact]
    public void EachCrackPlaysItsParticlesAndGoes()
    {
        Play.Level(0);
        GameObject hole = Made("hole");
        hole.AddComponent<CollisionScript>();
        hole.AddComponent<CircleCollider2D>();
        // Each crack is a collider with no body, so a pair overlaps for the host only through the
        // hole's Rigidbody2D; kinematic keeps the hole from falling.
        hole.AddComponent<Rigidbody2D>().isKinematic = true;
        for (int i = 1; i <= 20; i++)
        {
            Made("crackParticle" + i).AddComponent<ParticleSystem>();
        }
        // Particle indices started by each crack in turn, 20 in all: crack 2 adds 3, 4 and 5,
        // bringing the count to 5.
        int[][] particles = { new[] { 1, 2 }, new[] { 3, 4, 5 }, new[] { 6 }, new[] { 7, 8 }, new[] { 9 }, new[] { 10, 11, 12 }, new[] { 13, 14 }, new[] { 15 }, new[] { 16 }, new[] { 17, 18 }, new[] { 19, 20 } };
        int playing = 0;
        for (int crack = 1; crack <= 11; crack++)
        {
            Made("crack" + crack).AddComponent<CircleCollider2D>();
            Play.Run("wait 0.02");
            Assert.Null(GameObject.Find("crack" + crack));
            playing += particles[crack - 1].Length;
            foreach (int i in particles[crack - 1])
            {
                Assert.True(GameObject.Find("crackParticle" + i).GetComponent<ParticleSystem>().isPlaying);
            }
            // Earlier particles must keep playing, so the count only grows.
            Assert.Equal(playing, CountPlaying());
        }
        // Any other collider that touches the hole is removed too, but starts no particles.
        Made("stone").AddComponent<CircleCollider2D>();
        Play.Run("wait 0.02");
        Assert.Null(GameObject.Find("stone"));
        Assert.Equal(20, CountPlaying());
    }

    static int CountPlaying()
    {
        int count = 0;
        for (int i = 1; i <= 20; i++)
        {
            count += GameObject.Find("crackParticle" + i).GetComponent<ParticleSystem>().isPlaying ? 1 : 0;
        }
        return count;
    }

    [Fact]
    public void SoundControllerPlaysAStoppedSoundAndStopsIt()
    {
        Play.Level(0);
        AudioSource sound = Made("sound").AddComponent<AudioSource>();
        SoundController.Inst.SoundPlaying("sound");
        Assert.True(sound.isPlaying);
        // Asking again for a sound that is already playing leaves it playing.
        SoundController.Inst.SoundPlaying("sound");
        Assert.True(sound.isPlaying);
        SoundController.Inst.SoundStop("sound");
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void TweenHelpersWorkOnAnObjectFoundByName()
    {
        Play.Level(0);
        var helper = Made("helper").AddComponent<iTweens>();
        Made("thing").AddComponent<tk2dSprite>().Collection = new tk2dSpriteCollection("a", "b");
        helper.Moves("thing", 1f, 2f, 0.5f, 0f, iTween.EaseType.linear, "", null);
        helper.Scales("thing", 2f, 3f, 0.5f, 0f, iTween.EaseType.easeOutBack, "", null);
        helper.Clr("thing", 0.5f);
        helper.SortingOrders("thing", 7);
        helper.ChangeSprite("thing", "b");
        // 0.6 seconds is past the 0.5-second move and scale; the tween leaves scale z at 1.
        Play.Run("wait 0.6");
        Assert.Equal(new Vector3(1f, 2f, 0f), Play.At("thing").position);
        Assert.Equal(new Vector3(2f, 3f, 1f), Play.At("thing").localScale);
        Assert.Equal(0.5f, Play.Sprite("thing").color.a);
        Assert.Equal(7, Play.Sprite("thing").SortingOrder);
        Assert.Equal("b", Play.Sprite("thing").spriteName);
        // The colour is given on a 0 to 255 scale and applies at once: 51 / 255 gives 0.2.
        helper.ClrIngredients("thing", 255f, 0f, 51f, 255f);
        Assert.Equal(new Color(1f, 0f, 0.2f, 1f), Play.Sprite("thing").color);
    }
}
