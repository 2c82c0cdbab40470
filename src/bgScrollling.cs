/*
 * Scrolls the main texture horizontally forever. On start, it sets two named particle systems to
 * sorting order 50 and plays them.
 */
using UnityEngine;

public class bgScrollling : MonoBehaviour {
    

    public float speed;

    private Vector2 savedOffset;

    void Start()
    {
        savedOffset = GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex");


        GameObject.Find("collision").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 50;
        
        GameObject.Find("collision").GetComponent<ParticleSystem>().Play();

        GameObject.Find("partical1").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 50;

        GameObject.Find("partical1").GetComponent<ParticleSystem>().Play();
    }

    void Update()
    {

        // The value wraps into the range 0 to 1: with speed 0.1 at 12 s, 1.2 becomes 0.2, so the
        // scrolling loops seamlessly.
        float x = Mathf.Repeat(Time.time * speed, 1);
        Debug.Log("X1 :" +x);
        Vector2 offset = new Vector2(x, 0);
        GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", offset);
    }

    /// <summary>
    /// sharedMaterial is shared by every renderer using it, so this puts back the offset saved in
    /// Start.
    /// </summary>
    void OnDisable()
    {
        GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", savedOffset);
    }
}
