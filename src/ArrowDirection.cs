/*
 * Keeps this object over a target, which Start sets to the scene's car controller. Each frame it
 * copies the target's x, z and heading, keeping its own starting height and other angles.
 */
using System;
using UnityEngine;

public class ArrowDirection : MonoBehaviour
{
	public Transform target;

	private Vector3 position;

	private Vector3 angles;

	private void Start()
	{
		this.target = UnityEngine.Object.FindObjectOfType<RCCCarControllerV2>().transform;
		this.position = base.transform.position;
		this.angles = base.transform.eulerAngles;
	}

	private void Update()
	{
		// Only the horizontal axes are overwritten, so y stays at the height captured in Start.
		this.position.x = this.target.position.x;
		this.position.z = this.target.position.z;
		base.transform.position = this.position;
		this.angles.y = this.target.eulerAngles.y;
		base.transform.eulerAngles = this.angles;
	}
}
