/*
 * Spins this object every frame by xSpeed, ySpeed and zSpeed degrees per second, scaled by frame
 * time.
 */
using UnityEngine;

public class KunaiRotation : MonoBehaviour
{
	public float xSpeed;

	public float ySpeed;

	public float zSpeed;

	private void Start()
	{
	}

	private void Update()
	{
		base.transform.Rotate(this.xSpeed * Time.deltaTime, this.ySpeed * Time.deltaTime, this.zSpeed * Time.deltaTime);
	}
}
