/*
 * When a craneFront-tagged object enters and the crane holds no mud, this pile hides itself one
 * second later and the crane's mud appears.
 */
using UnityEngine;

public class MudScript : MonoBehaviour
{
    bool craneDown;
    public GameObject craneMud;
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "craneFront")
        {
            if (!craneMud.activeSelf)
            {
                Invoke("PickUp", 1);
            }
        }
        else { }
    }

    void PickUp()
    {
        craneMud.SetActive(true);
        gameObject.SetActive(false);
    }
}
