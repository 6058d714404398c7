/*
 * Exposes public calls that play craneUp and craneDown on the Animator at the crane's first
 * child's second child, found once in Start.
 */
using UnityEngine;

public class CraneScript : MonoBehaviour
{
	private Animator animm;

	public GameObject crane;

	private void Start()
	{
		this.animm = this.crane.gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.GetComponent<Animator>();
	}

	public void upCrane()
	{
		this.animm.Play("craneUp");
	}

	public void downCrane()
	{
		this.animm.Play("craneDown");
	}
}
