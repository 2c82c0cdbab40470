/*
 * Wraps iTween and transform calls so callers can move, rotate, scale, recolour or re-sort a scene
 * object by its name. Every helper looks the object up with GameObject.Find, so the name must
 * match an active object or the call throws. The tween helpers pass CompleteFunc and Obj to
 * iTween, which runs that method on Obj when the tween ends. Time helpers fix the duration, while
 * speed helpers derive it from the distance.
 */
using UnityEngine;

public class iTweens : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    
	}


    /// <summary>
    /// Rotations tweens the world z angle; unlike RotationsSpeed and RotationsLoop, it does not set
    /// islocal.
    /// </summary>
    public void Rotations(string name ,float RotationZ ,float time, float delay , iTween.EaseType EasingEffect, string CompleteFunc, GameObject Obj)
    {
        iTween.RotateTo(GameObject.Find(name), iTween.Hash("z", RotationZ, "time", time, "delay", delay, "easetype", EasingEffect, "oncomplete", CompleteFunc, "oncompletetarget", Obj));
    }

    /* For rotate with respect to localRotation */
    public void RotationsSpeed(string name, float RotationZ, float speed, float delay, iTween.EaseType EasingEffect, string CompleteFunc, GameObject Obj)
    {
        iTween.RotateTo(GameObject.Find(name), iTween.Hash("z", RotationZ, "speed", speed,"islocal",true ,"delay", delay, "easetype", EasingEffect,"oncomplete", CompleteFunc, "oncompletetarget", Obj));
    }


    /* For rotate with respect to localRotation */
    public void RotationsLoop(string name,float RotationZ,float speed,float delay,iTween.EaseType EasingEffect,iTween.LoopType loopEffect,string CompleteFunc,GameObject Obj)
    {
        // looptype repeats the tween: loop restarts it from the beginning, while pingPong plays it
        // forward and back.
        iTween.RotateTo(GameObject.Find(name), iTween.Hash("z", RotationZ, "speed", speed, "islocal",true ,"delay", delay, "easetype", EasingEffect,"looptype",loopEffect ,"oncomplete", CompleteFunc, "oncompletetarget", Obj));
    }

    /* For rotate with respect to localRotation */
    public void LocalRotation(string Name, float XRot, float YRot,float ZRot)
    {
        // Both angle setters replace all three angles at once with no tween. LocalRotation is
        // relative to the parent, and EulerAngleRotation is relative to the world.
        GameObject.Find(Name).transform.localRotation = Quaternion.Euler(XRot, YRot, ZRot);
    }


    /* For rotate with respect to World Reference */
    public void EulerAngleRotation(string Name, float XRot, float YRot, float ZRot)
    {
        GameObject.Find(Name).transform.eulerAngles = new Vector3(XRot, YRot, ZRot);
    }


    public void Moves(string name,float PosX,float PosY, float time, float delay,iTween.EaseType EasingEffect,string CompleteFunc,GameObject Obj)
    {
        // Moves targets local x and y, whereas MovesSpeed and MovesLoop move in world space; z is
        // left unchanged.
        iTween.MoveTo(GameObject.Find(name), iTween.Hash("x", PosX, "y", PosY, "time", time,"islocal",true, "delay", delay, "easetype", EasingEffect, "oncomplete", CompleteFunc, "oncompletetarget", Obj));
    }


    public void MovesSpeed(string name,float PosX,float PosY, float speed, float delay,iTween.EaseType EasingEffect,string CompleteFunc,GameObject Obj)
    {
        iTween.MoveTo(GameObject.Find(name), iTween.Hash("x", PosX, "y", PosY, "speed", speed,"delay", delay, "easetype", EasingEffect, "oncomplete", CompleteFunc, "oncompletetarget", Obj));
    }





    public void MovesLoop(string name, float PosX, float PosY, float time, float delay, iTween.EaseType EasingEffect,iTween.LoopType loopEffect ,string CompleteFunc, GameObject Obj)
    {
        iTween.MoveTo(GameObject.Find(name), iTween.Hash("x", PosX, "y", PosY, "time", time, "delay", delay, "easetype", EasingEffect,"looptype",loopEffect ,"oncomplete", CompleteFunc, "oncompletetarget", Obj));
    }
    
    public void LocalPosition(string Name, float XPos, float YPos)
    {
        // new Vector3(x, y) sets z to 0, so this also places the object at local z 0.
        GameObject.Find(Name).transform.localPosition = new Vector3(XPos, YPos);
    }


    public void Scales(string name, float XScale, float YScale, float time, float delay, iTween.EaseType EasingEffect, string CompleteFunc, GameObject Obj)
    {
        // The ScaleTo helpers tween only x and y.
        iTween.ScaleTo(GameObject.Find(name), iTween.Hash("x", XScale, "y", YScale, "time", time, "delay", delay, "easetype", EasingEffect, "oncomplete", CompleteFunc, "oncompletetarget", Obj));
    }

    public void ScalesSpeed(string name, float XScale, float YScale,float speed, float delay, iTween.EaseType EasingEffect, string CompleteFunc, GameObject Obj)
    {
        iTween.ScaleTo(GameObject.Find(name), iTween.Hash("x", XScale, "y", YScale,"speed",speed, "delay", delay, "easetype", EasingEffect, "oncomplete", CompleteFunc, "oncompletetarget", Obj));
    }

    public void ScalesLoop(string name, float XScale, float YScale, float time, float delay, iTween.EaseType EasingEffect,iTween.LoopType loopEffect,string CompleteFunc, GameObject Obj)
    {
        iTween.ScaleTo(GameObject.Find(name), iTween.Hash("x", XScale, "y", YScale, "time", time, "delay", delay, "easetype", EasingEffect, "looptype",loopEffect,"oncomplete", CompleteFunc, "oncompletetarget", Obj));
    }

    public void LocalScale(string Name, float XScale, float YScale)
    {
        // This likewise sets the z scale to 0.
        GameObject.Find(Name).transform.localScale = new Vector3(XScale, YScale);
    }

    public void ChangeSprite(string Name, string ChangeName)
    {
        // The sprite id is looked up by name in the sprite's own collection, so ChangeName must
        // exist in that collection.
        GameObject.Find(Name).GetComponent<tk2dSprite>().SetSprite(GameObject.Find(Name).GetComponent<tk2dSprite>().Collection.GetSpriteIdByName(ChangeName));
    
    }

    public void Clr(string Name,float Oppacity )      
    {
        GameObject.Find(Name).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, Oppacity);
    }

   
    public void ClrIngredients(string Name, float Clr1, float Clr2, float Clr3, float Oppacity)     
    {
        // Channels are given on a 0 to 255 scale and divided by 255, so 255, 128, 0, 255 becomes
        // about 1, 0.5, 0, 1. Clr instead takes opacity from 0 to 1 on white.
        GameObject.Find(Name).GetComponent<tk2dSprite>().color = new Color(Clr1 / 255, Clr2 / 255, Clr3 / 255, Oppacity / 255); 
    
    }

    public void SortingOrders(string Name,int OrderLayer)
    {
        // Higher sorting orders draw in front of lower ones within the same sorting layer.
        GameObject.Find(Name).GetComponent<tk2dSprite>().SortingOrder = OrderLayer;
    }




    
	// Update is called once per frame
	void Update () {
	
	}
}
