// Stand-in for 2D Toolkit's sprite animator, written from its callers here: with no art, it only
// keeps which clip plays.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
    public string defaultClip = "default";

    /// <summary>
    /// The clip that plays, null while stopped.
    /// </summary>
    public string playing;

    public void Play()
    {
        playing = defaultClip;
    }

    public void Play(string clip)
    {
        playing = clip;
    }

    public void Stop()
    {
        playing = null;
    }
}
