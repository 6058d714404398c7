/*
 * When the crane enters, this swaps it for dummyCrane, closes the fence and switches from the
 * first sphere to the second. Two seconds later it hands control to the truck.
 */
using System;
using UnityEngine;

public class CubeTrigger : MonoBehaviour
{
	public GameObject crane;

	public GameObject Truck;

	public GameObject dummyCrane;

	public GameObject Cameramain;

	public GameObject fence;

	public GameObject FirstSphere;

	public GameObject SecSphere;

	private void Start()
	{
		this.Cameramain = UnityEngine.Object.FindObjectOfType<Camera>().gameObject;
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "crane")
		{
			this.dummyCrane.SetActive(true);
			UnityEngine.Object.Destroy(this.crane);
			base.Invoke("HandOverTruck", 2f);
			this.fence.GetComponent<Animator>().Play("fenceClose");
			this.SecSphere.SetActive(true);
			this.FirstSphere.SetActive(false);
		}
	}

	/// <summary>
	/// Releases the truck to physics, enables its controller and points the camera at it.
	/// </summary>
	private void HandOverTruck()
	{
		this.Truck.GetComponent<Rigidbody>().isKinematic = false;
		this.Truck.GetComponent<RCCCarControllerV2>().enabled = true;
		this.Cameramain.GetComponent<RCCCarCamera>().playerCar = this.Truck.transform;
		// Disabling and re-enabling the camera config makes its enable logic run again for the new
		// target.
		this.Truck.GetComponent<RCCCarCameraConfig>().enabled = false;
		this.Truck.GetComponent<RCCCarCameraConfig>().enabled = true;
	}
}
