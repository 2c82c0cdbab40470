using UnityEngine;

public class TimeHandler : MonoBehaviour {
    public float f_Munites;
    public float f_Miliseconds;
    /// <summary>
    /// The time limit in seconds. Nothing in this class reads it.
    /// </summary>
    public float f_Seconds = 50;   // set the total time required to complete the level.

    void Start()
    {
    }

    void Update()
    {
    }
}
