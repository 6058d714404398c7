/*
 * Releases a brick to physics and pushes it when the crane hits it, but only after a crane-front
 * trigger has touched it. The brick is removed three seconds after entering a layer-10 trigger,
 * and each removal adds to a saved BrickCount. The removal that reaches 33 completes the level
 * instead.
 */
using System;
using UnityEngine;

public class BrickScript : MonoBehaviour
{
	public float force;

	private bool craneDown;

	private bool once;

	private void Start()
	{
	}

	private void OnCollisionEnter(Collision col)
	{
		// Before a craneFront trigger sets craneDown, crane collisions are ignored. After that,
		// the force is applied along world forward at the first contact point.
		if (col.gameObject.tag == "crane" && this.craneDown)
		{
			base.gameObject.GetComponent<Rigidbody>().isKinematic = false;
			base.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			ContactPoint contactPoint = col.contacts[0];
			base.GetComponent<Rigidbody>().AddForceAtPosition(Vector3.forward * this.force, contactPoint.point);
		}
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.tag == "craneFront")
		{
			this.craneDown = true;
		}
		// Only the first layer-10 trigger entry schedules a removal, so this brick counts once.
		if (col.gameObject.layer == 10 && !this.once)
		{
			this.once = true;
			base.Invoke("DestroyObj", 3f);
		}
	}

	private void DestroyObj()
	{
		// The count lives in PlayerPrefs, so it outlasts this object and adds up across all
		// bricks.
		PlayerPrefs.SetInt("BrickCount", PlayerPrefs.GetInt("BrickCount") + 1);
		// Example: the 33rd removal reads 33, so this brick is not destroyed yet; LevelComp
		// destroys it two seconds later, after completing the level.
		if (PlayerPrefs.GetInt("BrickCount") >= 33)
		{
			base.Invoke("LevelComp", 2f);
			UnityEngine.Debug.Log("BrickCount If = " + PlayerPrefs.GetInt("BrickCount"));
		}
		else
		{
			UnityEngine.Object.Destroy(base.gameObject);
			UnityEngine.Debug.Log("BrickCount Else = " + PlayerPrefs.GetInt("BrickCount"));
		}
	}

	private void LevelComp()
	{
		GameManagerScript.Instance.LevelCompleteFunc();
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
