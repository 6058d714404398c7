/*
 * Exposes public calls that play JeckUp and JeckDown on the Animator at the forklift's first
 * child's second child, found once in Start.
 */
using UnityEngine;

public class JeckScript : MonoBehaviour
{
	private Animator animm;

	public GameObject forkLift;

	private void Start()
	{
		this.animm = this.forkLift.gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.GetComponent<Animator>();
	}

	public void UpJeck()
	{
		this.animm.Play("JeckUp");
	}

	public void DownJeck()
	{
		this.animm.Play("JeckDown");
	}
}
