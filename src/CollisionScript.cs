/*
 * Reacts to 2D trigger contacts on this object: it logs both object names and destroys whatever
 * entered. If the entering object is named crack1 to crack11, it also starts that crack's group of
 * named particle systems. The groups run in sequence from crackParticle1 for crack1 to
 * crackParticle20 for crack11, with one to three systems per crack. Every particle object must be
 * active in the scene under its exact name, because GameObject.Find returns null otherwise and the
 * GetComponent call after it throws.
 */
using UnityEngine;

public class CollisionScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    
    }

    /// <summary>
    /// Unity calls this when another 2D collider enters this object's trigger; at least one of the
    /// two needs a Rigidbody2D for the call to happen.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
       

        Debug.Log("Trigger " + gameObject.name);
        Debug.Log("Trigger " + other.gameObject.name);
        // Destroy takes effect at the end of the frame, so other.transform.name can still be read
        // in the checks below. Any entering object is removed, whether it is a crack or not.
        Destroy(other.gameObject);

        // Names are compared exactly and case-sensitively. Any name outside crack1 to crack11
        // falls through every branch, so only the logs and the destroy happen.
        if (other.transform.name == "crack1")
        {
           
            Debug.Log("crack1*******");
            // Each system is started only when it is not already playing, so a repeated hit on the
            // same crack leaves a running effect as it is.
            if (!GameObject.Find("crackParticle1").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("crackParticle1").GetComponent<ParticleSystem>().Play();
            }
            if (!GameObject.Find("crackParticle2").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("crackParticle2").GetComponent<ParticleSystem>().Play();
            }
           
        }
        else if (other.transform.name == "crack2")
        {

            // The log is written after crackParticle3 is handled, so if crackParticle4 or 5 is
            // missing, the throw comes only after the message has printed.
            if (!GameObject.Find("crackParticle3").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("crackParticle3").GetComponent<ParticleSystem>().Play();
            }
            Debug.Log("crack2");
            if (!GameObject.Find("crackParticle4").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("crackParticle4").GetComponent<ParticleSystem>().Play();
            }
            if (!GameObject.Find("crackParticle5").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("crackParticle5").GetComponent<ParticleSystem>().Play();
            }
        }
        else if (other.transform.name == "crack3")
        {

            if (!GameObject.Find("crackParticle6").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("crackParticle6").GetComponent<ParticleSystem>().Play();
            }
        }
        else if (other.transform.name == "crack4")
        {

            if (!GameObject.Find("crackParticle7").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("crackParticle7").GetComponent<ParticleSystem>().Play();
            }
            if (!GameObject.Find("crackParticle8").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("crackParticle8").GetComponent<ParticleSystem>().Play();
            }
        }
        else if (other.transform.name == "crack5")
        {

            if (!GameObject.Find("crackParticle9").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("crackParticle9").GetComponent<ParticleSystem>().Play();
            }
        }
        else if (other.transform.name == "crack6")
        {

            // crack6 has the largest group, crackParticle10 to 12. Each system is looked up twice,
            // once for the isPlaying check and once for Play.
            if (!GameObject.Find("crackParticle10").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("crackParticle10").GetComponent<ParticleSystem>().Play();
            }
            if (!GameObject.Find("crackParticle11").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("crackParticle11").GetComponent<ParticleSystem>().Play();
            }
            if (!GameObject.Find("crackParticle12").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("crackParticle12").GetComponent<ParticleSystem>().Play();
            }
        }
        else if (other.transform.name == "crack7")
        {

            if (!GameObject.Find("crackParticle13").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("crackParticle13").GetComponent<ParticleSystem>().Play();
            }
            if (!GameObject.Find("crackParticle14").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("crackParticle14").GetComponent<ParticleSystem>().Play();
            }
        }
        else if (other.transform.name == "crack8")
        {

            if (!GameObject.Find("crackParticle15").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("crackParticle15").GetComponent<ParticleSystem>().Play();
            }
        }
        else if (other.transform.name == "crack9")
        {

            if (!GameObject.Find("crackParticle16").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("crackParticle16").GetComponent<ParticleSystem>().Play();
            }
        }
        else if (other.transform.name == "crack10")
        {

            // crack10 and crack11 take a pair each, 17 and 18 then 19 and 20; no two cracks share
            // a system.
            if (!GameObject.Find("crackParticle17").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("crackParticle17").GetComponent<ParticleSystem>().Play();
            }
            if (!GameObject.Find("crackParticle18").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("crackParticle18").GetComponent<ParticleSystem>().Play();
            }
        }
        else if (other.transform.name == "crack11")
        {

            if (!GameObject.Find("crackParticle19").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("crackParticle19").GetComponent<ParticleSystem>().Play();
            }
            if (!GameObject.Find("crackParticle20").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("crackParticle20").GetComponent<ParticleSystem>().Play();
            }
        }

    }
    // Update is called once per frame
    void Update()
    {
    
    }
   



   
}
