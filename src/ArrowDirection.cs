using System;
using UnityEngine;

public class ArrowDirection : MonoBehaviour
{
	public Transform target;

	private Vector3 temp1;

	private Vector3 temp2;

	private void Start()
	{
		// This follows the first car controller found when the scene starts; other scripts
		// reassign target when the player switches vehicles.
		this.target = UnityEngine.Object.FindObjectOfType<RCCCarControllerV2>().transform;
		this.temp1 = base.transform.position;
		this.temp2 = base.transform.eulerAngles;
	}

	private void Update()
	{
		// Only x and z follow the target; y keeps the starting height, so the arrow stays at a
		// fixed level.
		this.temp1.x = this.target.position.x;
		this.temp1.z = this.target.position.z;
		base.transform.position = this.temp1;
		// Only yaw is copied; pitch and roll keep their starting values.
		this.temp2.y = this.target.eulerAngles.y;
		base.transform.eulerAngles = this.temp2;
	}
}
