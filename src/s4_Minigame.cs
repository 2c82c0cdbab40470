/*
 * Runs an egg-catching minigame as a chain of iTween callbacks. Start slides the "msg" object in,
 * msgOut slides it away after 1.5 s, basketIn bounces the basket into place, and dragBasket
 * attaches the drag and collision scripts and starts the egg spawner. Eggs keep falling until the
 * "DepthMask" object reaches a local y of 3.8. Update then removes the gameplay components once
 * and brings in the "next" button. GameManager's depthMask and eggsCount are zeroed on entry, so
 * the scene starts from the same values each time it loads.
 */
#region using

using System.Collections;
using UnityEngine;

#endregion

public class s4_Minigame : MonoBehaviour
{
    public GameObject goldenEgg; //PREFAB
    public GameObject blackEgg; //PREFAB
    /// <summary>
    /// These hold only the most recently spawned pair, because each eggFall pass overwrites them.
    /// Update therefore destroys just that last pair.
    /// </summary>
    private GameObject tempGoldenEgg;
    private GameObject tempBlackEgg;

    /// <summary>
    /// Latches once the end sequence in Update has run, so it runs a single time even though the
    /// DepthMask condition stays true on later frames.
    /// </summary>
    private bool checkBar;

    #region Methods

    // Use this for initialization
    private void Start()
    {
        GameManager.Instance.depthMask = 0;
        GameManager.Instance.eggsCount = 0;
        checkBar = false;

        // The "oncomplete" callback targets this object, so msgOut runs when the slide-in
        // finishes. The callbacks in basketIn and msgOut chain the same way.
        iTween.MoveTo(GameObject.Find("msg"), iTween.Hash("x", 0.0f, "y", 0.0f, "islocal", true, "time", 1f, "easetype",
                                                          iTween.EaseType.easeOutElastic, "oncomplete", "msgOut",
                                                          "oncompletetarget", gameObject));
    }

    private void msgOut()
    {
        iTween.MoveTo(GameObject.Find("msg"), iTween.Hash("x", 0.0f, "y", -4.47f, "islocal", true, "delay", 1.5f, "time",
                                                          1f, "easetype", iTween.EaseType.easeInOutElastic, "oncomplete",
                                                          "basketIn", "oncompletetarget", gameObject));
    }

    private void basketIn()
    {
        iTween.MoveTo(GameObject.Find("basket"), iTween.Hash("x", 0.0f, "y", -2.02f, "islocal", true, "time", 1f,
                                                             "easetype", iTween.EaseType.easeOutBounce, "oncomplete",
                                                             "dragBasket", "oncompletetarget", gameObject));
    }

    private void dragBasket()
    {
        // The drag and collision scripts are added only after the basket has landed, so catching
        // is inactive during the intro animations.
        GameObject.Find("basket").AddComponent<s4_drag>();
        GameObject.Find("front").AddComponent<colScript>();
        GameObject.Find("shelfcol").AddComponent<colScript>();
        StartCoroutine(eggFall());
    }

    private IEnumerator eggFall()
    {
        // Each pass waits 0.1 s and spawns one golden and one black egg at y 3.84 with a random x
        // (golden in -2.92..3.7, black in -1.61..3). It then waits 1 s and starts a fresh copy of
        // itself, so a pair appears about every 1.1 s until StopAllCoroutines in Update ends the
        // loop.
        yield return new WaitForSeconds(0.1f);
        tempGoldenEgg =
            Instantiate(goldenEgg, new Vector3(Random.Range(-2.92f, 3.7f), 3.84f, 0), Quaternion.identity) as
            GameObject;
        tempBlackEgg =
            Instantiate(blackEgg, new Vector3(Random.Range(-1.61f, 3f), 3.84f, 0), Quaternion.identity) as GameObject;
        tempGoldenEgg.name = "golden";
        tempBlackEgg.name = "black";

        yield return new WaitForSeconds(1f);

        StartCoroutine(eggFall());
    }

    private void next()
    {
        GameManager.Instance.transportCheck++;
        Application.LoadLevel(3);
    }

    // Update is called once per frame
    private void Update()
    {
        if (GameObject.Find("DepthMask").transform.localPosition.y >= 3.8f && !checkBar)
        {
            Debug.Log("end");

            // The DepthMask tween is stopped first so it no longer keeps moving after the
            // threshold is met.
            iTween.Stop(GameObject.Find("DepthMask"));

            GameObject.Find("eggs").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);

            // Removes the basket's drag script and the physics components on "front" and
            // "shelfcol". Destroy takes effect at the end of the frame, so the order of these
            // calls does not matter.
            Destroy(GameObject.Find("basket").GetComponent<s4_drag>());
            Destroy(GameObject.Find("front").GetComponent<colScript>());
            Destroy(GameObject.Find("shelfcol").GetComponent<colScript>());
            Destroy(GameObject.Find("front").GetComponent<Rigidbody2D>());
            Destroy(GameObject.Find("front").GetComponent<EdgeCollider2D>());
            Destroy(GameObject.Find("shelfcol").GetComponent<Rigidbody2D>());
            Destroy(GameObject.Find("shelfcol").GetComponent<EdgeCollider2D>());

            Destroy(tempGoldenEgg);
            Destroy(tempBlackEgg);
            // Stopping all coroutines ends the eggFall loop. Without it, new egg pairs would keep
            // spawning behind the end screen.
            StopAllCoroutines();

            iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.52f, "y", -1.46f, "islocal", true, "time", 1f,
                                                               "easetype", iTween.EaseType.easeOutBounce,
                                                               "oncomplete", string.Empty, "oncompletetarget",
                                                               gameObject));
            GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
            GameObject.Find("endtask").GetComponent<AudioSource>().Play();

            checkBar = true;
        }
    }

    #endregion
}
