using UnityEngine;

/// <summary>
/// OnMouse callbacks need a collider; the crate and box drop branches destroy it so a placed object
/// cannot be picked up again.
/// </summary>
[RequireComponent (typeof (BoxCollider))]
public class s8_drag : MonoBehaviour {
 
    /// <summary>
    /// Only its z is read, as the depth for ScreenToWorldPoint; nothing in this class assigns it,
    /// so that depth is 0.
    /// </summary>
    Vector3 screenPoint;
    /// <summary>
    /// Keeps the grab point under the cursor, so the object does not jump its pivot onto the
    /// pointer.
    /// </summary>
    Vector3 offset;
    //Start position of object
    public Vector3 pos;
    //Save original queue
    public int sort_ord;

    // Event handler that allows subscription. Empty that object does not happen.
    public event System.Action ActionDownEvent;
    /// <summary>
    /// Move and up events fire after the tag and name branches, including on the frame an object is
    /// snapped into place.
    /// </summary>
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;
 
    /// <summary>
    /// pos is a local position, so the return in OnMouseUp is relative to whatever the parent is at
    /// that moment.
    /// </summary>
    void Start(){
        //factory position (where we pull and it returns to same)
        pos = transform.localPosition;
        //Save original queue factory (who was on top)
        sort_ord = GetComponent<tk2dSprite>().SortingOrder;
    }
    
