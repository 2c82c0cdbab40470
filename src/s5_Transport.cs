/*
 * Plays a transport cut scene: the camera pans linearly to local x 4.8 over 4 s while five tire
 * objects spin. When the pan ends, shwnext stops the tires, bounces in the "next" button and shows
 * an ad. next then loads build index 6.
 */
#region using

using UnityEngine;

#endregion

public class s5_Transport : MonoBehaviour
{
    #region Methods

    // Use this for initialization
    private void Start()
    {
        iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", 4.8f, "y", 0.0f, "islocal", true, "time", 4f,
                                                                 "easetype", iTween.EaseType.linear,
                                                                 "oncomplete", "shwnext", "oncompletetarget",
                                                                 gameObject));
        for (int i = 1; i <= 5; i++)
        {
            // Each tire turns -1080 degrees (three turns) in 4 s, the same length as the camera
            // pan, and loops until shwnext stops it.
            iTween.RotateTo(GameObject.Find("tire" + i), iTween.Hash("z", -3f * 360f, "islocal", true, "time", 4f,
                                                                     "easetype", iTween.EaseType.linear,
                                                                     "looptype", iTween.LoopType.loop));
        }
    }

    private void shwnext()
    {
        for (int i = 1; i <= 5; i++)
        {
            iTween.Stop(GameObject.Find("tire" + i));
        }
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 8.64f, "y", -1.1f, "islocal", true, "time", 1f, "easetype",
                                                           iTween.EaseType.easeOutBounce, "oncomplete", string.Empty,
                                                           "oncompletetarget", gameObject));
        //Show Ad
        TsAdsManager.ShowUnityAd();
    }

    private void next()
    {
        Application.LoadLevel(6);
    }

    // Update is called once per frame
    private void Update()
    {
    }

    #endregion
}
