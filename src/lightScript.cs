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
		this.Sqr = base.gameObject.GetComponent<Light>().intensity * base.gameObject.GetComponent<Light>().intensity * Mathf.Sign(base.gameObject.GetComponent<Light>().intensity);
	}

	private void Update()
	{
		if (this.Impact)
		{
			// The fade is 0.36 * 49 = 17.64 per second, as at 60 fps before, so the light goes from
			// 7 to zero in about 0.4 s at any frame rate.
			base.gameObject.GetComponent<Light>().intensity -= Time.deltaTime * this.Sqr * 0.36f;
			if (base.gameObject.GetComponent<Light>().intensity <= 0f)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
	}
}
