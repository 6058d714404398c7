/*
 * Counts containers set down at this trigger, then hands over to the truck. Each arrival of the
 * tagged object while a carried container is shown lowers the fork, hides the carried container
 * and shows the next placed one. The third placement hides the forklift and dummyTruck and shows
 * Truck and luggage. It also points the camera and the Arrow object at Truck.
 */
using System;
using UnityEngine;

public class ContainerDestination : MonoBehaviour
{
	public GameObject jeckContainer;

	public GameObject forkLift;

	public GameObject[] containers;

	public static int count;

	public GameObject Truck;

	private Animator animm;

	public GameObject Cameramain;

	public GameObject dummyTruck;

	public GameObject luggage;

	private void Start()
	{
		ContainerDestination.count = 0;
		// Fixed path: the Animator must sit on the forklift's first child's second child, or Start
		// throws.
		this.animm = this.forkLift.gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.GetComponent<Animator>();
		this.Cameramain = UnityEngine.Object.FindObjectOfType<Camera>().gameObject;
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "jeck")
		{
			if (this.jeckContainer.activeSelf && ContainerDestination.count < 3)
			{
				this.animm.Play("JeckDown");
				this.jeckContainer.SetActive(false);
				this.containers[ContainerDestination.count].SetActive(true);
				ContainerDestination.count++;
				if (ContainerDestination.count == 3)
				{
					this.dummyTruck.SetActive(false);
					this.forkLift.SetActive(false);
					this.Truck.SetActive(true);
					this.luggage.SetActive(true);
					this.Cameramain.GetComponent<RCCCarCamera>().playerCar = this.Truck.transform;
					GameObject.Find("Arrow").GetComponent<ArrowDirection>().target = this.Truck.transform;
				}
			}
		}
	}
}
