using UnityEngine;

public class DestinationTruck : MonoBehaviour
{
	private void Update()
	{
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Truck" || col.gameObject.tag == "jeck")
		{
			// Every entry schedules completion, and there is no guard against repeats.
			base.Invoke("LvlComplete", 3f);
		}
	}

	private void LvlComplete()
	{
		GameManagerScript.Instance.LevelCompleteFunc();
	}
}
