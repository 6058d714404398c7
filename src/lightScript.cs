using System;
using UnityEngine;

public class lightScript : MonoBehaviour
{
	private bool Impact;

	public float Sqr;

	private void Start()
	{
		this.Impact = true;
		base.gameObject.GetComponent<Light>().intensity = 7f;
		// Sqr is the signed square of the start intensity, 7 * 7 = 49.
		this.Sqr = base.gameObject.GetComponent<Light>().intensity * base.gameObject.GetComponent<Light>().intensity * (float)((base.gameObject.GetComponent<Light>().intensity >= 0f) ? 1 : -1);
	}

	private void Update()
	{
		if (this.Impact)
		{
			// The step is 49e-4 / deltaTime, so it grows with frame rate: at 60 fps it is about
			// 0.29 per frame, which takes the light from 7 to zero in about 24 frames.
			base.gameObject.GetComponent<Light>().intensity -= 1f / Time.deltaTime * this.Sqr * 1E-04f;
			if (base.gameObject.GetComponent<Light>().intensity <= 0f)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
	}
}
