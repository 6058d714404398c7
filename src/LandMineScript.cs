/*
 * Holds Inspector references to a blast object and a temp array; Update is empty.
 */
using UnityEngine;

public class LandMineScript : MonoBehaviour
{
	public GameObject blast;

	public GameObject[] temp;

	private void Update()
	{
	}
}
