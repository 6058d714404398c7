/*
 * Completes the level the first time an object tagged Barrels enters; once stops later entries
 * from completing it again.
 */
using UnityEngine;

public class DestinationCube : MonoBehaviour
{
	private bool once;

	private void Start()
	{
		this.once = false;
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Barrels" && !this.once)
		{
			this.once = true;
			GameManagerScript.Instance.LevelCompleteFunc();
		}
	}
}
