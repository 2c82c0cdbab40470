/*
 * Drags a sprite under the pointer; an object named basket is held to a horizontal track, while
 * any other object moves freely in x and y. Each handler then raises its matching public event.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[RequireComponent(typeof(BoxCollider))]
public class s4_drag : MonoBehaviour
{
	private Vector3 screenPoint;
	private Vector3 offset;
    public Vector3 pos;
    public int sort_ord;

    //Event
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    void Start ()
    {
        pos = gameObject.transform.position;
        sort_ord = gameObject.GetComponent<tk2dSprite>().SortingOrder;

    }
    void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    void OnMouseDrag()
    {	
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z); 
        // The world point plus offset is written to localPosition below, so the two agree only
        // when the parent adds no transform of its own.
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        if(gameObject.transform.name == "basket")
        {
            // The basket's x is clamped to [-3.25, 3.25] with y fixed at -2.02 and z at 10; a
            // computed x of 4.1 leaves it at 3.25, one of -1.2 puts it at -1.2.
            if(curPosition.x<-3.25f)
            {
                gameObject.transform.localPosition = new Vector3(-3.25f, -2.02f, 10f);
            }
            else if(curPosition.x>3.25f)
            {
                gameObject.transform.localPosition = new Vector3(3.25f, -2.02f, 10f);
            }
            else
            {
                gameObject.transform.localPosition = new Vector3(curPosition.x, -2.02f, 10f);
            }

        }
        else
        {
            gameObject.transform.localPosition = new Vector3(curPosition.x, curPosition.y, 0f);
        }
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    void OnMouseUp()
    {
        UnityEngine.Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}
