using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the level's time limit down in scaled time, so it stands still while the game is paused,
/// and shows it as m:ss. Reaching 0:00 brings Game Over once; the reward sets a new time and starts
/// it again.
/// </summary>
public class Timer : MonoBehaviour
{
	public float minutes;

	public float seconds;

	public Text timerText;

	private void Update()
	{
		if (this.minutes > 0f || this.seconds > 0f)
		{
			this.seconds -= Time.deltaTime;
			if (this.seconds < 0f && this.minutes > 0f)
			{
				this.minutes--;
				this.seconds += 60f;
			}
			if (this.minutes <= 0f && this.seconds <= 0f)
			{
				this.seconds = 0f;
				GameManagerScript.Instance.GameOverFunc();
			}
		}
		this.timerText.text = string.Format("{0}:{1:00}", (int)this.minutes, (int)this.seconds);
	}
}
