/*
 * Activates the assigned luggage object when the scene starts.
 */
using UnityEngine;

public class LevelSixScript : MonoBehaviour {

    public GameObject luggage;

	void Start ()
	{
	    luggage.SetActive(true);
	}
}
