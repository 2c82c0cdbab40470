/*
 * Runs an unloading sequence driven partly by iTween callbacks and partly by polling in Update.
 * The truck drives in and the camera pans, and opening the door makes box1 and box2 draggable.
 * boxesIn parks each dropped box by arrival order and reveals three crates for it. Once two
 * children sit under boxes, the truck leaves and the six crates become draggable for cratesIn to
 * stack. Once cabin holds six children, the home, replay and rate controls appear. home and replay
 * zero the GameManager.Instance counters before loading scene 0 or 1.
 */
using UnityEngine;

public class s9_Unload : MonoBehaviour {
	/// <summary>
	/// Not reset in Start, so it starts at the field default of 0; the first boxesIn call makes it
	/// 1.
	/// </summary>
	private int boxCount;
	/// <summary>
	/// boxCheck and crateCheck make each Update trigger fire once, since the child counts stay met
	/// on every later frame.
	/// </summary>
	private bool boxCheck;
	private int crateCount;
	private bool crateCheck;
	// Use this for initialization
	void Start () {
		GameObject.Find("maindoor").GetComponent<tk2dButton>().enabled=false;
		boxCheck=false;
		crateCount=0;
		crateCheck=false;


		// Completion chains to cam, then to shwbtn, which enables the door button.
		iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x",8.77f,"y",-0.88f,"islocal",true,"time",3f,"easetype",iTween.EaseType.linear,"oncomplete","cam","oncompletetarget",gameObject));
		for(int t=1;t<=5;t++){
			iTween.RotateTo(GameObject.Find("tire"+t),iTween.Hash("z",1080f,"islocal",true,"time",3f,"easetype",iTween.EaseType.linear));
		}


	}
	void cam(){
		iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x",2.88f,"y",0f,"islocal",true,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","shwbtn","oncompletetarget",gameObject));

	}
	void shwbtn(){
		GameObject.Find("maindoor").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("arrw1").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
	}
	void doorBtn(){
		GameObject.Find("maindoor").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("arrw1").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		GameObject.Find("maindoor").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
		for(int t=1;t<=2;t++){
			GameObject.Find("door"+t).GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
			// Each box gets a collider sized 2.06 by 1.9 here, before dragBox attaches s9_drag to
			// it.
			GameObject.Find("box"+t).AddComponent<BoxCollider>();
			GameObject.Find("box"+t).GetComponent<BoxCollider>().size=new Vector3(2.06f,1.9f,1f);
		}
		dragBox();

	}
	void dragBox(){
		for(int t=1;t<=2;t++){
			GameObject.Find("box"+t).AddComponent<s9_drag>();
			GameObject.Find("box"+t).AddComponent<ScaleBtnEffect>();
		}
	}
	/// <summary>
	/// The slot is chosen by arrival order, not by the name passed in. Whichever box arrives first
	/// goes to x -6.43 and reveals crate1 to crate3 and box1front. The second goes to x -3.32 and
	/// reveals crate4 to crate6 and box2front. Both switch to the open large box sprite.
	/// </summary>
	public void boxesIn(string boxes){
		boxCount++;
		if(boxCount==1){
			GameObject.Find(boxes).transform.localPosition=new Vector3(-6.43f,-2.08f);
			GameObject.Find(boxes).GetComponent<tk2dSprite>().SetSprite(GameObject.Find(boxes).GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("large box"));
			for(int t=1;t<=3;t++){
				GameObject.Find("crate"+t).GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
			}
			GameObject.Find("box1front").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);

		}
		if(boxCount==2){
			GameObject.Find(boxes).transform.localPosition=new Vector3(-3.32f,-2.08f);
			GameObject.Find(boxes).GetComponent<tk2dSprite>().SetSprite(GameObject.Find(boxes).GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("large box"));
			for(int t=4;t<=6;t++){
				GameObject.Find("crate"+t).GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
			}
			GameObject.Find("box2front").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
			GameObject.Find("voice"+Random.Range(1,7)).GetComponent<AudioSource>().Play();
		}
	}
	/// <summary>
	/// Reached from the door tween that Update starts once both boxes are out. The truck leaves to
	/// x 16 with the tires turning to -1080 degrees, then cam2 pans back and placeCrates arms all
	/// six crates.
	/// </summary>
	void truckOut(){
		GameObject.Find("maindoor").GetComponent<tk2dSprite>().color=new Color (1, 1, 1, 1);
		for(int t=1;t<=2;t++){
			GameObject.Find("door"+t).GetComponent<tk2dSprite>().color=new Color (1, 1, 1, 0);
		}
		
		iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x",16f,"y",-0.88f,"islocal",true,"time",3f,"easetype",iTween.EaseType.linear,"oncomplete","cam2","oncompletetarget",gameObject));
		for(int t=1;t<=5;t++){
			iTween.RotateTo(GameObject.Find("tire"+t),iTween.Hash("z",-1080f,"islocal",true,"time",3f,"easetype",iTween.EaseType.linear));
		}

	}
	void cam2(){
		iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x",-0.69f,"y",0f,"islocal",true,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","placeCrates","oncompletetarget",gameObject));

	}
	void placeCrates(){
		for(int t=1;t<=6;t++){
			GameObject.Find("crate"+t).AddComponent<s9_drag>();
			GameObject.Find("crate"+t).AddComponent<ScaleBtnEffect>();
		}
	}
	/// <summary>
	/// Places crates by arrival order into six fixed positions; the fifth and sixth are also raised
	/// to sorting order 11, and only the sixth plays a voice.
	/// </summary>
	public void cratesIn(string crates){
		crateCount++;
		if(crateCount==1){
			GameObject.Find(crates).transform.localPosition=new Vector3(-2.73f,1.12f);
		}
		if(crateCount==2){
			GameObject.Find(crates).transform.localPosition=new Vector3(-2.74f,0.2f);
		}
		if(crateCount==3){
			GameObject.Find(crates).transform.localPosition=new Vector3(-2.95f,-1.03f);
		}
		if(crateCount==4){
			GameObject.Find(crates).transform.localPosition=new Vector3(-1.52f,-1.01f);
		}
		if(crateCount==5){
			GameObject.Find(crates).GetComponent<tk2dSprite>().SortingOrder=11;
			GameObject.Find(crates).transform.localPosition=new Vector3(-2.94f,-0.59f);
		}
		if(crateCount==6){
			GameObject.Find(crates).GetComponent<tk2dSprite>().SortingOrder=11;
			GameObject.Find(crates).transform.localPosition=new Vector3(-1.52f,-0.57f);
			GameObject.Find("voice"+Random.Range(1,7)).GetComponent<AudioSource>().Play();
		}

	}
	void shwBtns(){
		// Delays of 0.1, 0.4 and 0.7 seconds stagger the three controls; rate starts last, so its
		// completion calls Btns only after all three have arrived.
		iTween.MoveTo(GameObject.Find("home"), iTween.Hash("x",-0.72f,"y",-1.85f,"islocal",true,"delay",0.1f,"time",0.7f,"easetype",iTween.EaseType.easeOutBack));
		iTween.MoveTo(GameObject.Find("replay"), iTween.Hash("x",-2.23f,"y",-1.85f,"islocal",true,"delay",0.4f,"time",0.7f,"easetype",iTween.EaseType.easeOutBack));
		iTween.MoveTo(GameObject.Find("rate"), iTween.Hash("x",0.88f,"y",-1.85f,"islocal",true,"delay",0.7f,"time",0.7f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","Btns","oncompletetarget",gameObject));
		GameObject.Find("endtask").GetComponent<ParticleSystem>().Play ();
		GameObject.Find("endtask").GetComponent<AudioSource>().Play ();

		TsAdsManager.ShowChartboost(); 
		
	}
	void Btns(){
	
		GameObject.Find("home").AddComponent<ScaleBtnEffect>();
		GameObject.Find("replay").AddComponent<ScaleBtnEffect>();
		GameObject.Find("rate").AddComponent<ScaleBtnEffect>();
	}
	void home(){
		// Zeroes the counters that s8_Packing branches on, including truckCheck, level and
		// boxColor, so a new run starts with its first-pass behaviour.
		GameManager.Instance.depthMask=0;
		GameManager.Instance.transportCheck=0;
		GameManager.Instance.transportCheck=0;
		GameManager.Instance.sceneCheck=0;
		GameManager.Instance.truckCheck=0;
		GameManager.Instance.boxColor=0;
		GameManager.Instance.level=0;
		Application.LoadLevel(0);
	}
	void replay(){

		GameManager.Instance.depthMask=0;
		GameManager.Instance.transportCheck=0;
		GameManager.Instance.transportCheck=0;
		GameManager.Instance.sceneCheck=0;
		GameManager.Instance.truckCheck=0;
		GameManager.Instance.boxColor=0;
		GameManager.Instance.level=0;
		GameManager.Instance.transportCheck=0;
		Application.LoadLevel(1);
	}
	void rate(){
		TsAdsManager.RateUs();

	}

	// Update is called once per frame
	void Update () {
		// Polled every frame; when the boxes object has exactly two children, the door slides shut
		// and its completion runs truckOut.
		if(GameObject.Find("boxes").transform.childCount==2&&!boxCheck){
			iTween.MoveTo(GameObject.Find("maindoor"), iTween.Hash("x",-1.3f,"y",0.79f,"islocal",true,"delay",0.2f,"time",0.7f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","truckOut","oncompletetarget",gameObject));
			boxCheck=true;
		}
		// Once cabin has six children, box1 and box2 drop to y -4.87 with delays of 0.2 and 0.5;
		// box2's completion runs shwBtns.
		if(GameObject.Find("cabin").transform.childCount==6&&!crateCheck){
			iTween.MoveTo(GameObject.Find("box1"), iTween.Hash("x",-6.43f,"y",-4.87f,"islocal",true,"delay",0.2f,"time",0.7f,"easetype",iTween.EaseType.easeOutBack));
			iTween.MoveTo(GameObject.Find("box2"), iTween.Hash("x",-3.32f,"y",-4.87f,"islocal",true,"delay",0.5f,"time",0.7f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","shwBtns","oncompletetarget",gameObject));
			crateCheck=true;

		}

	}
}
