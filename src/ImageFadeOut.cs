using UnityEngine;
using System.Collections;

public class ImageFadeOut : MonoBehaviour {
    public tk2dSprite img;


    // Use this for initialization
    void Start () {
        StartCoroutine(FadeImage(true));
    }
    
    /// <summary>
    /// When fadeAway is false, this does nothing.
    /// </summary>
    IEnumerator FadeImage(bool fadeAway)
    {
        
        // fade from opaque to transparent
        if (fadeAway)
        {
            // loop over 1 second backwards
            for (float i = 1; i >= 0; i -= Time.deltaTime)
            {
                // set color with i as alpha
                img.color = new Color(1f, 1f, 1f, i);
                yield return null;
            }
        }
    }
}
