/*
 * Leaves plough trails behind the parent vehicle: when it moves forward faster than speed 1 and
 * TriggerCheck.PerformFunction is set, one trail is spawned at a fixed local offset, and reversing
 * or dropping below speed 1 detaches that trail into the world and allows a new one. Once keeps it
 * to one trail per forward run.
 */
using UnityEngine;

public class PlougherSection : MonoBehaviour
{

    public GameObject Parent;
    bool Once;
    GameObject Renderer;
    public GameObject TheTrail;
    Vector3 Lastpos;
    TriggerCheck TempTriggerCheck;

    // Use this for initialization
    void Start()
    {
        Once = true;
        TempTriggerCheck = FindObjectOfType<TriggerCheck>();
    }

    // Update is called once per frame
    void Update()
    {

        if (Parent.GetComponent<RCCCarControllerV2>().speed > 1 && !Parent.GetComponent<RCCCarControllerV2>().reversing && Once && TempTriggerCheck.PerformFunction)
        {

            Renderer = Instantiate(TheTrail, Parent.transform);
            Renderer.GetComponent<TrailRenderer>().enabled = true;
            Renderer.transform.localPosition = new Vector3(0.02f, -1.332f, 2.34f);
            Renderer.transform.localEulerAngles = new Vector3(-87.577f, -110.106f, 20.193f);
            Once = false;
        }
        // At speed exactly 1 while moving forward neither branch runs, so the current state holds.
        if (Parent.GetComponent<RCCCarControllerV2>().reversing || Parent.GetComponent<RCCCarControllerV2>().speed < 1)
        {
            Once = true;
            if (Renderer != null)
            {
                Renderer.transform.parent = null;
            }
        }

    }
}
