using System;
using UnityEngine;

public class lightScriptLong : MonoBehaviour
{
	private bool Impact;

	public float Sqr;

	private void Start()
	{
		this.Impact = true;
		base.gameObject.GetComponent<Light>().intensity = 5f;
		// Sqr is the signed square of the start intensity, 5 * 5 = 25.
		this.Sqr = base.gameObject.GetComponent<Light>().intensity * base.gameObject.GetComponent<Light>().intensity * (float)((base.gameObject.GetComponent<Light>().intensity >= 0f) ? 1 : -1);
	}

	private void Update()
	{
		if (this.Impact)
		{
			// The step is 25 * 5e-5 / deltaTime: at 60 fps it is 0.075 per frame, which takes the
			// light from 5 to zero in about 67 frames.
			base.gameObject.GetComponent<Light>().intensity -= 1f / Time.deltaTime * this.Sqr * 5E-05f;
			if (base.gameObject.GetComponent<Light>().intensity <= 0f)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
	}
}
