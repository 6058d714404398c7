/*
 * Counts pipes delivered by the jeck: each entry while jeckPipe is shown hides it and drops the
 * next pipe from pipes with physics turned on, and the second delivery completes the level two
 * seconds later.
 */
using UnityEngine;

public class PipeDestinationScript : MonoBehaviour
{
    public GameObject jeckPipe;
    public GameObject forkLift;
    public GameObject[] pipes;
    /// <summary>
    /// This is static, so it is reset when each scene starts.
    /// </summary>
    public static int count;

    void Start()
    {
        count = 0;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "jeck")
        {
            // count caps deliveries at two, using pipes[0] then pipes[1].
            if (jeckPipe.activeSelf && count < 2)
            {
                jeckPipe.SetActive(false);
                pipes[count].SetActive(true);
                pipes[count].gameObject.GetComponent<Rigidbody>().isKinematic = false;
                count++;
                if (count==2)
                {
                    Invoke("LevelComp", 2);
                }
            }
            else { }
        }
        else { }
    }
    void LevelComp()
    {
        GameManagerScript.Instance.LevelCompleteFunc();
    }
}
