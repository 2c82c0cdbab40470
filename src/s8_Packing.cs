/*
 * Runs a packing sequence as a chain of iTween completion callbacks. The basket and crate slide
 * in, then the eight eggs are offered for dragging and each dropped egg is tweened into the next
 * crate slot until all eight are placed. The cover then swaps the loose eggs for a filled crate,
 * which is dragged onto the box. The box closes, the truck arrives and the door lets the box be
 * dragged inside. The GameManager.Instance counters truckCheck, level and boxColor decide whether
 * the truck must drive in, which loaded box shows, and whether the scene ends by loading scene 8
 * or by driving the truck away.
 */
using UnityEngine;
using System.Collections;

public class s8_Packing : MonoBehaviour {
	

	/// <summary>
	/// Incremented once per dragEggs call; while eggsIn places an egg it equals that egg's slot
	/// number, 1 to 8, and 9 means the crate is full.
	/// </summary>
	private int eggCount;
	private int boxColor;
	/// <summary>
	/// Names of the eggs not yet placed; dragEggs re-arms only these, and eggsIn removes each name
	/// as that egg is dropped.
	/// </summary>
	public ArrayList Eggs=new ArrayList();
	private int truckCheck;

	// Use this for initialization
	void Start () {
		eggCount=0;
		// Both buttons stay off until their step in the chain: cover after all eight eggs are in,
		// maindoor after the truck is in place.
		GameObject.Find("cover").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("maindoor").GetComponent<tk2dButton>().enabled=false;



		// The basket's bounce-in starts the chain; its completion calls crateIn, whose own tween
		// completion then calls dragEggs.
		iTween.MoveTo(GameObject.Find("basket"), iTween.Hash("x",-8f,"y",-1.09f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","crateIn","oncompletetarget",gameObject));

		// Builds the names egg1 to egg8, which must match scene objects because every later lookup
		// goes through GameObject.Find.
		for(int t=1;t<=8;t++){
			Eggs.Add("egg" + t);
		}


		
	}
	void crateIn(){
		GameObject.Find("entersound").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("crate"), iTween.Hash("x",-5.2f,"y",-1.39f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","dragEggs","oncompletetarget",gameObject));

	}




	void dragEggs(){
		// The first call, from crateIn, makes eggCount 1 before any egg is placed; each eggsIn
		// tween calls back here, so after the eighth egg lands eggCount becomes 9 and the end
		// branch runs.
		eggCount++;
		if(eggCount>8){
			Debug.Log("end");
			GameObject.Find("cover").GetComponent<tk2dButton>().enabled=true;
			GameObject.Find("arrw3").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
			return;
		}
		
		// Only unplaced eggs get a fresh s8_drag and a pulsing 0.6 to 0.7 scale loop, which
		// removeDrag stops again on the next drop.
		for(int t=0;t<Eggs.Count;t++){
			iTween.Resume(GameObject.Find(Eggs[t].ToString()));	
			GameObject.Find(Eggs[t].ToString()).transform.localScale=new Vector3(0.6f,0.6f,1f);
			GameObject.Find(Eggs[t].ToString()).AddComponent<s8_drag>();
			iTween.ScaleTo(GameObject.Find(Eggs[t].ToString()), iTween.Hash("x",0.7f,"y",0.7f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.pingPong));
		}
		
		
	}
	void coverBtn () {
		GameObject.Find("cover").GetComponent<tk2dButton>().enabled=false;
		for(int t=1;t<=8;t++){
			GameObject.Find("egg" + t).GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);		
		}
		GameObject.Find("cover").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		GameObject.Find("arrw3").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		GameObject.Find("fillcrate").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
		GameObject.Find("crate").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		GameObject.Find("front").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		GameObject.Find("sep").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		// Random.Range with int arguments excludes the upper bound, so one of voice1 to voice6
		// plays.
		GameObject.Find("voice"+Random.Range(1,7)).GetComponent<AudioSource>().Play();
		// dragCrate runs only after the box has finished growing to 1.09.
		iTween.ScaleTo(GameObject.Find("box"), iTween.Hash("x",1.09f,"y",1.09f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","dragCrate","oncompletetarget",gameObject));
	}
	/// <summary>
	/// removeDrag first strips dragging from all eight eggs so no other egg can be picked up while
	/// this one moves. The egg is then taken off the list and tweened to the slot given by
	/// eggCount. Slots 1 to 4 form one row at sorting order 11, and slots 5 to 8 a second row at
	/// 14. For example, the third drop arrives with eggCount 3 and goes to x 0.52, y 0.61. That
	/// tween's completion calls dragEggs, raising eggCount to 4.
	/// </summary>
	public void eggsIn(string eggs){
		removeDrag();
		Eggs.Remove(eggs);
		if(eggCount==1){
			GameObject.Find(eggs).GetComponent<tk2dSprite>().SortingOrder=11;
			iTween.MoveTo(GameObject.Find(eggs), iTween.Hash("x",-1.09f,"y",0.59f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.linear,"oncomplete","dragEggs","oncompletetarget",gameObject));
		}
		if(eggCount==2){
			GameObject.Find(eggs).GetComponent<tk2dSprite>().SortingOrder=11;
			iTween.MoveTo(GameObject.Find(eggs), iTween.Hash("x",-0.29f,"y",0.57f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.linear,"oncomplete","dragEggs","oncompletetarget",gameObject));
		}
		if(eggCount==3){
			GameObject.Find(eggs).GetComponent<tk2dSprite>().SortingOrder=11;
			iTween.MoveTo(GameObject.Find(eggs), iTween.Hash("x",0.52f,"y",0.61f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.linear,"oncomplete","dragEggs","oncompletetarget",gameObject));
		}
		if(eggCount==4){	
			GameObject.Find(eggs).GetComponent<tk2dSprite>().SortingOrder=11;
			iTween.MoveTo(GameObject.Find(eggs), iTween.Hash("x",1.29f,"y",0.58f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.linear,"oncomplete","dragEggs","oncompletetarget",gameObject));
		}
		if(eggCount==5){
			GameObject.Find(eggs).GetComponent<tk2dSprite>().SortingOrder=14;
			iTween.MoveTo(GameObject.Find(eggs), iTween.Hash("x",-1.15f,"y",0.41f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.linear,"oncomplete","dragEggs","oncompletetarget",gameObject));
		}
		if(eggCount==6){
			GameObject.Find(eggs).GetComponent<tk2dSprite>().SortingOrder=14;
			iTween.MoveTo(GameObject.Find(eggs), iTween.Hash("x",-0.36f,"y",0.46f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.linear,"oncomplete","dragEggs","oncompletetarget",gameObject));
		}
		if(eggCount==7){
			GameObject.Find(eggs).GetComponent<tk2dSprite>().SortingOrder=14;
			iTween.MoveTo(GameObject.Find(eggs), iTween.Hash("x",0.44f,"y",0.44f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.linear,"oncomplete","dragEggs","oncompletetarget",gameObject));
		}
		if(eggCount==8){
			GameObject.Find(eggs).GetComponent<tk2dSprite>().SortingOrder=14;
			iTween.MoveTo(GameObject.Find(eggs), iTween.Hash("x",1.2f,"y",0.46f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.linear,"oncomplete","dragEggs","oncompletetarget",gameObject));
		}

	}

	/// <summary>
	/// Walks all eight names, placed or not; iTween.Stop also ends the pulsing scale loop started
	/// in dragEggs.
	/// </summary>
	void removeDrag(){
		for(int t=1;t<=8;t++){
			Destroy(GameObject.Find("egg" + t).GetComponent<s8_drag>());
			Destroy(GameObject.Find("egg" + t).GetComponent<BoxCollider>());
			iTween.Stop(GameObject.Find("egg" + t));
		}
	}
	void dragCrate(){
		GameObject.Find("fillcrate").AddComponent<s8_drag>();
		GameObject.Find("crate").transform.localScale=new Vector3(0.5f,0.5f);
		iTween.ScaleTo(GameObject.Find("fillcrate"), iTween.Hash("x",0.6f,"y",0.6f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.pingPong));

	}


	/// <summary>
	/// Shrinks the dropped object to 0.5, then dropDown receives the same object through
	/// oncompleteparams and lowers it into the box before closeBox runs.
	/// </summary>
	public void eggsInBox(GameObject eggs){

		iTween.ScaleTo(eggs, iTween.Hash("x",0.5f,"y",0.5f,"time",0.7f,"easetype",iTween.EaseType.linear,"oncomplete","dropDown","oncompleteparams",eggs,"oncompletetarget",gameObject));
		
	}
	void dropDown(GameObject eggs){
		iTween.MoveTo(eggs, iTween.Hash("x",0f,"y",-0.12f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.linear,"oncomplete","closeBox","oncompletetarget",gameObject));
	}
	void closeBox(){
		// On the first closing this goes from 0 to 1 and the truck still has to drive in; at 2 or
		// more the truck is placed directly with box1 already shown. home and replay in s9_Unload
		// reset it to 0.
		GameManager.Instance.truckCheck++;
		GameObject.Find("box").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("box").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("large box close"));
		GameObject.Find("box").GetComponent<tk2dSprite>().SortingOrder=20;
		GameObject.Find("boxfront").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0
		);
		if(GameManager.Instance.truckCheck>1){
			GameObject.Find("truck").transform.localPosition=new Vector3(6.92f,-0.88f);
			GameObject.Find("maindoor").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
			for(int t=1;t<=2;t++){
				GameObject.Find("door"+t).GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
			}
			GameObject.Find("box1").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
			// Both branches pan the camera the same way; TruckIn checks truckCheck again to decide
			// whether the truck still needs to drive in.
			iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x",1.54f,"y",0f,"islocal",true,"time",2f,"easetype",iTween.EaseType.linear,"oncomplete","TruckIn","oncompletetarget",gameObject));


		}
		else
			iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x",1.54f,"y",0f,"islocal",true,"time",2f,"easetype",iTween.EaseType.linear,"oncomplete","TruckIn","oncompletetarget",gameObject));
		
		
	}
	void TruckIn(){
		if(GameManager.Instance.truckCheck>1)
			shwBtn();
		else{
			// The truck drives in over 3 seconds while the five tires each turn 1080 degrees,
			// three full turns, and the basket is moved off to x -11.71.
			iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x",6.92f,"y",-0.88f,"islocal",true,"time",3f,"easetype",iTween.EaseType.linear,"oncomplete","shwBtn","oncompletetarget",gameObject));
			for(int t=1;t<=5;t++){
				iTween.RotateTo(GameObject.Find("tire"+t),iTween.Hash("z",1080f,"islocal",true,"time",3f,"easetype",iTween.EaseType.linear));
			}
			GameObject.Find("basket").transform.localPosition=new Vector3(-11.71f,-1.08f);
		}
	}
	void shwBtn(){
		GameObject.Find("maindoor").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("arrw2").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
	}
	/// <summary>
	/// Reached once shwBtn has enabled maindoor; it swaps the closed door sprite for the two open
	/// door sprites, and only then makes the box draggable.
	/// </summary>
	void doorBtn(){
		GameObject.Find("maindoor").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("arrw2").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		GameObject.Find("maindoor").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		for(int t=1;t<=2;t++){
			GameObject.Find("door"+t).GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
		}
		dragBox();

	}
	void dragBox(){
		GameObject.Find("box").AddComponent<s8_drag>();
		GameObject.Find("box").transform.localScale=new Vector3(1f,1f,1f);
		GameObject.Find("box").AddComponent<ScaleBtnEffect>();



		
	}
	/// <summary>
	/// boxColor and level each rise by one per box loaded, so boxColor picks whether box1 or box2
	/// becomes visible in the truck. With level going from 0 to 1, the camera pans away and scene 8
	/// loads. At 2 or more, the door slides shut and truckOut drives the truck off.
	/// </summary>
	public void boxIn(GameObject box){
		GameManager.Instance.boxColor++;
		GameManager.Instance.level++;
		if(GameManager.Instance.level>1){
			Debug.Log("A");
			GameObject.Find("box"+GameManager.Instance.boxColor).GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
			GameObject.Find("box").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
			GameObject.Find("fillcrate").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
			iTween.MoveTo(GameObject.Find("maindoor"), iTween.Hash("x",-1.3f,"y",0.8f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","truckOut","oncompletetarget",gameObject));

		}
		else{	
			GameObject.Find("box"+GameManager.Instance.boxColor).GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
			GameObject.Find("box").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
			GameObject.Find("fillcrate").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
			iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x",-4.8f,"y",0f,"islocal",true,"time",2f,"easetype",iTween.EaseType.linear,"oncomplete","loadLevel","oncompletetarget",gameObject));

		}
	}
	void loadLevel(){
		Application.LoadLevel(8);
	}
	void truckOut(){
		GameObject.Find("maindoor").GetComponent<tk2dSprite>().color=new Color (1, 1, 1, 1);
		for(int t=1;t<=2;t++){
			GameObject.Find("door"+t).GetComponent<tk2dSprite>().color=new Color (1, 1, 1, 0);
		}

		// Drives the truck off to x 16.81 while the tires turn back to -1080 degrees; shwnext then
		// brings in the next control, whose method loads scene 9.
		iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x",16.81f,"y",-0.88f,"islocal",true,"time",3f,"easetype",iTween.EaseType.linear,"oncomplete","shwnext","oncompletetarget",gameObject));
		for(int t=1;t<=5;t++){
			iTween.RotateTo(GameObject.Find("tire"+t),iTween.Hash("z",-1080f,"islocal",true,"time",3f,"easetype",iTween.EaseType.linear));
		}

		
	}
	void shwnext(){
		iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x",5.47f,"y",-1.87f,"islocal",true,"time",0.8f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","","oncompletetarget",gameObject));
		GameObject.Find("endtask").GetComponent<ParticleSystem>().Play ();
		GameObject.Find("endtask").GetComponent<AudioSource>().Play ();
	}
	void next(){
		Application.LoadLevel(9);
	}


	// Update is called once per frame
	void Update () {
	
	}


}
