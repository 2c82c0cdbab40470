// Stand-in for the iTween tweening plug-in, written from its callers here. A tween is a component on
// the object it moves, rotates or scales, run by the object's Update: after its delay it reads the
// start values, eases toward the target over its time (or distance / speed), loops until stopped or
// else ends on the exact target and sends its oncomplete message.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeOutSine,
        easeOutElastic,
        easeInOutElastic,
        easeOutBounce,
        easeOutBack
    }

    public enum LoopType
    {
        loop,
        pingPong
    }

    string kind;
    Hashtable args;
    float elapsed;
    float length;
    bool running;
    bool paused;
    Vector3 from;
    Vector3 to;

    /// <summary>
    /// Key, value pairs; keys are read in any case.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, "move", args);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, "rotate", args);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, "scale", args);
    }

    /// <summary>
    /// Ends the object's tweens with no callback.
    /// </summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween tween in Tweens(target, null))
        {
            tween.End();
        }
    }

    public static void Pause(GameObject target)
    {
        foreach (iTween tween in Tweens(target, null))
        {
            tween.paused = true;
        }
    }

    public static void Resume(GameObject target)
    {
        foreach (iTween tween in Tweens(target, null))
        {
            tween.paused = false;
        }
    }

    /// <summary>
    /// A new tween replaces the one of its kind running on the object.
    /// </summary>
    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (iTween tween in Tweens(target, kind))
        {
            tween.End();
        }
        iTween added = target.AddComponent<iTween>();
        added.kind = kind;
        added.args = args;
    }

    static iTween[] Tweens(GameObject target, string kind)
    {
        return target.components.OfType<iTween>().Where(t => t.enabled && (kind == null || t.kind == kind)).ToArray();
    }

    void End()
    {
        enabled = false;
        Destroy(this);
    }

    void Update()
    {
        if (paused)
        {
            return;
        }
        elapsed += Time.deltaTime;
        if (!running)
        {
            float delay = Number("delay", 0f);
            if (elapsed < delay)
            {
                return;
            }
            elapsed -= delay;
            from = Read();
            to = Target();
            length = args.Contains("speed") ? (to - from).magnitude / Number("speed", 1f) : Number("time", 1f);
            running = true;
        }
        if (args.Contains("looptype"))
        {
            // The stub casts the value straight to LoopType, so a loop type given as a string
            // throws here. iTween accepts it by parsing the name.
            bool pingPong = (LoopType)args["looptype"] == LoopType.pingPong;
            float phase = Mathf.Repeat(elapsed / length, pingPong ? 2f : 1f);
            Write(At(phase > 1f ? 2f - phase : phase));
            return;
        }
        if (elapsed < length)
        {
            Write(At(elapsed / length));
            return;
        }
        Write(to);
        End();
        string method = args["oncomplete"] as string;
        if (!string.IsNullOrEmpty(method))
        {
            GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
            target.SendMessage(method, args["oncompleteparams"]);
        }
    }

    float Number(string key, float otherwise)
    {
        return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    bool Local
    {
        get { return args["islocal"] is bool local && local; }
    }

    Vector3 Read()
    {
        if (kind == "move")
        {
            return Local ? transform.localPosition : transform.position;
        }
        if (kind == "rotate")
        {
            return Local ? transform.localRotation.eulerAngles : transform.eulerAngles;
        }
        return transform.localScale;
    }

    void Write(Vector3 value)
    {
        if (kind == "move" && Local)
        {
            transform.localPosition = value;
        }
        else if (kind == "move")
        {
            transform.position = value;
        }
        else if (kind == "rotate" && Local)
        {
            transform.localRotation = Quaternion.Euler(value);
        }
        else if (kind == "rotate")
        {
            transform.eulerAngles = value;
        }
        else
        {
            transform.localScale = value;
        }
    }

    /// <summary>
    /// The target as a whole position, or the named axes with the others kept.
    /// </summary>
    Vector3 Target()
    {
        // The stub reads the "position" key for every kind of tween, so a "rotation" or "scale"
        // key is ignored here. Unlike iTween, where RotateTo and ScaleTo take their targets from
        // those keys, such a call falls back to the x, y and z keys, or to the start value.
        if (args["position"] is Vector3 position)
        {
            return position;
        }
        return new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
    }

    Vector3 At(float t)
    {
        return from + (to - from) * Ease(t);
    }

    float Ease(float t)
    {
        // When no easetype is given, this stub eases linearly, unlike iTween, whose default is
        // easeOutExpo. Here only an EaseType value counts: a name given as a string, which iTween
        // parses, also falls back to linear.
        switch (args["easetype"] is EaseType ease ? ease : EaseType.linear)
        {
            case EaseType.easeOutSine:
                return MathF.Sin(t * MathF.PI / 2f);
            case EaseType.easeOutElastic:
                return t <= 0f || t >= 1f ? t : MathF.Pow(2f, -10f * t) * MathF.Sin((10f * t - 0.75f) * 2f * MathF.PI / 3f) + 1f;
            case EaseType.easeInOutElastic:
                if (t <= 0f || t >= 1f)
                {
                    return t;
                }
                float wave = MathF.Sin((20f * t - 11.125f) * 2f * MathF.PI / 4.5f);
                return t < 0.5f ? -MathF.Pow(2f, 20f * t - 10f) * wave / 2f : MathF.Pow(2f, 10f - 20f * t) * wave / 2f + 1f;
            case EaseType.easeOutBounce:
                return Bounce(t);
            case EaseType.easeOutBack:
                return 1f + 2.70158f * MathF.Pow(t - 1f, 3f) + 1.70158f * MathF.Pow(t - 1f, 2f);
            default:
                return t;
        }
    }

    /// <summary>
    /// Four falling arcs, each lower than the one before, landing on 1.
    /// </summary>
    static float Bounce(float t)
    {
        const float k = 7.5625f;
        if (t < 1f / 2.75f)
        {
            return k * t * t;
        }
        if (t < 2f / 2.75f)
        {
            t -= 1.5f / 2.75f;
            return k * t * t + 0.75f;
        }
        if (t < 2.5f / 2.75f)
        {
            t -= 2.25f / 2.75f;
            return k * t * t + 0.9375f;
        }
        t -= 2.625f / 2.75f;
        return k * t * t + 0.984375f;
    }
}