    /// <summary>
    /// Eggs are matched by tag, crate and box by object name; SortingOrder 60 lifts the held sprite
    /// above the scene while dragging.
    /// </summary>
    void OnMouseDown(){ 
            // Example: an object at (2, 1) grabbed at world (1.5, 0.5) gives offset (0.5, 0.5),
            // which it keeps from the pointer while dragged.
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        
        //Check that the item you want to move, it is eggs
        if (gameObject.transform.tag == "eggs") {
            //After the egg rises, play a sound
            GameObject.Find("downsound").GetComponent<AudioSource>().Play();    
            //Blocking work iTween on this object
            iTween.Pause (gameObject);
            //Open green arrows for carton
            GameObject.Find ("arrw").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
            //raise the queue of the selected object above others
            gameObject.GetComponent<tk2dSprite> ().SortingOrder = 60;
            }
        //Check that the item you want to move, is cell
        if (gameObject.transform.name == "fillcrate") {
            //After the crate rises, play a sound
            GameObject.Find("entersound2").GetComponent<AudioSource>().Play();  
            //Blocking work iTween on this object
            iTween.Pause (gameObject);
            //Open green arrows for carton
            GameObject.Find ("arrw1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
            //raise the queue of the selected object above others
            gameObject.GetComponent<tk2dSprite> ().SortingOrder = 60;
        }
        //Check that the object you want to move - a box
        if (gameObject.transform.name == "box") {
            //After the box rises, play a sound
            GameObject.Find("entersound3").GetComponent<AudioSource>().Play();  
            //Blocking work iTween on this object
            iTween.Pause (gameObject);
            //Open green arrows for carton
            GameObject.Find ("arrw2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
            //raise the queue of the selected object above others
            gameObject.GetComponent<tk2dSprite> ().SortingOrder = 60;
        }
        
        // call an event handler
        if (ActionDownEvent != null)
            ActionDownEvent();
    }
    
    /// <summary>
    /// Placement is checked every drag frame, not on release: the object snaps as soon as its world
    /// position enters the target rectangle, e.g. x between 0.58 and 6.69 and y between -2.06 and
    /// 2.14 for the box.
    /// </summary>
    void OnMouseDrag(){
        //the logic of drag and drop
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // z is forced to 0 so the sprite stays on the 2D plane whatever depth the camera maps to.
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);
        
        //Check that the item you want to move, it is eggs
        if (gameObject.transform.tag == "eggs") {
            //if the egg place under the cell (inserted it then inserted).
            if (gameObject.transform.position.x > -6.60f && gameObject.transform.position.y > -1.97f && gameObject.transform.position.x < -3.33f && gameObject.transform.position.y < 0.22f) {        
                //Close green arrows for carton
                GameObject.Find ("arrw").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
                //Приклеем яйца под коробку
                gameObject.transform.parent = GameObject.Find ("crate").transform;
                //Загоняем яйца в определенную позицию
                gameObject.transform.localPosition = new Vector3 (0.09f, 1.25f);
                //чтобы яйца не вылазили за пределы коробки мы ресайзим объект под наши нужды
                gameObject.transform.localScale = new Vector3(1,1,1) ;
                //Всплывает на позиции "очко"
                GameObject.Find ("task").GetComponent<ParticleSystem>().Play();
                //logic of eggs
                GameObject.Find ("s8_Packing").GetComponent<s8_Packing> ().eggsIn (gameObject.transform.name);
            }
        }
        
        //Check that the item you want to move, is cell
        if (gameObject.transform.name == "fillcrate") {
            //if the cell placed in the appropriate slot (inserted it then inserted).
            if (gameObject.transform.position.x > -3.34f && gameObject.transform.position.y > -0.78f && gameObject.transform.position.x < 0.59f && gameObject.transform.position.y < 1.43f) {
                //Destroy scripts of that object
                Destroy (gameObject.GetComponent<s8_drag> ());
                // Destroy takes effect at the end of the frame, so the rest of this method,
                // including ActionMoveEvent, still runs; with this script gone, OnMouseUp never
                // resets the crate to pos.
                Destroy (gameObject.GetComponent<BoxCollider> ());  
                Destroy (gameObject.GetComponent<ScaleBtnEffect> ());
                //Lock object iTween
                iTween.Stop (gameObject);                                                
                //Close green arrows for cell
                GameObject.Find ("arrw1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
                //Slap cell on top of the box
                gameObject.transform.parent = GameObject.Find ("box").transform;
                // Replaces the drag value 60, since the usual restore of sort_ord in OnMouseUp no
                // longer runs for this object.
                gameObject.GetComponent<tk2dSprite> ().SortingOrder = 6;
                //Setting cell position
                gameObject.transform.localPosition = new Vector3 (0.09f, 1.25f);
                //Всплывает на позиции "очко"
                GameObject.Find ("task").GetComponent<ParticleSystem>().Play();
                //logic of boxes
                GameObject.Find ("s8_Packing").GetComponent<s8_Packing> ().eggsInBox (gameObject);
            }
        }
        
        //Check that the object you want to move - a box
        if (gameObject.transform.name == "box"){
            //if the box is placed in the appropriate slot (inserted it then inserted).
            if (gameObject.transform.position.x > 0.58f && gameObject.transform.position.y > -2.06f && gameObject.transform.position.x < 6.69f && gameObject.transform.position.y < 2.14f) {
                //Destroy scripts of that object
                Destroy (gameObject.GetComponent<s8_drag> ());
                // Removing the collider stops further mouse events; with this script also gone,
                // the box stays on the truck rather than returning to pos.
                Destroy (gameObject.GetComponent<BoxCollider> ());
                Destroy (gameObject.GetComponent<ScaleBtnEffect> ());
                //Lock object iTween
                iTween.Stop (gameObject);                                               
                //If the box is properly distributed - will play the explosion sound
                GameObject.Find ("collect").GetComponent<AudioSource>().Play();
                //Всплывает на позиции "очко"
                GameObject.Find ("task").GetComponent<ParticleSystem>().Play();
                //Close green arrows for box
                GameObject.Find ("arrw2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
                //Slap the box under the truck
                gameObject.transform.parent = GameObject.Find ("truck").transform;
                //Raise the queue for truck
                gameObject.GetComponent<tk2dSprite> ().SortingOrder = 11;
                //Setting box position
                gameObject.transform.localPosition = new Vector3 (-4.39f, 0.39f);
                //logic of finish game
                GameObject.Find ("s8_Packing").GetComponent<s8_Packing> ().boxIn (gameObject);  
            }
        }
        
        // call an event handler
        if (ActionMoveEvent != null)
            ActionMoveEvent();
    }
    
    /// <summary>
    /// Runs only while this component exists, so a crate or box already snapped and stripped of the
    /// script is not sent back.
    /// </summary>
    void OnMouseUp(){
        //Lets see the cursor
        Cursor.visible = true;                                                                        
        
        //Check that the object you want to move - eggs
        if (gameObject.transform.tag == "eggs") {
                //Unblock iTween
                iTween.Resume (gameObject);
                //Return value of the original queue
                gameObject.GetComponent<tk2dSprite> ().SortingOrder = sort_ord;
                //return object to origin
                gameObject.transform.localPosition = pos;
                //Close green arrows for cell
                GameObject.Find ("arrw").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
        }
            //Check that the object you want to move - cell
            if (gameObject.transform.name == "fillcrate") {
                //Unblock iTween
                iTween.Resume (gameObject);
                //Return value of the original queue
                gameObject.GetComponent<tk2dSprite> ().SortingOrder = sort_ord;
                //return object to origin
                gameObject.transform.localPosition = pos;
                //Close green arrows for cell
                GameObject.Find ("arrw1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
            }
                //Check that the object you want to move - box
                if (gameObject.transform.name == "box") {
                    //Unblock iTween
                    iTween.Resume (gameObject);
                    //Return value of the original queue
                    gameObject.GetComponent<tk2dSprite> ().SortingOrder = sort_ord;
                    //return object to origin
                    gameObject.transform.localPosition = pos;
                    //Close green arrows for cell
                    GameObject.Find ("arrw2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
                }
                
            // call an event handler
            if (ActionUpEvent != null)
                ActionUpEvent();
        }
}
