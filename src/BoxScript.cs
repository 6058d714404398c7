/*
 * When the tagged object touches this box while its carried box is hidden, it waits one second. It
 * then plays JeckUp on the forklift's Animator, hides this box and shows the carried copy.
 */
using System;
using UnityEngine;

public class BoxScript : MonoBehaviour
{
	private bool jeckDown;

	public GameObject jeckBox;

	public GameObject forklift;

	private void OnTriggerEnter(Collider col)
	{
		UnityEngine.Debug.Log(col.gameObject.name);
		if (col.gameObject.tag == "jeck")
		{
			if (!this.jeckBox.activeSelf)
			{
				base.Invoke("PickUp", 1f);
			}
		}
	}

	private void PickUp()
	{
		this.forklift.GetComponent<Animator>().Play("JeckUp");
		base.gameObject.SetActive(false);
		this.jeckBox.SetActive(true);
	}
}
