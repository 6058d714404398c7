using UnityEngine;

public class DestinationTruck : MonoBehaviour
{
	private bool once;

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider col)
	{
		// once keeps further entries, or the vehicle's other colliders, from completing again.
		if ((col.gameObject.tag == "Truck" || col.gameObject.tag == "jeck") && !this.once)
		{
			this.once = true;
			base.Invoke("LvlComplete", 3f);
		}
	}

	private void LvlComplete()
	{
		GameManagerScript.Instance.LevelCompleteFunc();
	}
}
