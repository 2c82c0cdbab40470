/*
 * Lets the user drag this object with the mouse in the x-y plane, raising down, move and up events
 * for listeners.
 */
using UnityEngine;

/// <summary>
/// OnMouse callbacks only fire on objects with a collider.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    private Vector3 screenPoint;
    private Vector3 offset;

    void OnMouseDown()
    {
        // offset keeps the grab point, so the object follows the pointer without snapping its
        // centre onto it.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
     
        // z is forced to 0, whatever the camera conversion returns.
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0f);

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}
