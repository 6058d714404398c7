/*
 * Lets the forklift pick up this pipe: once a jeck-tagged trigger has touched it, a collision with
 * the forklift while jeckPipe is hidden shows jeckPipe, removes this pipe and plays the forklift's
 * JeckUp animation.
 */
using UnityEngine;

public class PipeScript : MonoBehaviour
{
    public GameObject jeckPipe;
    Animator animm;
    public GameObject forkLift;
    bool jeckDown;
    void Start()
    {
        // The Animator must sit on the sixth child of the forklift's first child.
        animm = forkLift.gameObject.transform.GetChild(0).gameObject.transform.GetChild(5).gameObject.GetComponent<Animator>();
    }
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "forklift" && jeckDown)
        {
            if (!jeckPipe.activeSelf)
            {
                jeckPipe.SetActive(true);
                // Destroy takes effect at the end of the frame, so the animation call below still
                // runs.
                Destroy(gameObject);
                animm.Play("JeckUp");
            }
        }
        else { }
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "jeck")
        {
            jeckDown = true;
        }
    }
}
