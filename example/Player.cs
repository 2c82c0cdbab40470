using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The player's part: builds a level, runs frames of a fixed length and turns taps and drags on named
/// objects into mouse messages.
/// </summary>
public static class Player
{
    public const float frameLength = 0.02f;
    const float dragStep = 0.25f;

    public static bool Playing
    {
        get { return Application.loadedLevel != 0; }
    }

    public static void Start(int level)
    {
        Levels.Register();
        Application.LoadLevel(level);
        Frame();
    }

    static void Frame()
    {
        EngineHost.Frame(frameLength);
    }

    /// <summary>
    /// Runs one command line; a name that is not there, or has no collider, prints a line.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        if (words[0] == "wait" && words.Length == 2)
        {
            Wait(Number(words[1]));
            return;
        }
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        if (words.Length > 1 && target == null)
        {
            Console.WriteLine("There is no " + words[1] + " here");
        }
        else if (words[0] == "tap" && words.Length == 2)
        {
            Tap(target);
        }
        else if (words[0] == "drag" && words.Length == 4)
        {
            Drag(target, Number(words[2]), Number(words[3]));
        }
        else if (words[0] == "show" && words.Length == 2)
        {
            Console.WriteLine(Describe(target));
        }
        else
        {
            Console.WriteLine("Unknown command: " + line);
        }
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void Wait(float seconds)
    {
        for (int frames = (int)Math.Round(seconds / frameLength); frames > 0; frames--)
        {
            Frame();
        }
    }

    static bool Press(GameObject target)
    {
        if (EngineHost.Press(target))
        {
            return true;
        }
        Console.WriteLine(target.name + " has no collider to take the mouse");
        return false;
    }

    /// <summary>
    /// Mouse down and up on the object in one frame.
    /// </summary>
    static void Tap(GameObject target)
    {
        if (Press(target))
        {
            EngineHost.Release();
            Frame();
        }
    }

    /// <summary>
    /// Presses on the object, moves the pointer in small steps to world x, y, one drag message a
    /// frame, and releases there.
    /// </summary>
    static void Drag(GameObject target, float x, float y)
    {
        if (!Press(target))
        {
            return;
        }
        Frame();
        Vector3 from = target.transform.position;
        Vector3 way = new Vector3(x, y, from.z) - from;
        int steps = Math.Max(1, (int)Math.Ceiling(way.magnitude / dragStep));
        for (int step = 1; step <= steps; step++)
        {
            EngineHost.Hold(from + way * ((float)step / steps));
            Frame();
        }
        EngineHost.Release();
        Frame();
    }

    /// <summary>
    /// One line: world position, scale, z rotation, sprite, parent and what plays on the object.
    /// </summary>
    static string Describe(GameObject target)
    {
        Transform t = target.transform;
        var text = new StringBuilder(target.name + " at " + t.position + " scale " + t.localScale + " rotation " + t.eulerAngles.z.ToString("F1"));
        tk2dSprite sprite = target.GetComponent<tk2dSprite>();
        if (sprite != null)
        {
            text.Append(" sprite " + sprite.spriteName + " alpha " + sprite.color.a.ToString("F2") + " order " + sprite.SortingOrder);
        }
        text.Append(" parent " + (t.parent == null ? "none" : t.parent.name));
        AudioSource sound = target.GetComponent<AudioSource>();
        ParticleSystem particles = target.GetComponent<ParticleSystem>();
        tk2dSpriteAnimator animator = target.GetComponent<tk2dSpriteAnimator>();
        string plays = (sound != null && sound.isPlaying ? " sound" : "") + (particles != null && particles.isPlaying ? " particles" : "")
                       + (animator != null && animator.playing != null ? " clip " + animator.playing : "");
        text.Append(" plays" + (plays == "" ? " nothing" : plays));
        return text.ToString();
    }
}
