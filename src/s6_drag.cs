/*
 * Drags egg objects tagged eggs into two drop zones in turn, with GameManager.Instance.rect1 and
 * rect2 as stage flags. While rect1 is true, a press shows arrw1 and a drop in the central zone
 * parents the egg to container and calls s6_Washeggs.eggsIn. Once rect1 is false, a press shows
 * arrw2 and a drop in the right-hand zone parents it to basket2 and calls eggsInside. A release
 * outside restores the saved local position and sorting order.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class s6_drag : MonoBehaviour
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
		
		// Saved as a local position and restored the same way in OnMouseUp, so it is read relative
		// to whatever parent the egg has at that moment.
		pos = this.transform.localPosition; 
		sort_ord = this.GetComponent<tk2dSprite>().SortingOrder;

    }
    void OnMouseDown()
    {
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z)); 
      if(gameObject.transform.tag == "eggs")
        {
            GameObject.Find("entersound3").GetComponent<AudioSource>().Play();
            iTween.Pause(gameObject);
            if (GameManager.Instance.rect1)
            {
                GameObject.Find("arrw1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                gameObject.GetComponent<tk2dSprite>().SortingOrder = 60;
            }
            else
            {
                GameObject.Find("arrw2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                gameObject.GetComponent<tk2dSprite>().SortingOrder = 60;
                // The egg's first child is lifted to 61 so it draws just above the egg's 60; the
                // later drop keeps that pairing at 16 and 17.
                gameObject.transform.GetChild(0).GetComponent<tk2dSprite>().SortingOrder = 61;
            }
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

        if(gameObject.transform.tag == "eggs")
        {
            // Central zone: x in (-2.26, 2.12), y in (-2.31, 0.89), accepted only while rect1 is
            // true.
            if(gameObject.transform.position.x>-2.26f)
            {
                if(gameObject.transform.position.y>-2.31f)
                {
                    if(gameObject.transform.position.x<2.12f)
                    {
                        if(gameObject.transform.position.y<0.89f)
                        {
                            if(GameManager.Instance.rect1)
                            {
                                GameObject.Find("arrw1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
                                gameObject.GetComponent<tk2dSprite>().SortingOrder = 9;
                                // The egg moves under container at local (0, 1.41); this component
                                // stays on the egg, so later drag frames keep moving it.
                                gameObject.transform.parent = GameObject.Find("container").transform;
                                gameObject.transform.localPosition = new Vector3( 0f, 1.41f);
                                GameManager.Instance.rect1 = false;
                                GameObject.Find("s6_Washeggs").GetComponent<s6_Washeggs>().eggsIn(gameObject.transform.name);

                            }
                        }
                    }
                }
            }
        }

        // This second test runs in the same frame after the first, so it reads any position the
        // first placement just set. Right zone: x in (2, 5), y in (-2.55, -0.8), accepted only
        // while rect2 is true.
        if(gameObject.transform.tag == "eggs")
        {
            if(gameObject.transform.position.x>2f)
            {
                if(gameObject.transform.position.y>-2.55f)
                {
                    if(gameObject.transform.position.x<5f)
                    {
                        if(gameObject.transform.position.y<-0.8f)
                        {
                            if(GameManager.Instance.rect2)
                            {
                                GameObject.Find("arrw2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
                                gameObject.GetComponent<tk2dSprite>().SortingOrder = 16;
                                gameObject.transform.GetChild(0).GetComponent<tk2dSprite>().SortingOrder = 17;
                                gameObject.transform.parent = GameObject.Find("basket2").transform;
                                gameObject.transform.localPosition = new Vector3(-0.07f, 0.44f);
                                // Clearing rect2 leaves both flags false, and nothing in this
                                // class sets either one true again.
                                GameManager.Instance.rect2 = false;
                                GameObject.Find("s6_Washeggs").GetComponent<s6_Washeggs>().eggsInside(gameObject.transform.name);

                            }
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
        if (gameObject.transform.tag == "eggs")
        {
            iTween.Resume(gameObject);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = sort_ord;
            gameObject.transform.localPosition = pos;
            // Which arrow is hidden depends on rect1 at release time, matching the one OnMouseDown
            // showed unless a drop cleared rect1 during the drag.
            if (GameManager.Instance.rect1)
            {
                GameObject.Find("arrw1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
            }
            else
            {
                GameObject.Find("arrw2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
            }

        }
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}
