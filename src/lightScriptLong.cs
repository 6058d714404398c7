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
		this.Sqr = base.gameObject.GetComponent<Light>().intensity * base.gameObject.GetComponent<Light>().intensity * Mathf.Sign(base.gameObject.GetComponent<Light>().intensity);
	}

	private void Update()
	{
		if (this.Impact)
		{
			// The fade is 0.18 * 25 = 4.5 per second, as at 60 fps before, so the light goes from 5
			// to zero in about 1.1 s at any frame rate.
			base.gameObject.GetComponent<Light>().intensity -= Time.deltaTime * this.Sqr * 0.18f;
			if (base.gameObject.GetComponent<Light>().intensity <= 0f)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
	}
}
