/*
 * Starts or stops the AudioSource on a scene object found by name, acting only when its playing
 * state differs. SName must name an active object with an AudioSource.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

    private static SoundController inst;

   
    SoundController()
    { 
    
    }

    public static SoundController Inst
    {
        get
        {
            if (inst == null)
            {
                inst = new SoundController();
            }
            return inst;

        }
    }

	public void SoundPlaying(string SName)
	{
		if(!GameObject.Find(SName).GetComponent<AudioSource>().isPlaying)
		{
			GameObject.Find(SName).GetComponent<AudioSource>().Play();
		}
	}
	public void SoundStop(string SName)
	{
		if(GameObject.Find(SName).GetComponent<AudioSource>().isPlaying)
		{
			GameObject.Find(SName).GetComponent<AudioSource>().Stop();
		}
	}
}
