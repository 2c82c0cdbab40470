/*
 * Runs a drying scene in two machine passes, followed by a catching minigame. Start slides
 * "front1" in while the wheels spin, and machineOn then enables the button. Each button press runs
 * mcBtn, which shakes the machine and starts colorDown to fade one group of wet sprites and mark
 * two eggs broken. The first pass pans the camera and re-arms the button through machineAgain. The
 * second pass slides in the minigame panel and chains shwMsg, shwMsgOut, basketDrops and dragEggs
 * through iTween callbacks. Update waits for DepthMask to pass local x 0.14, then dismantles the
 * minigame once and brings in the next button.
 */
#region using

using System.Collections;
using UnityEngine;

#endregion

public class s7_Drying : MonoBehaviour
{
    /// <summary>
    /// Raised once per colorDown run, so the first press handles wet1 to wet7 and the second
    /// handles wet8 to wet13. Any value above 2 matches neither branch.
    /// </summary>
    private int eggsCheck; //Check everyset of eggs revealed
    /// <summary>
    /// Latches the end sequence in Update so it runs only once.
    /// </summary>
    private bool checkEggs;

    #region Methods

    // Use this for initialization
    private void Start()
    {
        eggsCheck = 0;
        checkEggs = false;
        GameManager.Instance.barCheck = 0f;
        // s7_drag.check is static, so it keeps its value across scene loads and is zeroed here on
        // entry.
        s7_drag.check = 0;

        // The button stays disabled until front1 arrives and machineOn enables it, so the machine
        // cannot be started during the intro.
        GameObject.Find("btn").GetComponent<tk2dButton>().enabled = false;
        iTween.MoveTo(GameObject.Find("front1"), iTween.Hash("x", -0.57f, "y", -2.17f, "islocal", true, "time", 2f,
                                                             "easetype", iTween.EaseType.linear,
                                                             "oncomplete", "machineOn", "oncompletetarget", gameObject));
        // The bound i < 15 covers wheel1 to wheel14. Each wheel makes three reverse turns every 3
        // s in a loop, and machineOn stops them when front1 arrives after 2 s.
        for (int i = 1; i < 15; i++)
        {
            iTween.RotateTo(GameObject.Find("wheel" + i), iTween.Hash("z", -3f * 360f, "islocal", true, "time", 3f,
                                                                      "easetype", iTween.EaseType.linear,
                                                                      "looptype", iTween.LoopType.loop));
        }
    }

    private void machineOn()
    {
        GameObject.Find("btn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("arrw1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1); //show arrow

        for (int i = 1; i < 15; i++)
        {
            iTween.Stop(GameObject.Find("wheel" + i));
        }
    }

