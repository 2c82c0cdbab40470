/*
 * Lets the player drag an egg tagged broken into a rectangle on the right; s7_col adds this
 * component when such an egg reaches its trigger. A drop there removes the component, hides the
 * egg, lights a brokenegg slot chosen by the shared count check, and tweens DepthMask right by
 * GameManager.Instance.barCheck. A release elsewhere puts back the local position and sorting
 * order saved in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[RequireComponent(typeof(BoxCollider))]
public class s7_drag : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public Vector3 pos;
    public int sort_ord;
    /// <summary>
    /// check is static, so every broken egg shares one count; s7_Drying's Start resets it to 0.
    /// </summary>
    public static int check;
    /// <summary>
    /// Per instance and set true in Start, so one drop lights at most one brokenegg slot.
    /// </summary>
    private bool checkEgg;

    //Event
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;


    void Start()
    {

        pos = transform.localPosition;
        sort_ord = GetComponent<tk2dSprite>().SortingOrder;
        checkEgg = true;
    }
    void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        if(gameObject.transform.tag == "broken")
        {
            iTween.Pause(gameObject);
            GameObject.Find("arrw").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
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
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, -1f);

        if(gameObject.transform.tag == "broken")
        {
            // Target rectangle: x in (3.25, 6.23), y in (-0.07, 1.12).
            if(gameObject.transform.position.x>3.25f)
            {
                if(gameObject.transform.position.y>-.07f)
                {
                    if(gameObject.transform.position.x<6.23f)
                    {
                        if(gameObject.transform.position.y<1.12f)
                        {
                            // Destroy is deferred to the end of the frame, so the steps below
                            // still run once; s7_col adds a fresh component if the egg enters its
                            // trigger again.
                            Destroy(gameObject.GetComponent<s7_drag>());
                            GameManager.Instance.barCheck = 0.5f;
                            gameObject.transform.localPosition = new Vector3( 0.02f, .33f);
                            // Eggs come round the conveyor again, so the count stops at the six slots.
                            check = Math.Min(check + 1, 6);
                            Debug.Log(check);
                            GameObject.Find("arrw").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
                            gameObject.GetComponent<tk2dSprite>().SortingOrder = 37;
                            // Alpha 0 hides the dropped egg itself while the numbered slot below
                            // becomes visible.
                            gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
                            if(checkEgg)
                            {
                                // With check just raised, the first drop lights brokenegg1, and
                                // the sixth and any later drops light brokenegg6.
                                GameObject.Find("brokenegg"+check).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                checkEgg = false;
                            }
                            GameObject.Find("task").GetComponent<ParticleSystem>().Play();
                            // barCheck was set to 0.5 above, so the bar tweens 0.5 right over one
                            // second with a bouncing ease; from x -2.8 the target is -2.3, undoing
                            // one step of s7_col's leftward move.
                            iTween.MoveTo(GameObject.Find("DepthMask"), iTween.Hash("x",GameObject.Find("DepthMask").transform.localPosition.x + GameManager.Instance.barCheck, "y" ,1.41f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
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
        if (gameObject.transform.tag == "broken")
        {
            iTween.Resume(gameObject);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = sort_ord;
            gameObject.transform.localPosition = pos;
            GameObject.Find("arrw").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        }
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}
