/*
 * Counts boxes set down at this trigger. Each time the tagged object arrives while its carried box
 * is shown, the carried box is hidden and the next placed box is shown. The sixth placement
 * completes the level two seconds later.
 */
using UnityEngine;

public class BoxDestinationScript : MonoBehaviour
{
	public GameObject jeck;

	public GameObject jeckBox;

	public GameObject[] boxes;

	/// <summary>
	/// Static, so it is shared by all instances; each Start resets it to zero.
	/// </summary>
	public static int count;

	private void Start()
	{
		BoxDestinationScript.count = 0;
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "jeck")
		{
			if (this.jeckBox.activeSelf)
			{
				this.jeck.GetComponent<Animator>().Play("JeckDown");
				if (BoxDestinationScript.count < 6)
				{
					this.jeckBox.SetActive(false);
					// boxes needs at least six entries, because the count indexes it before
					// incrementing.
					this.boxes[BoxDestinationScript.count].SetActive(true);
					BoxDestinationScript.count++;
					if (BoxDestinationScript.count >= 6)
					{
						base.Invoke("LevelComp", 2f);
					}
				}
			}
		}
	}

	private void LevelComp()
	{
		GameManagerScript.Instance.LevelCompleteFunc();
	}
}
