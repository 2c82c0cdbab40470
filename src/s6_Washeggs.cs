/*
 * Runs a two-stage egg sorting scene driven by two counters. In stage one, each egg dropped in the
 * first basket arrives through eggsIn. eggsIn strips dragging from all eggs, moves the egg to a
 * slot chosen by eggCount and fades it, then calls shwEggs, which raises eggCount and re-enables
 * dragging on the eggs still listed in Eggs. When eggCount passes 5, newEggs is refilled and
 * dragEggsAgain and eggsInside repeat the loop with newEgg; there, each egg's move completion
 * calls dragEggsAgain directly. GameManager rect1 and rect2 are set true while their stage runs
 * and false when it ends.
 */
#region using

using System.Collections;
using UnityEngine;

#endregion

public class s6_Washeggs : MonoBehaviour
{
    /// <summary>
    /// Name of the egg last passed to eggsIn. colorDown looks the object up by this name on every
    /// pass.
    /// </summary>
    public string eggName;
    public string eggNames;
    /// <summary>
    /// eggCount starts at 0 and is raised once by the shwEggs call after the baskets appear, so the
    /// first dropped egg sees 1. Each shwEggs call after a fade raises it again. newEgg plays the
    /// same role in stage two.
    /// </summary>
    private int eggCount;
    private int newEgg;
    /// <summary>
    /// Names of eggs still waiting in stage one. eggsIn removes each egg as it is dropped, and
    /// shwEggs re-enables dragging only on those left.
    /// </summary>
    public ArrayList Eggs = new ArrayList();
    /// <summary>
    /// Filled with all five names when stage one ends. eggsInside removes each egg as it is dropped
    /// in stage two.
    /// </summary>
    public ArrayList newEggs = new ArrayList();

    #region Methods

