/*
 * Runs an egg scene in one of two modes, chosen by GameManager.Instance.transportCheck. With 0, it
 * resets the shared GameManager counters and plays the house sequence: open the house, flip the
 * switch, then a cycle. In that cycle, shwHen, moveHen, moveEgg and henPositions each raise one
 * counter and attach s3_drag to the next hen or egg by name. With a positive value, the scene
 * starts inside the lit house, drives the truck in, loads the four baskets one at a time through
 * loadBaskets and dragBaskets, and drives the truck off. next picks the following scene by the
 * same flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class s3_Eggs : MonoBehaviour {

	/// <summary>
	/// The truck's arrival makes the first dragBaskets call and each loaded basket adds one, so the
	/// fifth call (after four loads) sends the truck away.
	/// </summary>
	int basketCount;
	/// <summary>
	/// Names of baskets not yet loaded: filled with basket1 to basket4 only in truck mode, and each
	/// loadBaskets call removes one.
	/// </summary>
	public  ArrayList array1 = new ArrayList();
	void Start () {
		basketCount = 0;
		if (GameManager.Instance.transportCheck > 0) {
			Debug.Log ("load truck");
			GameObject.Find ("basket").transform.localScale = new Vector3 (0, 0, 0);
			GameObject.Find ("bg2").transform.localScale = new Vector3 (1, 1, 1);
			iTween.MoveTo (GameObject.Find ("truck"), iTween.Hash ("x", 5.4f, "y", 0.41f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear, "oncomplete", "dragBaskets", "oncompletetarget", gameObject));
			GameObject.Find ("off").GetComponent <tk2dSprite> ().SetSprite (GameObject.Find ("off").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("on button"));
			for (int i = 1; i<=3; i++) {
			
				GameObject.Find ("light" + i).GetComponent <tk2dSprite> ().SetSprite (GameObject.Find ("light" + i).GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("lighton"));
			}
			for (int i = 1; i <= 2; i++) {
				// The tires get 3 s but the truck arrives after 2 s, and dragBaskets stops them
				// then.
				iTween.RotateTo (GameObject.Find ("tire" + i), iTween.Hash ("z", 1080f, "islocal", true, "time", 3f, "easetype", iTween.EaseType.linear)); 
			}
				for (int i = 1; i <= 4; i++) {
					array1.Add ("basket" + i);
				}
		} else {
			GameObject.Find ("off").GetComponent <tk2dButton> ().enabled = false;
			GameObject.Find ("arrw").GetComponent <tk2dSprite> ().color = new Color (1, 1, 1, 1);
			// Zeroed so the object names built from these counters start at hen1, egg1 and arrw1.
			GameManager.Instance.henCount = 0;
			GameManager.Instance.eggCount = 0;
			GameManager.Instance.henPos = 0;
			GameManager.Instance.check1 = false;
			GameManager.Instance.check2 = false;
			GameManager.Instance.check3 = false;
		}
	}

	void houseBtn() 
	{
		GameObject.Find ("henhouse").GetComponent <tk2dButton> ().enabled = false;
		GameObject.Find ("arrw").GetComponent <tk2dSprite> ().color = new Color (1, 1, 1, 0);
		iTween.ScaleTo (GameObject.Find ("bg2"), iTween.Hash ("x", 1f, "y", 1f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "insideHouse", "oncompletetarget", gameObject));
	
	}

	void insideHouse() 
	{
		 
		GameObject.Find ("off").GetComponent <tk2dButton> ().enabled = true;
		GameObject.Find ("arrw11").GetComponent <tk2dSprite> ().color = new Color (1, 1, 1, 1);

	}

	void switchBtn() 
	{
		GameObject.Find ("off").GetComponent <tk2dButton> ().enabled = false;
		GameObject.Find ("arrw11").GetComponent <tk2dSprite> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("off").GetComponent <tk2dSprite> ().SetSprite (GameObject.Find ("off").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("on button"));
		for (int i = 1; i<=3; i++) {

			GameObject.Find ("light" + i).GetComponent <tk2dSprite> ().SetSprite (GameObject.Find ("light" + i).GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("lighton"));
		}
		// The basket's arrival makes the first shwHen call, which starts the hen cycle.
		iTween.MoveTo(GameObject.Find("basket"),iTween.Hash("x",1.51f,"y",-2.11f,"delay",0.2f,"islocal",true,"time",0.8f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","shwHen","oncompletetarget",gameObject));  
	}

	void shwHen() 
	{
		GameManager.Instance.henCount++;
		// Each call adds one: counts 1 to 5 prepare hen1 to hen5 and their arrows, and the sixth
		// call ends the scene instead.
		if (GameManager.Instance.henCount > 5) {
			Debug.Log ("end"); 
			iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.52f,"y",-2.12f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","","oncompletetarget",gameObject)); 
			GameObject.Find ("endtask").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("endtask").GetComponent<AudioSource> ().Play ();
		} else {
			GameObject.Find ("arrw" + GameManager.Instance.henCount).GetComponent <tk2dSprite> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("hen" + GameManager.Instance.henCount).AddComponent <s3_drag>();
			GameManager.Instance.check1 = true;
		}
	}
	public void moveHen(GameObject hen) 
	{
		GameManager.Instance.eggCount++;
		GameObject.Find("egg" + GameManager.Instance.eggCount).AddComponent <s3_drag>();
		GameObject.Find("egg" + GameManager.Instance.eggCount).AddComponent <ScaleBtnEffect>();
		GameManager.Instance.check2 = true;
	}
	public void moveEgg(GameObject egg) 
	{
		GameManager.Instance.henPos++;
		GameObject.Find ("arrw22").GetComponent <tk2dSprite> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("hen" + GameManager.Instance.henPos).AddComponent <s3_drag>();
		GameManager.Instance.check3 = true;
	}

	public void henPositions(GameObject hen) 
	{
		// Only henPos 1 to 5 have a slot; any other value leaves the hen where it is and skips
		// shwHen. Slots 4 and 5 also raise the sprite's sorting order to 13.
		if (GameManager.Instance.henPos  == 1) 
		{
			hen.transform.localPosition = new Vector3 (-1.49f, -0.05f);
			shwHen ();
		}
		if (GameManager.Instance.henPos  == 2) 
		{
			hen.transform.localPosition = new Vector3 (-2.82f, -0.26f);
			shwHen ();
		}
		if (GameManager.Instance.henPos == 3) 
		{
			hen.transform.localPosition = new Vector3 (-4.04f, -0.33f);
			shwHen ();
		}
		if (GameManager.Instance.henPos == 4) 
		{
			hen.transform.localPosition = new Vector3 (-2.89f, -0.85f);
			hen.GetComponent <tk2dSprite> ().SortingOrder = 13;
			shwHen ();
		}
		if (GameManager.Instance.henPos == 5) 
		{
			hen.transform.localPosition = new Vector3 (-1.61f, -0.74f);
			hen.GetComponent <tk2dSprite> ().SortingOrder = 13;
			shwHen ();
		}
	}

	void dragBaskets()
	{
		basketCount++;
		if (basketCount > 4) {
			Debug.Log ("end");
			iTween.MoveTo (GameObject.Find ("truck"), iTween.Hash ("x", 8.87f, "y", 0.41f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear, "oncomplete", "shwnext", "oncompletetarget", gameObject));
			for (int i = 1; i <= 2; i++) {
				iTween.RotateTo (GameObject.Find ("tire" + i), iTween.Hash ("z", -1080f, "islocal", true, "time", 3f, "easetype", iTween.EaseType.linear)); 
			}
		} else {
			// With the truck parked, the tires stop, and every basket still listed is resumed, set
			// to full scale and made draggable again.
			for (int i = 1; i <= 2; i++) {
				iTween.Stop (GameObject.Find ("tire" + i)); 
			}
			for (int i = 0; i < array1.Count; i++) {
				iTween.Resume (GameObject.Find (array1[i].ToString()));
				GameObject.Find (array1[i].ToString()).transform.localScale = new Vector3 (1, 1, 1);
				GameObject.Find (array1[i].ToString()).AddComponent <s3_drag>();
				GameObject.Find(array1[i].ToString()).AddComponent <ScaleBtnEffect>();
			
			}
		}
	}
	public void loadBaskets(string basket)
	{
		// All four baskets lose drag, collider and scale effect first, so none can be moved while
		// this one travels; dragBaskets later restores drag only on names left in array1.
		removeDrag ();
		array1.Remove (basket);
		iTween.MoveTo (GameObject.Find (basket), iTween.Hash ("x", -2.09f, "y", 0.1f, "islocal", true, "delay", 0.2f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "dragBaskets", "oncompletetarget", gameObject)); 


	}

	void removeDrag()
	{
		for (int i = 1; i <= 4; i++) 
		{
			Destroy (GameObject.Find ("basket" + i).GetComponent <s3_drag> ());
			Destroy (GameObject.Find ("basket" + i).GetComponent <BoxCollider> ());
			Destroy (GameObject.Find ("basket" + i).GetComponent <ScaleBtnEffect> ());
			iTween.Stop (GameObject.Find ("basket" + i));
		}
	}
	void shwnext() 
	{
		for (int i = 1; i <= 2; i++) {
			iTween.Stop (GameObject.Find ("tire" + i)); 
		}
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.52f,"y",-2.12f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","","oncompletetarget",gameObject)); 
		GameObject.Find ("endtask").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("endtask").GetComponent <AudioSource> ().Play ();
	}

	void next()
	{
		if (GameManager.Instance.transportCheck > 0) {
			Application.LoadLevel (5);
		} else {
			Application.LoadLevel (4);
		}
	}
	// Update is called once per frame
	void Update () {

	}
}
