/*
 * Deactivates the assigned bridge object when the scene starts.
 */
using UnityEngine;

public class OffBridge : MonoBehaviour
{

	public GameObject bridge;

	void Start () 
	{
		bridge.SetActive (false);
	}
}