    // Use this for initialization
    private void Start()
    {
        eggCount = 0;
        newEgg = 0;
        GameManager.Instance.rect1 = false;
        GameManager.Instance.rect2 = false;

        // Delays of 0.1, 0.3 and 0.5 s stagger the pop-in. Only basket2, the last to finish, calls
        // shwEggs, so dragging begins after all three are in place.
        iTween.ScaleTo(GameObject.Find("container"), iTween.Hash("x", 1.0f, "y", 1.0f, "delay", 0.1f, "islocal", true,
                                                                 "time", 1f, "easetype",
                                                                 iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(GameObject.Find("basket1"), iTween.Hash("x", 1.0f, "y", 1.0f, "delay", 0.3f, "islocal", true,
                                                               "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(GameObject.Find("basket2"), iTween.Hash("x", 1.0f, "y", 1.0f, "delay", 0.5f, "islocal", true,
                                                               "time", 1f, "easetype", iTween.EaseType.easeOutElastic,
                                                               "oncomplete", "shwEggs", "oncompletetarget",
                                                               gameObject));

        for (int i = 1; i <= 5; i++)
        {
            Eggs.Add("egg" + i);
        }
    }

    private void shwEggs()
    {
        eggCount += 1;
        // eggCount reaches 6 after the initial call plus one call per fade for five eggs (values 1
        // to 6), which marks the end of stage one.
        if (eggCount > 5)
        {
            Debug.Log("end1");
            StopAllCoroutines();
            // dragEggsAgain runs once after 1.5 s and raises newEgg to 1, which opens stage two.
            Invoke("dragEggsAgain", 1.5f);
            for (int i = 1; i <= 5; i++)
            {
                newEggs.Add("egg" + i);
            }
            GameManager.Instance.rect1 = false;
            eggName = null; //reset
        }
        else
        {
            for (int x = 0; x < Eggs.Count; x++)
            {
                // Eggs still in the list had their scripts destroyed and tweens stopped by
                // removeDrag. This loop restores scale 1 and re-adds the drag and scale-effect
                // scripts.
                iTween.Resume(GameObject.Find(Eggs[x].ToString()));
                GameObject.Find(Eggs[x].ToString()).transform.localScale = new Vector3(1f, 1f, 1f);
                GameObject.Find(Eggs[x].ToString()).AddComponent<s6_drag>();
                GameObject.Find(Eggs[x].ToString()).AddComponent<ScaleBtnEffect>();
            }
            GameManager.Instance.rect1 = true;
        }
    }

    public void eggsIn(string egg)
    {
        eggName = egg; //Send Object Name to s6_Drag
        // Every egg loses dragging at once, so no other egg can be picked up while this one is
        // moving and fading.
        removeDrag();
        Eggs.Remove(eggName);
        // The slot depends on eggCount, which is 1 for the first drop: the first egg lands at
        // local (-1.21, 0.28) and the fifth at (0, 0.13). Each move calls stopSound when it lands.
        if (eggCount == 1)
        {
            iTween.MoveTo(GameObject.Find(eggName),
                          iTween.Hash("x", -1.21f, "y", 0.28f, "islocal", true, "delay", 0.1f, "time", 1f, "easetype",
                                      iTween.EaseType.easeOutBounce, "oncomplete", "stopSound", "oncompletetarget",
                                      gameObject));
        }
        if (eggCount == 2)
        {
            iTween.MoveTo(GameObject.Find(eggName),
                          iTween.Hash("x", 0.65f, "y", 0.170f, "islocal", true, "delay", 0.1f, "time", 1f, "easetype",
                                      iTween.EaseType.easeOutBounce, "oncomplete", "stopSound", "oncompletetarget",
                                      gameObject));
        }
        if (eggCount == 3)
        {
            iTween.MoveTo(GameObject.Find(eggName),
                          iTween.Hash("x", 1.36f, "y", 0.33f, "islocal", true, "delay", 0.1f, "time", 1f, "easetype",
                                      iTween.EaseType.easeOutBounce, "oncomplete", "stopSound", "oncompletetarget",
                                      gameObject));
        }
        if (eggCount == 4)
        {
            iTween.MoveTo(GameObject.Find(eggName),
                          iTween.Hash("x", -0.57f, "y", 0.16f, "islocal", true, "delay", 0.1f, "time", 1f, "easetype",
                                      iTween.EaseType.easeOutBounce, "oncomplete", "stopSound", "oncompletetarget",
                                      gameObject));
        }
        if (eggCount == 5)
        {
            iTween.MoveTo(GameObject.Find(eggName),
                          iTween.Hash("x", 0, "y", 0.13f, "islocal", true, "delay", 0.1f, "time", 1f, "easetype",
                                      iTween.EaseType.easeOutBounce, "oncomplete", "stopSound", "oncompletetarget",
                                      gameObject));
        }
        // colorDown runs alongside the move, so the fade can begin about 0.6 s before the egg
        // lands (0.1 s delay plus 1 s move, against a 0.5 s wait).
        StartCoroutine(colorDown());
    }

    private void stopSound()
    {
        // Random.Range with int bounds excludes the upper bound, so one of voice1 to voice6 plays.
        GameObject.Find("voice" + Random.Range(1, 7)).GetComponent<AudioSource>().Play();
        GameObject.Find("task").GetComponent<ParticleSystem>().Play();
    }

    private IEnumerator colorDown()
    {
        yield return new WaitForSeconds(0.5f);
        // Alpha drops from 1 by 0.002 per pass, taking about 300 passes to reach 0.4. The loop
        // does not yield, so all the steps run within a single frame before shwEggs is called.
        while (GameObject.Find(eggName).GetComponent<tk2dSprite>().color.a > 0.4)
        {
            GameObject.Find(eggName).GetComponent<tk2dSprite>().color = new Color(1, 1, 1,
                                                                                  GameObject.Find(eggName)
                                                                                            .GetComponent<tk2dSprite>()
                                                                                            .color.a - 0.002f);
        }

        shwEggs();
    }

    private void removeDrag()
    {
        // Works on all five eggs by name, including ones already placed. Every egg is left without
        // a drag script, BoxCollider, scale effect or running tween.
        for (int y = 1; y <= 5; y++)
        {
            Destroy(GameObject.Find("egg" + y).GetComponent<s6_drag>());
            Destroy(GameObject.Find("egg" + y).GetComponent<BoxCollider>());
            Destroy(GameObject.Find("egg" + y).GetComponent<ScaleBtnEffect>());

            iTween.Stop(GameObject.Find("egg" + y));
        }
    }

    private void dragEggsAgain()
    {
        newEgg += 1;
        // A newEgg of 1 to 5 re-arms dragging for the next egg. A value of 6 means five eggs have
        // been placed in stage two, so the next button comes in and rect2 goes false.
        if (newEgg > 5)
        {
            Debug.Log("end2");
            GameManager.Instance.rect2 = false;
            iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.52f, "y", 0.3f, "islocal", true, "time", 1f,
                                                               "easetype", iTween.EaseType.easeOutBounce,
                                                               "oncomplete", string.Empty, "oncompletetarget",
                                                               gameObject));
            GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
            GameObject.Find("endtask").GetComponent<AudioSource>().Play();
        }
        else
        {
            for (int d = 0; d < newEggs.Count; d++)
            {
                GameObject.Find(newEggs[d].ToString()).transform.localScale = new Vector3(1f, 1f, 1f);
                iTween.Resume(GameObject.Find(newEggs[d].ToString()));
                GameObject.Find(newEggs[d].ToString()).AddComponent<s6_drag>();
                GameObject.Find(newEggs[d].ToString()).AddComponent<ScaleBtnEffect>();
            }
            for (int l = 1; l <= 5; l++)
            {
                // Both the egg and wet sprites are reset to full alpha on each re-arm, which
                // undoes the 0.4 fade from stage one.
                GameObject.Find("egg" + l).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
                GameObject.Find("wet" + l).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            }
            GameManager.Instance.rect2 = true;

            // The int range picks one of random1 to random6.
            GameObject.Find("random" + Random.Range(1, 7)).GetComponent<AudioSource>().Play();
            GameObject.Find("task").GetComponent<ParticleSystem>().Play();
        }
    }

