using UnityEngine;
using System.Collections;

public class ImageFadeOut : MonoBehaviour {
    public tk2dSprite img;


    // Use this for initialization
    void Start () {
        // The name says fade out, but this branch ramps alpha from 0 up to 1.
        StartCoroutine(FadeImage(true));
    }
    
    /// <summary>
    /// When fadeAway is false, this does nothing.
    /// </summary>
    IEnumerator FadeImage(bool fadeAway)
    {
        
        // fade from transparent to opaque
        if (fadeAway)
        {
            // loop over 1 second
            for (float i = 0; i <= 1; i += Time.deltaTime)
            {
                // set color with i as alpha
                img.color = new Color(1f, 1f, 1f, i);
                yield return null;
            }
        }
    }
}
