/*
 * Runs a feeding scene as a chain of iTween animations. Each animation's oncomplete callback names
 * a method on this same object, so renaming a method silently breaks the chain. Opening the door
 * pops in eight hens, then the bowl slides in and becomes tappable. Each of two taps carries the
 * bowl to a feeding spot, tips it to pour grain, and brings it back while four hens walk over. The
 * counters btnTap and animCount are advanced in different callbacks and pick the spot, grain pile
 * and hen group for each pass. After the second group eats, the next button appears and an
 * interstitial ad is shown.
 */
using UnityEngine;

public class s1_HenHouse : MonoBehaviour {

	/// <summary>
	/// Raised each time the bowl reaches its rest spot. Values 1 and 2 select the two feeding
	/// passes, and 3 or more sends the bowl away.
	/// </summary>
	int btnTap;
	/// <summary>
	/// Amount taken off each axis of the grains sprite's scale per pour.
	/// </summary>
	float decGrains;
	/// <summary>
	/// Counts finished hen walks. bowlIn reads it: 1 makes hens 5 to 8 eat and 2 makes hens 1 to 4
	/// eat.
	/// </summary>
	int animCount;



	void Start () 
	{
		btnTap = 0;
		decGrains = 0;
		animCount = 0;
		// The door hint arrow starts visible, and the bowl stays untappable until shwbowlBtn
		// enables it.
		GameObject.Find("arrw").GetComponent <tk2dSprite> ().color =  new Color (1f,1f,1f,1f);
		GameObject.Find ("bowl").GetComponent <tk2dButton> ().enabled = false;
	}

