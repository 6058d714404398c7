/*
 * Each frame, enables this level button and hides its first child when level is at or below the
 * unlocked level; otherwise it disables the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelIconController : MonoBehaviour
{
	public int level;

	private int unlockedLevel;

	private void Start()
	{
		// Read only once here, so unlocks saved later in this scene show only after a reload.
		this.unlockedLevel = PlayerPrefs.GetInt("jeepLevelCompleted", 1);
	}

	private void Update()
	{
		if (this.level <= this.unlockedLevel)
		{
			base.GetComponent<Button>().enabled = true;
			if (base.transform.childCount > 0)
			{
				base.transform.GetChild(0).gameObject.SetActive(false);
			}
		}
		else
		{
			base.GetComponent<Button>().enabled = false;
		}
	}
}
