/*
 * When the truck waits in this trigger slower than 2, this plays the container's dump animation
 * and hides dalaCube. It then completes the level eight seconds later.
 */
using System;
using UnityEngine;

public class DestinationScript : MonoBehaviour
{
	public GameObject container;

	public GameObject DestinationCube;

	private bool craneDown;

	private bool once;

	private Animator anim;

	public GameObject[] rocks;

	public GameObject dalaCube;

	private void Start()
	{
		this.anim = this.container.GetComponent<Animator>();
	}

	private void OnTriggerStay(Collider col)
	{
		// OnTriggerStay fires every physics step, so once limits this to a single run. The speed
		// is read from the static controller instance, not from the entering collider.
		if (col.gameObject.tag == "Truck" && RCCCarControllerV2.Instance.speed < 2f && !this.once)
		{
			this.anim.SetBool("NewState", true);
			this.container.GetComponent<Animator>().Play("DumbTruckAnimation");
			this.once = true;
			this.dalaCube.SetActive(false);
			base.Invoke("LevelComp", 8f);
		}
	}

	private void LevelComp()
	{
		GameManagerScript.Instance.LevelCompleteFunc();
	}
}
