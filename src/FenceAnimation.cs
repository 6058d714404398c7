/*
 * Public calls that put clip 0 (open) or clip 1 (close) into this object's Animation and play it;
 * fenceAnimation needs both entries.
 */
using UnityEngine;

public class FenceAnimation : MonoBehaviour
{
	public AnimationClip[] fenceAnimation;

	private void Start()
	{
	}

	public void OpenAnimation()
	{
		base.GetComponent<Animation>().clip = this.fenceAnimation[0];
		base.GetComponent<Animation>().Play();
	}

	public void CloseAnimation()
	{
		base.GetComponent<Animation>().clip = this.fenceAnimation[1];
		base.GetComponent<Animation>().Play();
	}
}
