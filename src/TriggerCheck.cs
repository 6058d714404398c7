using UnityEngine;

/// <summary>
/// The road zone of level 8: PerformFunction is true while a car is inside it.
/// </summary>
public class TriggerCheck : MonoBehaviour
{
    public bool PerformFunction;

    void OnTriggerEnter(Collider col)
    {
        if (col.GetComponent<RCCCarControllerV2>())
        {
            PerformFunction = true;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.GetComponent<RCCCarControllerV2>())
        {
            PerformFunction = false;
        }
    }
}
