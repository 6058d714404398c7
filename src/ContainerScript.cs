/*
 * Picks up this container when the tagged object enters while no container is carried. It shows
 * the carried copy and the stop object, destroys this one and plays JeckUp.
 */
using System;
using UnityEngine;

public class ContainerScript : MonoBehaviour
{
	public GameObject jeckContainer;

	private Animator animm;

	public GameObject forkLift;

	private bool jeckDown;

	public GameObject stop;

	private void Start()
	{
		this.animm = this.forkLift.gameObject.transform.GetChild(0).gameObject.transform.GetChild(5).gameObject.GetComponent<Animator>();
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.tag == "jeck")
		{
			if (!this.jeckContainer.activeSelf)
			{
				this.jeckContainer.SetActive(true);
				this.stop.SetActive(true);
				// Destroy is deferred to the end of the frame, so the following Play still runs.
				UnityEngine.Object.Destroy(base.gameObject);
				this.animm.Play("JeckUp");
			}
		}
	}
}
