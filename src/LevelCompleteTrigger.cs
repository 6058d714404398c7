/*
 * Completes the level three seconds after a Truck-tagged object stays in this trigger; once stops
 * later physics steps from scheduling again.
 */
using UnityEngine;

public class LevelCompleteTrigger : MonoBehaviour
{
	private bool once;

	private void Start()
	{
		this.once = false;
	}

	private void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "Truck" && !this.once)
		{
			base.Invoke("LevelComp", 3f);
			this.once = true;
		}
	}

	private void LevelComp()
	{
		GameManagerScript.Instance.LevelCompleteFunc();
	}
}
