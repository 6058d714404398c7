/*
 * Counts mud loads the crane drops into this truck. A crane-front entry while jeckMud is shown
 * plays craneUp on a fixed-path crane Animator. It then hides jeckMud and shows the next dMud
 * entry. A static count, reset in Start, tracks progress.
 */
using System;
using UnityEngine;

public class DumbTruckScript2 : MonoBehaviour
{
	public GameObject[] dMud;

	public GameObject jeckMud;

	public static int count;

	public GameObject realTruck;

	public GameObject Cameramain;

	private Animator animm;

	public GameObject crane;

	private void Start()
	{
		DumbTruckScript2.count = 0;
		// Fixed path: first child, then its second child, of the crane must hold the Animator.
		this.animm = this.crane.gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.GetComponent<Animator>();
		this.Cameramain = UnityEngine.Object.FindObjectOfType<Camera>().gameObject;
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.tag == "craneFront")
		{
			// dMud needs at least five entries, since count indexes it before incrementing. The
			// count < 5 guard stops loads once all five are shown.
			if (this.jeckMud.activeSelf && DumbTruckScript2.count < 5)
			{
				this.animm.Play("craneUp");
				this.jeckMud.SetActive(false);
				this.dMud[DumbTruckScript2.count].SetActive(true);
				DumbTruckScript2.count++;
				// After the fifth load, control passes to the real truck, and the camera and arrow
				// are retargeted to it.
				if (DumbTruckScript2.count == 5)
				{
					UnityEngine.Debug.Log(DumbTruckScript2.count);
					this.crane.SetActive(false);
					this.realTruck.SetActive(true);
					base.gameObject.SetActive(false);
					this.Cameramain.GetComponent<RCCCarCamera>().playerCar = this.realTruck.transform;
					GameObject.Find("Arrow").GetComponent<ArrowDirection>().target = this.realTruck.transform;
				}
			}
		}
	}
}
