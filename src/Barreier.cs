/*
 * Plays the first clip when a car controller enters this trigger and plays the second clip seven
 * seconds after one leaves.
 */
using UnityEngine;

public class Barreier : MonoBehaviour
{
	public AnimationClip[] barrierAnimation;

	private void OnTriggerEnter(Collider col)
	{
		if (col.GetComponent<RCCCarControllerV2>())
		{
			base.GetComponent<Animation>().clip = this.barrierAnimation[0];
			base.GetComponent<Animation>().Play();
		}
	}

	private void OnTriggerExit(Collider col)
	{
		if (col.GetComponent<RCCCarControllerV2>())
		{
			// Each exit schedules its own delayed call, so several exits replay the second clip
			// several times.
			base.Invoke("Delay", 7f);
		}
	}

	private void Delay()
	{
		base.GetComponent<Animation>().clip = this.barrierAnimation[1];
		base.GetComponent<Animation>().Play();
	}
}
