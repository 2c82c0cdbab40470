using UnityEngine;

public class Rotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Applies a 5 degree z tilt first. RotateTo then starts from that angle.
        gameObject.transform.Rotate(new Vector3(0, 0, 5));
        // A one-shot spin with no loop. At 20 deg/s, -15000 degrees takes about 750 s.
        iTween.RotateTo(gameObject, iTween.Hash("z", -15000f, "speed", 20f, "easeType", iTween.EaseType.linear));
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
