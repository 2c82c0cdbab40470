using UnityEngine;

/// <summary>
/// OnMouse callbacks need a collider; dropped boxes lose it, while dropped crates keep theirs.
/// </summary>
[RequireComponent (typeof (BoxCollider))]
public class s9_drag : MonoBehaviour {

	/// <summary>
	/// Only its z is read, as the depth for ScreenToWorldPoint; nothing in this class assigns it,
	/// so that depth is 0.
	/// </summary>
	Vector3 screenPoint;
	Vector3 offset;
	//Start position of object
	public Vector3 pos;
	//Save original queue
	public int sort_ord;

	// Event handler that allows subscription. Empty that object does not happen.
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;

	void Start(){
		//factory position (where we pull and it returns to same)
		pos = transform.localPosition;
		//Save original queue
		sort_ord = GetComponent<tk2dSprite>().SortingOrder;
	}
	
	/// <summary>
	/// The tag picks the arrow to show: arrw2 for boxes, arrw3 for crates; 60 lifts the held sprite
	/// above the others.
	/// </summary>
	void OnMouseDown(){ 
			// Keeps the grab distance between object and pointer, as in the packing scene.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		//Check that the item you want to move, it is boxes
		if (gameObject.transform.tag == "boxes") {
			//Blocking work iTween on this object
			iTween.Pause (gameObject);
			//Open green arrows for boxes
			GameObject.Find ("arrw2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			//raise the queue of the selected object above others
			gameObject.GetComponent<tk2dSprite> ().SortingOrder = 60;
			//After the boxes rises, play a sound
			GameObject.Find ("downsound").GetComponent<AudioSource> ().Play ();
			}
		//Check that the item you want to move, it is crates
		if (gameObject.transform.tag == "crates") {
			//Blocking work iTween on this object
			iTween.Pause (gameObject);
			//Open green arrows for crates
			GameObject.Find ("arrw3").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			//raise the queue of the selected object above others
			gameObject.GetComponent<tk2dSprite> ().SortingOrder = 60;
			//After the boxes rises, play a sound
			GameObject.Find ("entersound2").GetComponent<AudioSource> ().Play ();
			}
		
		// call an event handler
		if (ActionDownEvent != null)
			ActionDownEvent();
	}
	
	/// <summary>
	/// The boxes and crates target rectangles overlap (both include x -4 to -0.2, y -1.6 to 0.39),
	/// so the tag, not the position, decides which drop applies.
	/// </summary>
	void OnMouseDrag(){
		//the logic of drag and drop
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);
		
		//Check that the item you want to move, it is boxes
		if (gameObject.transform.tag == "boxes") {
			//if the boxes placed in the appropriate slot (inserted it then inserted).
			if (gameObject.transform.position.x > -4.14f && gameObject.transform.position.y > -4.46f && gameObject.transform.position.x < 1.66f && gameObject.transform.position.y < 0.39f) {
				//Destroy scripts of that object
				Destroy (gameObject.GetComponent<s9_drag> ());
				// The box loses its collider and this script, so it cannot be dragged again and
				// OnMouseUp will not return it to pos.
				Destroy (gameObject.GetComponent<BoxCollider> ());	
				Destroy (gameObject.GetComponent<ScaleBtnEffect> ());
				//Lock object iTween
				iTween.Stop (gameObject);						
				//Close green arrows for boxes
				GameObject.Find ("arrw2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				//Slap boxes on the boxes system
				gameObject.transform.parent = GameObject.Find ("boxes").transform;
				//Setting the order
				gameObject.GetComponent<tk2dSprite> ().SortingOrder = 10;
				//Всплывает на позиции "очко"
				GameObject.Find ("task").GetComponent<ParticleSystem>().Play();
				//logic of boxes
				GameObject.Find ("s9_Unload").GetComponent<s9_Unload> ().boxesIn (gameObject.transform.name);
			}
		}
		//Check that the item you want to move, it is crates
		if (gameObject.transform.tag == "crates") {
			//if the crates is placed in the appropriate slot (inserted it then inserted).
			if (gameObject.transform.position.x > -4.66f && gameObject.transform.position.y > -1.65f && gameObject.transform.position.x < -0.18f && gameObject.transform.position.y < 1.66f) {
				//Destroy scripts of that object
				Destroy (gameObject.GetComponent<s9_drag> ());
				// Crates keep their BoxCollider; only this script and ScaleBtnEffect are removed.
				Destroy (gameObject.GetComponent<ScaleBtnEffect> ());
				//Lock object iTween
				iTween.Stop (gameObject);						
				//Close green arrows for crates
				GameObject.Find ("arrw3").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				//Slap crates on the cabin system
				gameObject.transform.parent = GameObject.Find ("cabin").transform;
				//Setting the order
				gameObject.GetComponent<tk2dSprite> ().SortingOrder = 10;
				//Всплывает на позиции "очко"
				GameObject.Find ("task").GetComponent<ParticleSystem>().Play();
				//Play sound of crate
				// Random.Range with int arguments excludes the maximum, so it picks 1 to 6 and
				// objects random1 to random6 must exist or Find returns null.
				GameObject.Find ("random" + Random.Range (1, 7)).GetComponent<AudioSource> ().Play ();
				//logic of crates
				GameObject.Find ("s9_Unload").GetComponent<s9_Unload> ().cratesIn (gameObject.transform.name);
			}
		}
		
		// call an event handler
		if (ActionMoveEvent != null)
			ActionMoveEvent();
	}

	/// <summary>
	/// Reached only for objects not yet dropped on target, because a drop destroys this script.
	/// </summary>
	void OnMouseUp(){
		//Lets see the cursor
		Cursor.visible = true;									
		
		//Check that the object you want to move - boxes
		if (gameObject.transform.tag == "boxes") {
				//Unblock iTween
				iTween.Resume (gameObject);
				//Return value of the original queue
				gameObject.GetComponent<tk2dSprite> ().SortingOrder = sort_ord;
				//return object to origin
				gameObject.transform.localPosition = pos;
				//Close green arrows for boxes
				GameObject.Find ("arrw2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		}
			//Check that the object you want to move - crates
			if (gameObject.transform.tag == "crates") {
				//Unblock iTween
				iTween.Resume (gameObject);
				//Return value of the original queue
				gameObject.GetComponent<tk2dSprite> ().SortingOrder = sort_ord;
				//return object to origin
				gameObject.transform.localPosition = pos;
				//Close green arrows for crates
				GameObject.Find ("arrw3").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			}
		
		// call an event handler
		if (ActionUpEvent != null)
			ActionUpEvent();
		}
}