    public void eggsInside(string egg)
    {
        eggNames = egg; //Send Object Name to s6_Drag
        removeDrag2();
        newEggs.Remove(eggNames);

        // Slots are picked by newEgg, which is 1 for the first stage-two drop. Each move's
        // completion calls dragEggsAgain, which raises newEgg and re-arms the remaining eggs, so
        // stage two has no fade step.
        if (newEgg == 1)
        {
            iTween.MoveTo(GameObject.Find(eggNames),
                          iTween.Hash("x", -0.55f, "y", -0.35f, "islocal", true, "delay", 0.1f, "time", 1f, "easetype",
                                      iTween.EaseType.easeOutBounce, "oncomplete", "dragEggsAgain", "oncompletetarget",
                                      gameObject));
        }
        if (newEgg == 2)
        {
            iTween.MoveTo(GameObject.Find(eggNames),
                          iTween.Hash("x", 0.52f, "y", -0.36f, "islocal", true, "delay", 0.1f, "time", 1f, "easetype",
                                      iTween.EaseType.easeOutBounce, "oncomplete", "dragEggsAgain", "oncompletetarget",
                                      gameObject));
        }
        if (newEgg == 3)
        {
            iTween.MoveTo(GameObject.Find(eggNames),
                          iTween.Hash("x", 0.16f, "y", -0.43f, "islocal", true, "delay", 0.1f, "time", 1f, "easetype",
                                      iTween.EaseType.easeOutBounce, "oncomplete", "dragEggsAgain", "oncompletetarget",
                                      gameObject));
        }
        if (newEgg == 4)
        {
            iTween.MoveTo(GameObject.Find(eggNames),
                          iTween.Hash("x", 0.23f, "y", -0.47f, "islocal", true, "delay", 0.1f, "time", 1f, "easetype",
                                      iTween.EaseType.easeOutBounce, "oncomplete", "dragEggsAgain", "oncompletetarget",
                                      gameObject));
        }
        if (newEgg == 5)
        {
            iTween.MoveTo(GameObject.Find(eggNames),
                          iTween.Hash("x", 0, "y", -0.36f, "islocal", true, "delay", 0.1f, "time", 1f, "easetype",
                                      iTween.EaseType.easeOutBounce, "oncomplete", "dragEggsAgain", "oncompletetarget",
                                      gameObject));
        }
    }

    /// <summary>
    /// Same body as removeDrag. Stage two calls it so that only the dropped egg's move runs while
    /// dragging is off.
    /// </summary>
    private void removeDrag2()
    {
        for (int i = 1; i <= 5; i++)
        {
            Destroy(GameObject.Find("egg" + i).GetComponent<s6_drag>());
            Destroy(GameObject.Find("egg" + i).GetComponent<BoxCollider>());
            Destroy(GameObject.Find("egg" + i).GetComponent<ScaleBtnEffect>());

            iTween.Stop(GameObject.Find("egg" + i));
        }
    }

    private void next()
    {
        Application.LoadLevel(7);
    }

    // Update is called once per frame
    private void Update()
    {
    }

    #endregion
}