	void doorBtn() 
	{
		GameObject.Find("arrw").GetComponent <tk2dSprite> ().color = new Color (1f,1f,1f,0f);
		GameObject.Find ("door1").GetComponent <tk2dSprite> ().color = new Color(1f,1f,1f,0f);
		GameObject.Find ("door1").GetComponent <tk2dButton> ().enabled = false;
		GameObject.Find ("door2").GetComponent <tk2dSprite> ().color = new Color(1f,1f,1f,1f);
		GameObject.Find ("door3").GetComponent <tk2dSprite> ().color = new Color(1f,1f,1f,1f);

		// Each hen scales up 0.2 s after the previous one (delays 0.1 to 1.5 s), and only the last
		// hen's completion calls bowlIn, so the bowl arrives after all eight show.
		iTween.ScaleTo (GameObject.Find ("hen1"),iTween.Hash("x",1f,"y",1f,"islocal",true,"delay",0.1f,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));  
		iTween.ScaleTo (GameObject.Find ("hen2"),iTween.Hash("x",1f,"y",1f,"islocal",true,"delay",0.3f,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic)); 
		iTween.ScaleTo (GameObject.Find ("hen3"),iTween.Hash("x",1f,"y",1f,"islocal",true,"delay",0.5f,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (GameObject.Find ("hen4"),iTween.Hash("x",1f,"y",1f,"islocal",true,"delay",0.7f,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (GameObject.Find ("hen5"),iTween.Hash("x",1f,"y",1f,"islocal",true,"delay",0.9f,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));  
		iTween.ScaleTo (GameObject.Find ("hen6"),iTween.Hash("x",1f,"y",1f,"islocal",true,"delay",1.1f,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (GameObject.Find ("hen7"),iTween.Hash("x",1f,"y",1f,"islocal",true,"delay",1.3f,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (GameObject.Find ("hen8"),iTween.Hash("x",1f,"y",1f,"islocal",true,"delay",1.5f,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","bowlIn","oncompletetarget",gameObject));
	}

	void bowlIn() 
	{
		// bowlRepos already leaves the bowl at this point, so on later calls this move mostly acts
		// as a one-second wait before shwbowlBtn.
		iTween.MoveTo(GameObject.Find("bowl"),iTween.Hash("x",-3.6f,"y",0.08f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","shwbowlBtn","oncompletetarget",gameObject));
		// animCount is still 0 on the call that follows doorBtn, so that first arrival only moves
		// the bowl; later calls make the group that just walked over eat, shrinking its pile over
		// 3 s.
		if (animCount == 1) {
			
			for(int i = 5;i<=8;i++)
			{
				GameObject.Find ("hen"+i).GetComponent <tk2dSpriteAnimator> ().Play("hen");
			}
			iTween.ScaleTo (GameObject.Find ("grain1"),iTween.Hash("x",0f,"y",0f,"islocal",true,"time",3f,"easetype",iTween.EaseType.linear,"oncomplete","stopAnim1","oncompletetarget",gameObject));
		}
		if (animCount == 2) {
			for(int i = 1;i<=4;i++)
			{
				GameObject.Find ("hen"+i).GetComponent <tk2dSpriteAnimator> ().Play("hen");
			}
			iTween.ScaleTo (GameObject.Find ("grain2"),iTween.Hash("x",0f,"y",0f,"islocal",true,"time",3f,"easetype",iTween.EaseType.linear,"oncomplete","stopAnim2","oncompletetarget",gameObject));
		}
	}

	void shwbowlBtn() 
	{
		btnTap++;
		// Trace: this reaches 1 after doorBtn, 2 after the first pass and 3 after the second; at 3
		// the bowl slides off to x -6.3 and is not made tappable again.
		if (btnTap > 2) 
		{
			Debug.Log ("end");
			iTween.MoveTo(GameObject.Find("bowl"),iTween.Hash("x",-6.3f,"y",0.08f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","","oncompletetarget",gameObject));
		} 
		else 
		{
			GameObject.Find ("arrw1").GetComponent <tk2dSprite> ().color =  new Color (1f,1f,1f,1f);
			GameObject.Find ("bowl").GetComponent <tk2dButton> ().enabled = true;
			GameObject.Find("entersound").GetComponent <AudioSource> ().Play ();
		}
	}
	void bowlBtn()
	{
		GameObject.Find ("arrw1").GetComponent <tk2dSprite> ().color =  new Color (1f,1f,1f,0f);
		// Disabling the button at once stops a second tap from starting another pass while this
		// one runs.
		GameObject.Find ("bowl").GetComponent <tk2dButton> ().enabled = false;

		// btnTap 1 targets the left feeding spot and 2 the right one; both go on through
		// bowlRotate, dropGrains, bowlPos, bowlRepos and henMoves1.
		if (btnTap == 1) 
		{
			iTween.MoveTo(GameObject.Find("bowl"),iTween.Hash("x",-3.08f,"y",-0.29f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","bowlRotate","oncompletetarget",gameObject));  
		}

		if (btnTap == 2) 
		{
			
			iTween.MoveTo(GameObject.Find("bowl"),iTween.Hash("x",1.98f,"y",0.08f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","bowlRotate","oncompletetarget",gameObject)); 
		}
	}
	void bowlRotate()
	{
		iTween.RotateTo(GameObject.Find("bowl"),iTween.Hash("z",-25.08,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","dropGrains","oncompletetarget",gameObject));
	}
	void dropGrains()
	{
		decGrains = 0.5f;
		GameObject.Find("grainsp").GetComponent<ParticleSystem> ().Play ();
		// The pile named by btnTap (grain1 or grain2) grows over 2 s, and its completion continues
		// the chain in bowlPos.
		iTween.ScaleTo(GameObject.Find("grain" + btnTap),iTween.Hash("x",1f,"y",1f,"islocal",true,"delay",0.2f,"time",2f,"easetype",iTween.EaseType.linear,"oncomplete","bowlPos","oncompletetarget",gameObject));   
		// The target is computed from the scale at call time, so each pour shrinks the grains
		// sprite by a further 0.5: a scale of 1 becomes 0.5, then 0.
		iTween.ScaleTo(GameObject.Find("grains"),iTween.Hash("x",GameObject.Find("grains").transform.localScale.x - decGrains,"y",GameObject.Find("grains").transform.localScale.y - decGrains,"islocal",true,"delay",0.2f,"time",2f,"easetype",iTween.EaseType.linear));   
	}

	void bowlPos()
	{
		GameObject.Find("grainsp").GetComponent<ParticleSystem> ().Stop ();
		iTween.RotateTo(GameObject.Find("bowl"),iTween.Hash("z",32f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","bowlRepos","oncompletetarget",gameObject));   
	}

	void bowlRepos()
	{
		iTween.MoveTo(GameObject.Find("bowl"),iTween.Hash("x",-3.6f,"y",0.08f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","henMoves1","oncompletetarget",gameObject)); 
	}

	void henMoves1()
	{
		// Raised before the btnTap test, so the bowlIn reached at the end of this walk sees 1
		// after the first walk and 2 after the second.
		animCount++;
		if (btnTap == 1) 
		{
			// Hens 5 to 8 walk to the left pile and hens 1 to 4 to the right, each 0.2 s after the
			// previous; only the last hen's arrival calls bowlIn.
			for(int i=5;i<=8;i++)
			{
				GameObject.Find ("hen"+i).GetComponent <tk2dSpriteAnimator> ().Play("hens");
			}
			iTween.MoveTo(GameObject.Find("hen5"),iTween.Hash("x",-2.25f,"y",-1.49f,"islocal",true,"delay",0.1f,"time",0.7f,"easetype",iTween.EaseType.linear));  
			iTween.MoveTo(GameObject.Find("hen6"),iTween.Hash("x",-3.27f,"y",-1.47f,"islocal",true,"delay",0.3f,"time",0.7f,"easetype",iTween.EaseType.linear)); 
			iTween.MoveTo(GameObject.Find("hen7"),iTween.Hash("x",-2.03f,"y",-2.08f,"islocal",true,"delay",0.5f,"time",0.7f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("hen8"),iTween.Hash("x",-3.33f,"y",-2.03f,"islocal",true,"delay",0.7f,"time",0.7f,"easetype",iTween.EaseType.linear,"oncomplete","bowlIn","oncompletetarget",gameObject)); 
		}
		if (btnTap == 2) 
		{
			for(int i=1;i<=4;i++)
			{
				GameObject.Find ("hen"+i).GetComponent <tk2dSpriteAnimator> ().Play("hens");
			}
			iTween.MoveTo(GameObject.Find("hen1"),iTween.Hash("x",2.92f,"y",-1.59f,"islocal",true,"delay",0.1f,"time",0.7f,"easetype",iTween.EaseType.linear));  
			iTween.MoveTo(GameObject.Find("hen2"),iTween.Hash("x",1.69f,"y",-1.57f,"islocal",true,"delay",0.3f,"time",0.7f,"easetype",iTween.EaseType.linear)); 
			iTween.MoveTo(GameObject.Find("hen3"),iTween.Hash("x",2.95f,"y",-2.16f,"islocal",true,"delay",0.5f,"time",0.7f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("hen4"),iTween.Hash("x",1.64f,"y",-2.07f,"islocal",true,"delay",0.7f,"time",0.7f,"easetype",iTween.EaseType.linear,"oncomplete","bowlIn","oncompletetarget",gameObject)); 

		}
	}

	void stopAnim1()
	{
		for(int i=5;i<=8;i++)
		{
			GameObject.Find ("hen"+i).GetComponent <tk2dSpriteAnimator> ().Stop();
			// After the animator stops, the sprite is reset to the frame named hen rather than
			// left on whatever frame the eating loop reached.
			GameObject.Find ("hen"+i).GetComponent <tk2dSprite> ().SetSprite (GameObject.Find("hen"+i).GetComponent <tk2dSprite>().Collection.GetSpriteIdByName ("hen"));
		}
		GameObject.Find ("task").GetComponent<ParticleSystem> ().Play ();
		// Integer Random.Range excludes its upper bound, so this plays one of voice1 to voice6.
		GameObject.Find("voice" + Random.Range (1,7)).GetComponent <AudioSource> ().Play ();
	}

	void stopAnim2()
	{
		for(int i=1;i<=4;i++)
		{
			GameObject.Find ("hen"+i).GetComponent <tk2dSpriteAnimator> ().Stop();
			GameObject.Find ("hen"+i).GetComponent <tk2dSprite> ().SetSprite (GameObject.Find("hen"+i).GetComponent <tk2dSprite>().Collection.GetSpriteIdByName ("hen"));
		}
		// The second group finishing ends the scene: the next button bounces in, the end effect
		// and sound play, and the ad follows.
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.83f,"y",-0.2f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","","oncompletetarget",gameObject));
		GameObject.Find ("endtask").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("endtask").GetComponent<AudioSource> ().Play ();
		GameObject.Find("voice" + Random.Range (1,7)).GetComponent <AudioSource> ().Play ();

		showad ();

	}

	void next() 
	{
		Application.LoadLevel (2);
	}

	public void showad()
	{
		TsAdsManager.ShowAdmobInterstitial ();
	}


	// Update is called once per frame
	void Update () {
	
	}
}
