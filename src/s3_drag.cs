/*
 * Drives four drag-and-drop cases in one scene, chosen by the dragged object's name against
 * GameManager.Instance.henCount, eggCount and henPos, or by the basket tag. On press each case
 * pauses the object's iTween motion, raises its sorting order to 60 and changes which guide arrows
 * (arrw22, arrw23, arrw24 and the arrow numbered by a counter) are visible. Each drag frame moves
 * the object under the pointer and tests a rectangle for that case. A drop inside reparents or
 * repositions the object and calls a matching s3_Eggs method, with the flags check1 to check3
 * gating the hen and egg cases. A release outside snaps the object back to the position and
 * sorting order saved in Start.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[RequireComponent(typeof(BoxCollider))]
public class s3_drag : MonoBehaviour
{
    /// <summary>
    /// Never assigned here, so ScreenToWorldPoint always gets a depth of 0.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// Pointer-to-object gap taken at press time and re-added each drag frame so the object keeps
    /// its grab point instead of jumping to centre on the pointer.
    /// </summary>
    private Vector3 offset;
    public Vector3 pos;
    public int sort_ord;

    //Event
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    void Start()
    {
        // Saved once as a world position; each OnMouseUp branch writes it back to
        // transform.position.
        pos = gameObject.transform.position;
        sort_ord = gameObject.GetComponent<tk2dSprite>().SortingOrder;
    }
    void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // Names are rebuilt from the GameManager counters on every event, so which object counts
        // as the current hen or egg follows those counters as they change.
        if(gameObject.transform.name == "hen"+GameManager.Instance.henCount)
        {
            iTween.Pause(gameObject);
            GameObject.Find("arrw22").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
            GameObject.Find("arrw"+GameManager.Instance.henCount).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
            // Looks up the same object by name twice and switches it to the "hen" sprite from its
            // own collection; its OnMouseUp branch switches it to "hens".
            GameObject.Find("hen"+GameManager.Instance.henCount).GetComponent<tk2dSprite>().SetSprite(GameObject.Find("hen"+GameManager.Instance.henCount).GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("hen"));
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 60;
        }
        if(gameObject.transform.name == "egg"+GameManager.Instance.henCount)
        {
            GameObject.Find("entersound2").GetComponent<AudioSource>().Play();
            iTween.Pause(gameObject);
            GameObject.Find("arrw23").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 60;
        }
        // This branch hides arrw22 and shows the hen's own numbered arrow, the reverse of the
        // henCount branch above.
        if(gameObject.transform.name == "hen"+GameManager.Instance.henPos)
        {
            GameObject.Find("entersound3").GetComponent<AudioSource>().Play();
            iTween.Pause(gameObject);
            GameObject.Find("arrw22").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
            GameObject.Find("arrw"+GameManager.Instance.henPos).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 60;
        }
        // The basket is matched by tag, not name, so any basket-tagged object takes this branch.
        if(gameObject.transform.tag == "basket")
        {
            GameObject.Find("entersound").GetComponent<AudioSource>().Play();
            iTween.Pause(gameObject);
            GameObject.Find("arrw24").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 60;
        }
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // z is forced to 0 so the dragged sprite stays on the z = 0 plane whatever depth the
        // camera conversion returns.
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0f);
        if(gameObject.transform.name == "hen"+GameManager.Instance.henCount)
        {
            // Accepts x in (0.47, 3.65) and y in (-0.91, 1.03); check1 must also be true, and
            // clearing it below means the branch accepts no further hen until the flag is set true
            // again, which this class never does.
            if(gameObject.transform.position.x>.47f)
            {
                if(gameObject.transform.position.y>-.91f)
                {
                    if(gameObject.transform.position.x<3.65f)
                    {
                        if(gameObject.transform.position.y<1.03f)
                        {
                            if(GameManager.Instance.check1)
                            {
                                // Removing this component ends dragging after this frame; the
                                // remaining steps of the method still run once.
                                Destroy(gameObject.GetComponent<s3_drag>());
                                GameObject.Find("random"+UnityEngine.Random.Range(1,7)).GetComponent<AudioSource>().Play();
                                gameObject.transform.localScale = new Vector3(-1f,1f,1f);
                                GameObject.Find("arrw22").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
                                GameObject.Find("arrw"+GameManager.Instance.henCount).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
                                gameObject.GetComponent<tk2dSprite>().SortingOrder = 8;
                                // Only localPosition changes, so the hen stays under its current
                                // parent at (1.85, -0.31) relative to it.
                                gameObject.transform.localPosition = new Vector3(1.85f, -0.31f);
                                GameManager.Instance.check1 = false;
                                GameObject.Find("s3_Eggs").GetComponent<s3_Eggs>().moveHen(gameObject);
                            }
                        }
                    }
                }
            }
        }

        if(gameObject.transform.name == "egg"+GameManager.Instance.eggCount)
        {
            // Egg rectangle: x in (0.52, 2.68), y in (-2.72, -1.49), gated by check2.
            if(gameObject.transform.position.x>.52f)
            {
                if(gameObject.transform.position.y>-2.72f)
                {
                    if(gameObject.transform.position.x<2.68f)
                    {
                        if(gameObject.transform.position.y<-1.49f)
                        {
                            if(GameManager.Instance.check2)
                            {
                                // Besides this component, ScaleBtnEffect is removed and the egg's
                                // iTween motion is stopped rather than paused, so OnMouseUp has
                                // nothing to resume.
                                Destroy(gameObject.GetComponent<s3_drag>());
                                Destroy(gameObject.GetComponent<ScaleBtnEffect>());
                                iTween.Stop(gameObject);
                                GameObject.Find("entersound4").GetComponent<AudioSource>().Play();
                                GameObject.Find("task").GetComponent<ParticleSystem>().Play();
                                gameObject.transform.localScale = new Vector3(-1f,1f,1f);
                                GameObject.Find("arrw23").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
                                gameObject.GetComponent<tk2dSprite>().SortingOrder = 16;
                                gameObject.transform.parent = GameObject.Find("basket").transform;
                                // Float Random.Range includes both ends, so each egg lands at a
                                // random x between -0.41 and 0.41 inside the basket, at y -0.23.
                                gameObject.transform.localPosition = new Vector3(UnityEngine.Random.Range(-.41f, .41f), -.23f);
                                GameManager.Instance.check2 = false;
                                GameObject.Find("s3_Eggs").GetComponent<s3_Eggs>().moveEgg(gameObject);

                            }

                        }
                    }
                }
            }

        }

        if(gameObject.transform.name == "hen"+GameManager.Instance.henPos)
        {
            // The henPos hen's rectangle lies left of centre: x in (-5.28, -0.2), y in (-2.19,
            // 0.66), gated by check3.
            if(gameObject.transform.position.x>-5.28f)
            {
                if(gameObject.transform.position.y>-2.19f)
                {
                    if(gameObject.transform.position.x<-.2f)
                    {
                        if(gameObject.transform.position.y<.66f)
                        {
                            if(GameManager.Instance.check3)
                            {
                                Destroy(gameObject.GetComponent<s3_drag>());
                                Destroy(gameObject.GetComponent<BoxCollider>());
                                GameObject.Find("voice"+UnityEngine.Random.Range(1,7)).GetComponent<AudioSource>().Play();
                                gameObject.transform.localScale = new Vector3(-1f,1f,1f);
                                // A placed hen shows the "hens" sprite; a release outside the
                                // rectangle shows "hen" instead.
                                GameObject.Find("hen"+GameManager.Instance.henPos).GetComponent<tk2dSprite>().SetSprite(GameObject.Find("hen"+GameManager.Instance.henPos).GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("hens"));
                                GameObject.Find("arrw22").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
                                GameObject.Find("arrw"+GameManager.Instance.henPos).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
                                gameObject.GetComponent<tk2dSprite>().SortingOrder = 12;
                                GameManager.Instance.check3 = false;
                                GameObject.Find("s3_Eggs").GetComponent<s3_Eggs>().henPositions(gameObject);
                            }
                        }
                    }
                }
            }
        }
        if(gameObject.transform.tag == "basket")
        {
            // Basket rectangle: x in (0.5, 4.93), y in (-0.25, 2.05). No flag or component removal
            // guards this branch, so it repeats on every drag frame the basket spends inside,
            // reparenting it to truck and calling loadBaskets each time.
            if(gameObject.transform.position.x>.5f)
            {
                if(gameObject.transform.position.y>-.25f)
                {
                    if(gameObject.transform.position.x<4.93f)
                    {
                        if(gameObject.transform.position.y<2.05f)
                        {
                            GameObject.Find("arrw24").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
                            gameObject.GetComponent<tk2dSprite>().SortingOrder = 12;
                            gameObject.transform.parent = GameObject.Find("truck").transform;
                            gameObject.transform.localPosition = new Vector3(-4.19f, .1f);
                            GameObject.Find("task").GetComponent<ParticleSystem>().Play();
                            GameObject.Find("voice"+UnityEngine.Random.Range(1,7)).GetComponent<AudioSource>().Play();
                            GameObject.Find("s3_Eggs").GetComponent<s3_Eggs>().loadBaskets(gameObject.transform.name);
                        }
                    }
                }
            }
        }

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }

    }

    void OnMouseUp()
    {
        UnityEngine.Cursor.visible = true;
        // Each branch below undoes its OnMouseDown counterpart: it resumes iTween, restores the
        // saved sorting order and world position, and resets the arrows.
        if(gameObject.transform.name == "hen"+GameManager.Instance.henCount)
        {
            iTween.Resume(gameObject);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = sort_ord;
            gameObject.transform.position = pos;
            GameObject.Find("arrw22").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
            GameObject.Find("arrw"+GameManager.Instance.henCount).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
            // Release puts this hen on the "hens" sprite and shows its numbered arrow again.
            GameObject.Find("hen"+GameManager.Instance.henCount).GetComponent<tk2dSprite>().SetSprite(GameObject.Find("hen"+GameManager.Instance.henCount).GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("hens"));
            
        }
        if(gameObject.transform.name == "egg"+GameManager.Instance.henCount)
        {
            iTween.Resume(gameObject);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = sort_ord;
            gameObject.transform.position = pos;
            GameObject.Find("arrw23").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
        }
        if(gameObject.transform.name == "hen"+GameManager.Instance.henPos)
        {
            iTween.Resume(gameObject);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = sort_ord;
            gameObject.transform.position = pos;
            // Here arrw22 is shown and the numbered arrow hidden, the opposite of the henCount
            // hen's release.
            GameObject.Find("arrw22").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
            GameObject.Find("arrw"+GameManager.Instance.henPos).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
            GameObject.Find("hen"+GameManager.Instance.henPos).GetComponent<tk2dSprite>().SetSprite(GameObject.Find("hen"+GameManager.Instance.henPos).GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("hen"));
        }
        if(gameObject.transform.tag == "basket")
        {
            iTween.Resume(gameObject);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = sort_ord;
            gameObject.transform.position = pos;
            GameObject.Find("arrw24").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
        }
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}
