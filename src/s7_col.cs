/*
 * Reacts when an object tagged broken enters the trigger of one of two colliders, eggcol1 or
 * eggcol2. It makes the object's sprite visible, gives it an s7_drag component if it lacks one and
 * sets its sorting order to 33. Contacts with eggcol1 also step the DepthMask bar left.
 */
using UnityEngine;
using UnityEngine.UI;

public class s7_col : MonoBehaviour
{
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if(gameObject.transform.name == "eggcol1")
        {
            if(other.tag == "broken")
            {
                other.gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                // The check keeps one s7_drag per egg when the egg enters a trigger again.
                if(!other.gameObject.GetComponent<s7_drag>())
                {
                    other.gameObject.AddComponent<s7_drag>();
                }
                other.gameObject.GetComponent<tk2dSprite>().SortingOrder = 33;
                // If x is already below -2.49 it is set to -2.8; otherwise 0.5 is subtracted, so
                // -1.0 becomes -1.5 and -2.45 becomes -2.95.
                if(GameObject.Find("DepthMask").transform.localPosition.x < -2.49f)
                {
                    GameManager.Instance.barCheck = .5f;
                    GameObject.Find("DepthMask").transform.localPosition = new Vector3(-2.8f, 1.41f);
                }
                else
                {
                    GameManager.Instance.barCheck = .5f;
                    GameObject.Find("DepthMask").transform.localPosition = new Vector3(GameObject.Find("DepthMask").transform.localPosition.x - GameManager.Instance.barCheck, 1.41f);
                }
            }
        }

        if(gameObject.transform.name == "eggcol2")
        {
            if(other.tag == "broken")
            {
                other.gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                if(!other.gameObject.GetComponent<s7_drag>())
                {
                    other.gameObject.AddComponent<s7_drag>();
                }
                other.gameObject.GetComponent<tk2dSprite>().SortingOrder = 33;
            }
        }
    }
    void Update()
    {

    }

}
