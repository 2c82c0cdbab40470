using UnityEngine;
using System.Collections;

public class SlideEffect : MonoBehaviour {

    /// <summary>
    /// Unity creates MonoBehaviours itself. This constructor only takes effect with new, which
    /// Unity does not support for components.
    /// </summary>
    public SlideEffect(float angle,float time,float speed,string axis){
        this.angle = angle;
        this.time = time;
        this.axis = axis;
        this.speed= speed;
    }
    /// <summary>
    /// This flag is static, so it is shared by every SlideEffect. Starting one clears it for all of
    /// them.
    /// </summary>
    public static bool isSlideEffectDone = true;

    float angle;
    float time;
    float speed;
    string axis;
    // Use this for initialization
    void Start () {
        
    }
    IEnumerator slideEffect(float angle, float time, float speed, string axis)
    {
        isSlideEffectDone =false;
        yield return new WaitForSeconds(0.5f);
        // iTween gets both time and speed. The delay waits 0.5 s before the rotation starts.
        iTween.RotateTo(gameObject,iTween.Hash(axis,angle,"time",time,"speed",speed,"onComplete","rotateDone","onCompleteTarget",gameObject));
        // With speed given, the rotation can outlast time, so this waits for rotateDone.
        while (!isSlideEffectDone)
        {
            yield return null;
        }
        // Removes this component once the rotation is done.
        Destroy(gameObject.GetComponent<SlideEffect>());
    }

    /// <summary>
    /// This is the onComplete target. iTween looks it up by name on the gameObject.
    /// </summary>
    public static void rotateDone()
    {
        isSlideEffectDone = true;
    }

    // Update is called once per frame
    void Update () {
	    
	}

    /// <summary>
    /// A finalizer runs on the GC thread whenever the runtime collects the object. It cannot touch
    /// Unity objects.
    /// </summary>
    ~SlideEffect(){
        angle = 0;
        speed = 0;
        time = 0;
        axis =null;
    }
}