    private void mcBtn()
    {
        // Disabling the button first stops a further press from starting another colorDown during
        // this pass. machineAgain re-enables it after the first pass only.
        GameObject.Find("btn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("arrw1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("arrw2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

        // The ping-pong loop swings the machine back and forth every 1.5 s until colorDown stops
        // it.
        iTween.MoveTo(GameObject.Find("machine"), iTween.Hash("x", 1.58f, "y", 1.91f, "islocal", true, "time", 1.5f,
                                                               "easetype", iTween.EaseType.linear, "looptype",
                                                               iTween.LoopType.pingPong));
        GameObject.Find("btn").GetComponent<tk2dSprite>().SetSprite(
            GameObject.Find("btn").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("on"));
        GameObject.Find("smoke").GetComponent<ParticleSystem>().Play();

        StartCoroutine(colorDown());
    }

    private IEnumerator colorDown()
    {
        yield return new WaitForSeconds(0.5f);
        eggsCheck += 1; //eggs 1 revealed
        if (eggsCheck == 1)
        {
            // Each 0.2 s step lowers wet1 to wet7 by 0.07, but only wet1 is tested. The loop ends
            // after 15 steps (1 − 14 × 0.07 = 0.02, then −0.05), about 3 s.
            while (GameObject.Find("wet1").GetComponent<tk2dSprite>().color.a > 0)
            {
                for (int i = 1; i <= 7; i++)
                {
                    GameObject.Find("wet" + i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1,
                                                                                            GameObject.Find("wet" + i)
                                                                                                      .GetComponent<
                                                                                                          tk2dSprite>()
                                                                                                      .color.a - 0.07f);
                }

                yield return new WaitForSeconds(0.2f);
            }
            GameObject.Find("egg2").GetComponent<tk2dSprite>().SetSprite(
                GameObject.Find("egg2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("broken"));
            GameObject.Find("egg3").GetComponent<tk2dSprite>().SetSprite(
                GameObject.Find("egg3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("broken"));
            // Stopping the ping-pong leaves the machine wherever it was mid-swing, which is why
            // machineAgain snaps it back to a set position.
            iTween.Stop(GameObject.Find("machine"));
            GameObject.Find("smoke").GetComponent<ParticleSystem>().Stop();
            // The camera pan waits 1 s, takes 1.5 s and then calls machineAgain to prepare the
            // second pass.
            iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", 4.3f, "y", 0, "islocal", true, "delay", 1f,
                                                                     "time", 1.5f, "easetype",
                                                                     iTween.EaseType.linear, "oncomplete",
                                                                     "machineAgain", "oncompletetarget", gameObject));
            GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            GameObject.Find("voice" + Random.Range(1, 7)).GetComponent<AudioSource>().Play();
            GameObject.Find("btn").GetComponent<tk2dSprite>().SetSprite(
                GameObject.Find("btn").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("off"));
        }
        if (eggsCheck == 2) //eggs 2 revealed
        {
            // Same fade for wet8 to wet13, tested on wet8 alone.
            while (GameObject.Find("wet8").GetComponent<tk2dSprite>().color.a > 0)
            {
                for (int i = 8; i <= 13; i++)
                {
                    GameObject.Find("wet" + i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1,
                                                                                            GameObject.Find("wet" + i)
                                                                                                      .GetComponent<
                                                                                                          tk2dSprite>()
                                                                                                      .color.a - 0.07f);
                }

                yield return new WaitForSeconds(0.2f);
            }
            GameObject.Find("egg8").GetComponent<tk2dSprite>().SetSprite(
                GameObject.Find("egg8").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("broken"));
            GameObject.Find("egg12").GetComponent<tk2dSprite>().SetSprite(
                GameObject.Find("egg12").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("broken"));
            iTween.Stop(GameObject.Find("machine"));
            GameObject.Find("smoke").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("btn").GetComponent<tk2dSprite>().SetSprite(
                GameObject.Find("btn").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("off"));

            // Instead of re-arming the button, the second pass slides the minigame panel in and
            // starts the message, basket and drag chain through shwMsg.
            iTween.MoveTo(GameObject.Find("minigame"),
                          iTween.Hash("x", 4.3f, "y", -0.82f, "islocal", true, "time", 1f, "easetype",
                                      iTween.EaseType.easeOutBounce, "oncomplete", "shwMsg", "oncompletetarget",
                                      gameObject));
            GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            GameObject.Find("voice" + Random.Range(1, 7)).GetComponent<AudioSource>().Play();
        }
    }

    private void machineAgain()
    {
        GameObject.Find("machine").transform.localPosition = new Vector3(-1.55f, 1.91f, 10); //fix position

        // The button and the second arrow return only after the camera pan has finished.
        GameObject.Find("btn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("arrw2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1); //show arrow
    }

    private void shwMsg()
    {
        iTween.MoveTo(GameObject.Find("msg"),
                      iTween.Hash("x", 4.59f, "y", 0.56f, "islocal", true, "time", 1f, "easetype",
                                  iTween.EaseType.easeOutBounce, "oncomplete", "shwMsgOut", "oncompletetarget",
                                  gameObject));
    }

    private void shwMsgOut()
    {
        // The message stays on screen for 1.5 s before it slides off and calls basketDrops.
        iTween.MoveTo(GameObject.Find("msg"), iTween.Hash("x", 4.59f, "y", -5.08f, "islocal", true, "delay", 1.5f,
                                                          "time", 1f, "easetype", iTween.EaseType.easeInOutElastic,
                                                          "oncomplete", "basketDrops", "oncompletetarget", gameObject));
    }

    private void basketDrops()
    {
        iTween.MoveTo(GameObject.Find("basket"), iTween.Hash("x", 4.62f, "y", 0.12f, "islocal", true, "time", 1f,
                                                             "easetype", iTween.EaseType.easeOutBounce, "oncomplete",
                                                             "dragEggs", "oncompletetarget", gameObject));
    }

    private void dragEggs()
    {
        // Drag is added to these six eggs by name, including eggs 2, 3 and 8, which were given the
        // broken sprite during the machine passes.
        GameObject.Find("egg2").AddComponent<s7_drag>();
        GameObject.Find("egg3").AddComponent<s7_drag>();
        GameObject.Find("egg5").AddComponent<s7_drag>();
        GameObject.Find("egg8").AddComponent<s7_drag>();
        GameObject.Find("egg9").AddComponent<s7_drag>();
        GameObject.Find("egg11").AddComponent<s7_drag>(); //add drag componenet to eggs - 6 eggs

        // The eggs group moves to (-0.18, -0.63) over 5 s and restarts from its start position on
        // each loop, so the eggs keep passing until Update stops the tween.
        iTween.MoveTo(GameObject.Find("eggs"), iTween.Hash("x", -0.18f, "y", -0.63f, "islocal", true, "time", 5f,
                                                           "easetype", iTween.EaseType.linear, "looptype",
                                                           iTween.LoopType.loop));

        for (int w = 1; w <= 2; w++)
        {
            // Adds the s7_col script to eggcol1 and eggcol2. Update removes it again, along with
            // their collider and rigidbody.
            GameObject.Find("eggcol" + w).AddComponent<s7_col>(); //add script
        }

        for (int i = 1; i <= 6; i++)
        {
            iTween.RotateTo(GameObject.Find("b" + i), iTween.Hash("z", -3f * 360f, "islocal", true, "time", 5f, "easetype",
                                                                  iTween.EaseType.linear, "looptype",
                                                                  iTween.LoopType.loop));
        }

        // Parenting the basket to minigame makes it travel with the panel when Update drops the
        // panel off-screen.
        GameObject.Find("basket").transform.parent = GameObject.Find("minigame").transform; //parent basket
    }

    private void shwnext()
    {
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 8.62f, "y", 0.3f, "islocal", true, "time", 1f,
                                                           "easetype", iTween.EaseType.easeOutBounce, "oncomplete",
                                                           string.Empty, "oncompletetarget", gameObject));
        GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
        GameObject.Find("endtask").GetComponent<AudioSource>().Play();
    }

    private void next()
    {
        Application.LoadLevel(8);
    }

    // Update is called once per frame
    private void Update()
    {
        // A DepthMask local x of 0.14 or more ends the minigame. checkEggs keeps the teardown from
        // repeating on later frames while the condition still holds.
        if (GameObject.Find("DepthMask").transform.localPosition.x >= 0.14 && !checkEggs)
        {
            for (int i = 1; i <= 6; i++)
            {
                iTween.Stop(GameObject.Find("b" + i));
            }
            for (int w = 1; w <= 2; w++)
            {
                // Stripping the collider, rigidbody and s7_col from both eggcol objects ends their
                // collision handling before the panel leaves.
                Destroy(GameObject.Find("eggcol" + w).GetComponent<BoxCollider>());
                Destroy(GameObject.Find("eggcol" + w).GetComponent<Rigidbody>());
                Destroy(GameObject.Find("eggcol" + w).GetComponent<s7_col>()); //remove collider, rigidbody, script from eggcol
            }

            iTween.Stop(GameObject.Find("eggs"));
            // After a 1 s delay the panel drops to y -6.36, carrying the basket parented to it,
            // and shwnext then brings in the next button.
            iTween.MoveTo(GameObject.Find("minigame"), iTween.Hash("x", 4.62f, "y", -6.36f, "islocal", true, "delay", 1f,
                                                                   "time", 1f, "easetype",
                                                                   iTween.EaseType.easeOutBounce, "oncomplete",
                                                                   "shwnext", "oncompletetarget", gameObject));

            checkEggs = true;
        }
    }

    #endregion
}
