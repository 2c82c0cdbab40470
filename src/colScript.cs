/*
 * Handles eggs entering one of two 2D triggers, picked by this object's name. On shelfcol, eggs
 * switch to a broken sprite, stop moving and are removed. On front, a golden egg raises the
 * DepthMask bar, bumps GameManager counters, lights an egg icon and plays sounds; a black egg
 * lowers the bar unless it is below y 1, then plays a sound.
 */
using UnityEngine;

public class colScript : MonoBehaviour {

    /// <summary>
    /// The step for the DepthMask fill bar: 0.2 at start, 0.3 after any golden egg, and 0 once a
    /// black egg hits below y 1.
    /// </summary>
    float depthMaskStep;
	void Start () {
        depthMaskStep=0.2f;
    }
	
	
	void OnTriggerEnter2D(Collider2D other)
	{

        if (gameObject.transform.name == "shelfcol")
        {
            if (other.tag == "blackegg")
            {
                other.gameObject.GetComponent<tk2dSprite>().SetSprite(other.gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("black broken"));
                other.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
                iTween.ScaleTo(other.gameObject, iTween.Hash("x", 0f, "y", 0f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
                // Removal after 0.2 s means only the first fifth of the one-second shrink is seen.
                Destroy(other.gameObject, 0.2f);
                Destroy(other.gameObject.GetComponent<Rigidbody2D>(), 0.2f);
                Destroy(other.gameObject.GetComponent<CircleCollider2D>(), 0.2f);
            }
            if (other.tag == "goldegg")
            {
                other.gameObject.GetComponent<tk2dSprite>().SetSprite(other.gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("golden broken"));
                other.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
                iTween.ScaleTo(other.gameObject, iTween.Hash("x", 0f, "y", 0f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
                Destroy(other.gameObject, 0.2f);
                Destroy(other.gameObject.GetComponent<Rigidbody2D>(), 0.2f);
                Destroy(other.gameObject.GetComponent<CircleCollider2D>(), 0.2f);
            }
        }
        if (gameObject.transform.name == "front")
        {
            if (other.tag == "goldegg")
            {


                GameManager.Instance.depthMask++;
                depthMaskStep = 0.3f;
                // The target is worked out from the bar's current local y, so golden eggs stack:
                // from 0.5, one hit aims at 0.8.
                iTween.MoveTo(GameObject.Find("DepthMask"), iTween.Hash("x", -4.03f, "y", GameObject.Find("DepthMask").transform.localPosition.y + depthMaskStep, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", string.Empty, "oncompletetarget", gameObject));
                Destroy(other.gameObject);
                Destroy(other.gameObject.GetComponent<Rigidbody2D>());
                Destroy(other.gameObject.GetComponent<CircleCollider2D>());

                // Random.Range with int bounds excludes the upper bound, so one of voice1 to
                // voice6 is picked.
                GameObject.Find("voice" + Random.Range(1, 7)).GetComponent<AudioSource>().Play();
                GameObject.Find("entersound4").GetComponent<AudioSource>().Play();

                // Trace: starting from 0, eight golden eggs light eggs1 to eggs8. The ninth resets
                // the count to 0 without lighting an icon, and nothing here dims the icons that
                // are already lit.
                if (GameManager.Instance.eggsCount > 7)
                {
                    GameManager.Instance.eggsCount = 0;
                }
                else
                {
                    GameManager.Instance.eggsCount = GameManager.Instance.eggsCount + 1;
                    GameObject.Find("eggs" + GameManager.Instance.eggsCount).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
                   
                }
            }
            if (other.tag == "blackegg")
            {
                // Below y 1 the bar does not move and the step becomes 0, so later black eggs
                // above y 1 also move it by 0 until a golden egg sets the step to 0.3 again.
                if (GameObject.Find("DepthMask").transform.localPosition.y < 1)
                {
                    depthMaskStep = 0f;
                }
                else
                {
                    iTween.MoveTo(GameObject.Find("DepthMask"), iTween.Hash("x", -4.03f, "y", GameObject.Find("DepthMask").transform.localPosition.y - depthMaskStep, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", string.Empty, "oncompletetarget", gameObject));
                }
                Destroy(other.gameObject);
                Destroy(other.gameObject.GetComponent<Rigidbody2D>());
                Destroy(other.gameObject.GetComponent<CircleCollider2D>());
                GameObject.Find("tryagain").GetComponent<AudioSource>().Play();
            }

        }
        
    }

    // Update is called once per frame
    void Update () {
	
	}


}
