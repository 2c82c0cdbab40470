/*
 * Lets the player drag a sprite with the mouse and, for objects tagged hen, drop it into a fixed
 * world rectangle. A press pauses the hen's iTween motion, shows the arrw sprite and lifts the hen
 * to sorting order 60. A drop inside the rectangle hands the hen to s2_Hen.moveHen. A release
 * elsewhere puts back the position and sorting order saved in Start.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[RequireComponent(typeof(BoxCollider))]
public class s2_drag : MonoBehaviour
{
    /// <summary>
    /// Never assigned in this class, so its z of 0 is the depth passed to every ScreenToWorldPoint
    /// call.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// World-space gap between the object and the pointer at press time, added back each drag frame
    /// so the grab point stays under the pointer.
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
        pos = gameObject.transform.position;
        sort_ord = gameObject.GetComponent<tk2dSprite>().SortingOrder;
    }
    void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        if(gameObject.transform.tag == "hen")
        {
            iTween.Pause(gameObject);
            GameObject.Find("arrw").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 60;
            GameObject.Find("entersound").GetComponent<AudioSource>().Play();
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
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0f);
        if(gameObject.transform.tag == "hen")
        {
            // The four nested tests form an open rectangle, x in (0.49, 2.74) and y in (0.02,
            // 1.66); a hen at (1.0, 0.5) passes, one at (1.0, 1.66) does not.
            if(gameObject.transform.position.x>.49f)
            {
                if(gameObject.transform.position.y>.02f)
                {
                    if(gameObject.transform.position.x<2.74f)
                    {
                        if(gameObject.transform.position.y<1.66f)
                        {
                            // Destroy takes effect at the end of the frame, so the rest of this
                            // method, including ActionMoveEvent, still runs once; after that the
                            // hen can't be dragged and OnMouseUp no longer restores it.
                            Destroy(gameObject.GetComponent<s2_drag>());
                            gameObject.transform.localScale = new Vector3(-1f,1f,1f);
                            gameObject.GetComponent<tk2dSpriteAnimator>().Play();
                            GameObject.Find("arrw").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
                            gameObject.transform.parent = GameObject.Find("allhen").transform;
                            gameObject.transform.localPosition = new Vector3(-2.02f, -.21f);
                            // Random.Range with int bounds excludes the upper one, so this picks
                            // random1 to random6.
                            GameObject.Find("random"+UnityEngine.Random.Range(1,7)).GetComponent<AudioSource>().Play();
                            GameObject.Find("s2_Hen").GetComponent<s2_Hen>().moveHen(gameObject);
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
        if(gameObject.transform.tag == "hen")
        {
            iTween.Resume(gameObject);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = sort_ord;
            gameObject.transform.position = pos;
            GameObject.Find("arrw").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
        }
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}
