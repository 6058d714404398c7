/*
 * Counts rocks the crane drops into this truck. A crane-front entry while the carried rock is
 * shown plays craneUp, hides that rock and shows the next dRock entry. The sixth load hides the
 * crane and this object, shows realTruck, and retargets the camera and Arrow to it.
 */
using System;
using UnityEngine;

public class DumbTruckScript : MonoBehaviour
{
	public GameObject[] dRock;

	public GameObject jeckRock;

	/// <summary>
	/// Static and shared, reset in Start; it indexes dRock before incrementing, so dRock needs six
	/// entries.
	/// </summary>
	public static int count;

	public GameObject realTruck;

	public GameObject Cameramain;

	private Animator animm;

	public GameObject crane;

	private void Start()
	{
		DumbTruckScript.count = 0;
		// The Animator is taken from the crane's first child's second child; a different hierarchy
		// throws here.
		this.animm = this.crane.gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.GetComponent<Animator>();
		this.Cameramain = UnityEngine.Object.FindObjectOfType<Camera>().gameObject;
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.tag == "craneFront")
		{
			// The count < 6 guard stops loading once every rock is shown.
			if (this.jeckRock.activeSelf && DumbTruckScript.count < 6)
			{
				this.animm.Play("craneUp");
				this.jeckRock.SetActive(false);
				this.dRock[DumbTruckScript.count].SetActive(true);
				DumbTruckScript.count++;
				if (DumbTruckScript.count >= 6)
				{
					this.crane.SetActive(false);
					this.realTruck.SetActive(true);
					base.gameObject.SetActive(false);
					this.Cameramain.GetComponent<RCCCarCamera>().playerCar = this.realTruck.transform;
					GameObject.Find("Arrow").GetComponent<ArrowDirection>().target = this.realTruck.transform;
				}
			}
		}
	}

	private void LevelComp()
	{
		GameManagerScript.Instance.LevelCompleteFunc();
		UnityEngine.Debug.Log("Level Complete");
	}
}
