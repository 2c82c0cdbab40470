/*
 * Runs a timed round over eight hens that get s2_drag attached. Start chains the bar's entry, a
 * message that drops in and out, and barMoves. barMoves starts an 8-second DepthMask move whose
 * completion, barCheck, freezes the hens and offers the game-over button. Update watches the
 * allhen object; once it holds eight children, Update halts that tween so barCheck never fires,
 * and shows the next button a single time. moveHen shrinks a hen and moves it to a fixed spot,
 * then plays sound and particle feedback.
 */
using UnityEngine;

public class s2_Hen : MonoBehaviour {

	/// <summary>
	/// Set when the eight-children check first passes, so Update's finishing branch runs only once.
	/// </summary>
	bool all;
	void Start () {

		all = false;
		TsAdsManager.InitializeAdmobInterstitial ();
		GameObject.Find ("gameoverbtn").GetComponent <tk2dButton> ().enabled = false;
		iTween.MoveTo(GameObject.Find("bar"),iTween.Hash("x",-4.24f,"y",0.64f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","msgIn","oncompletetarget",gameObject));  
	}


	void msgIn()
	{
		iTween.MoveTo(GameObject.Find("msg"),iTween.Hash("x",0f,"y",0f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","msgOut","oncompletetarget",gameObject));
	}
	void msgOut()
	{
		iTween.MoveTo(GameObject.Find("msg"),iTween.Hash("x",0f,"y",-5f,"islocal",true,"delay",1.5f,"time",0.7f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","barMoves","oncompletetarget",gameObject));
	}
	void barMoves()
	{
		// This move works as the round's timer: barCheck runs on completion unless Update stops
		// the tween first.
		iTween.MoveTo(GameObject.Find("DepthMask"),iTween.Hash("x",0f,"y",3.13f,"islocal",true,"time",8f,"easetype",iTween.EaseType.linear,"oncomplete","barCheck","oncompletetarget",gameObject));
		for (int i = 1; i<=8; i++) {

			GameObject.Find ("hen" + i).AddComponent <s2_drag>();
		}
		// Hens 1 to 4 are mirrored by a negative x scale, so their pulse target is -1.1 to stay
		// mirrored; ping-pong looping swings each hen between its start scale and the target.
		for (int i = 1; i <= 4; i++) {
			GameObject.Find ("hen"+i).transform.localScale = new Vector3 (-1, 1, 1);
			iTween.ScaleTo (GameObject.Find ("hen" + i), iTween.Hash ("x", -1.1f, "y", 1.1f, "time", .8f, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong)); 
		}
		for (int i = 5; i <= 8; i++) {
			GameObject.Find ("hen"+i).transform.localScale = new Vector3 (1, 1, 1);
			iTween.ScaleTo (GameObject.Find ("hen" + i), iTween.Hash ("x", 1.1f, "y", 1.1f, "time",.8f, "easetype",iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong)); 
		}
	}

	void barCheck()
	{
		for (int i = 1; i<=8; i++) 
		{
			// Removing s2_drag, stopping the pulse tweens and the animator, and resetting scale
			// freeze every hen in place before the game-over panel enters.
			Destroy(GameObject.Find ("hen" + i).GetComponent<s2_drag> ());
			GameObject.Find ("hen" + i).transform.localScale = new Vector3 (1, 1, 1);
			iTween.Stop (GameObject.Find ("hen" + i));
			GameObject.Find ("hen" + i).GetComponent <tk2dSpriteAnimator> ().Stop ();
		}
		iTween.MoveTo(GameObject.Find("gameover"),iTween.Hash("x",0f,"y",0f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","btnActive","oncompletetarget",gameObject)); 
	
	}
	void btnActive()
	{
		GameObject.Find ("gameoverbtn").GetComponent <tk2dButton> ().enabled = true;
	}
	void gameOverBtn()
	{
		Application.LoadLevel (2);
	}


	public void moveHen(GameObject hen)
	{	
		// The hen is passed through oncompleteparams, so moveIn and then hens receive that same
		// object.
		iTween.ScaleTo(hen,iTween.Hash("x",-0.5f,"y",0.5f,"islocal",true,"delay",0.1f,"time",0.7f,"easetype",iTween.EaseType.linear,"oncomplete","moveIn","oncompleteparams",hen.gameObject,"oncompletetarget",gameObject));   
	}
	void moveIn(GameObject henInside)
	{
		henInside.GetComponent <tk2dSprite> ().SortingOrder = 5;
		iTween.MoveTo(henInside,iTween.Hash("x",-1.1f,"y",0f,"islocal",true,"time",1.2f,"easetype",iTween.EaseType.linear,"oncomplete","hens","oncompleteparams",henInside,"oncompletetarget",gameObject)); 
	}

	void hens(GameObject inside)
	{
		inside.GetComponent <tk2dSpriteAnimator> ().Stop ();
		GameObject.Find("voice" + Random.Range (1,7)).GetComponent <AudioSource> ().Play ();
	    GameObject.Find("task").GetComponent<ParticleSystem> ().Play ();

	}
	void next() 
	{
		Application.LoadLevel (3);
	}

	// Update is called once per frame
	void Update () {
		// The round is won only through allhen's child count; nothing in this class adds children
		// to it.
		if (GameObject.Find ("allhen").transform.childCount == 8 && !all) {

			iTween.Stop (GameObject.Find ("DepthMask"));
			iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.62f,"y",-2.14f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","","oncompletetarget",gameObject));
			GameObject.Find ("endtask").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("endtask").GetComponent<AudioSource> ().Play ();
			all = true;
		}
	}
}
