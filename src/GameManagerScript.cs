/*
 * Runs the scene's game flow and UI. Start registers the static Instance other scripts call, picks
 * control buttons from the saved level and gearbox setting, and begins loading a rewarded video.
 * Game over, level complete and pause freeze time and show an ad. A reward from either ad source
 * resets the Timer, hides the game-over panel and resumes time. Update applies the music toggle
 * each frame.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManagerScript : MonoBehaviour
{
	public GameObject GameOver;

	public GameObject LevelComplete;

	public GameObject PausePanel;

	/// <summary>
	/// Assigned in Start; scene objects reach this manager through it.
	/// </summary>
	public static GameManagerScript Instance;

	public AudioSource Music_Source;

	/// <summary>
	/// 0 means music on and 1 means muted; Music increments it and Update wraps values above 1 back
	/// to 0.
	/// </summary>
	private int MusicCounter;

	public Sprite s1;

	public Sprite s2;

	public Button Music_btn;

	private int gear;

	private int unlockedLevel;

	/// <summary>
	/// The level being played, read from Level with a default of 1; LevelCompleteFunc increments it
	/// when it saves.
	/// </summary>
	private int level;

	public Button gearUp;

	public Button gearDown;

	public Image gearBox;

	public GameObject jeckUp;

	public GameObject jeckDown;

	public GameObject CraneUp;

	public GameObject CraneDown;

	public RCCCarCamera rccCamera;

	private RewardBasedVideoAd rewardBasedVideo;

	public string rewardedAdID;

	public Text ResultText;

	/// <summary>
	/// Starts true, so the first Camera call switches to the far preset.
	/// </summary>
	private bool cameraNear = true;

	private bool AdhasShown;

	/// <summary>
	/// Lets LevelCompleteFunc unlock at most one level per scene load.
	/// </summary>
	private bool once;

	private void Start()
	{
		this.MusicCounter = 0;
		GameManagerScript.Instance = this;
		this.unlockedLevel = PlayerPrefs.GetInt("jeepLevelCompleted", 1);
		this.level = PlayerPrefs.GetInt("Level", 1);
		// Levels 1, 2, 3 and 7 show the crane buttons, and 4, 5, 9 and 10 show the jeckUp and
		// jeckDown buttons. Other levels leave both sets as the scene has them.
		if (this.level == 1 || this.level == 2 || this.level == 3 || this.level == 7)
		{
			this.CraneUp.SetActive(true);
			this.CraneDown.SetActive(true);
			this.jeckUp.SetActive(false);
			this.jeckDown.SetActive(false);
		}
		else if (this.level == 4 || this.level == 5 || this.level == 9 || this.level == 10)
		{
			this.CraneUp.SetActive(false);
			this.CraneDown.SetActive(false);
			this.jeckUp.SetActive(true);
			this.jeckDown.SetActive(true);
		}
		// An unset or other Gearbox value changes neither the controller's gear mode nor the gear
		// buttons.
		if (PlayerPrefs.GetString("Gearbox") == "Automatic")
		{
			RCCCarControllerV2.Instance.automaticGear = true;
			this.gearUp.gameObject.SetActive(false);
			this.gearDown.gameObject.SetActive(false);
			this.gearBox.gameObject.SetActive(false);
		}
		else if (PlayerPrefs.GetString("Gearbox") == "Manual")
		{
			RCCCarControllerV2.Instance.automaticGear = false;
			this.gearUp.gameObject.SetActive(true);
			this.gearDown.gameObject.SetActive(true);
			this.gearBox.gameObject.SetActive(true);
		}
		this.once = false;
		this.rewardBasedVideo = RewardBasedVideoAd.Instance;
		this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
		this.RequestRewardBasedVideo();
	}

	private void Update()
	{
		if (this.MusicCounter == 0)
		{
			// With no stored "Volume" entry, the menu's default of 0.5 is used.
			this.Music_Source.volume = PlayerPrefs.GetFloat("Volume", 0.5f);
			this.Music_btn.image.sprite = this.s1;
		}
		else if (this.MusicCounter == 1)
		{
			this.Music_Source.volume = 0f;
			this.Music_btn.image.sprite = this.s2;
		}
		// Example: pressing Music while muted makes the counter 2, which matches neither branch.
		// It is reset to 0 here, and the volume comes back on the next frame.
		if (this.MusicCounter > 1)
		{
			this.MusicCounter = 0;
		}
	}

	public void GameOverFunc()
	{
		Time.timeScale = 0f;
		this.GameOver.gameObject.SetActive(true);
		this.ShowAds();
	}

	public void LevelCompleteFunc()
	{
		// Time stays frozen until Restart, MainMenu or Next set it back to 1.
		Time.timeScale = 0f;
		// Unlocks only when the current level is at or past the unlocked one. Example: unlocked 3
		// and playing 3 saves 4; replaying level 2 saves nothing. The pre-increment also changes
		// this.level.
		if (this.unlockedLevel <= this.level && !this.once)
		{
			PlayerPrefs.SetInt("jeepLevelCompleted", ++this.level);
			this.once = true;
		}
		// Unity Ads is tried first; otherwise the interstitial from GoogleMobileAdsScript is shown
		// and the next one requested.
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
		else
		{
			GoogleMobileAdsScript.Instance.ShowInterstitial();
			GoogleMobileAdsScript.Instance.RequestInterstitial();
		}
		this.LevelComplete.gameObject.SetActive(true);
	}

	public void Restart()
	{
		UnityEngine.Debug.Log("Inside Restart");
		Time.timeScale = 1f;
		SceneManager.LoadScene("City_Scene");
	}

	public void MainMenu()
	{
		Time.timeScale = 1f;
		MainMenuScript.LevelPanelOn = false;
		SceneManager.LoadScene("MainMenu");
	}

	public void Next()
	{
		Time.timeScale = 1f;
		MainMenuScript.LevelPanelOn = true;
		SceneManager.LoadScene("MainMenu");
	}

	public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.loadergame&hl=en");
	}

	public void Pause()
	{
		Time.timeScale = 0f;
		this.PausePanel.gameObject.SetActive(true);
		this.ShowAds();
	}

	public void Camera()
	{
		// Toggles between a far preset (distance 15, height 8) and a near preset (distance 7,
		// height 4).
		if (this.cameraNear)
		{
			this.rccCamera.GetComponent<RCCCarCamera>().distance = 15f;
			this.rccCamera.GetComponent<RCCCarCamera>().height = 8f;
			this.cameraNear = false;
		}
		else
		{
			this.rccCamera.GetComponent<RCCCarCamera>().distance = 7f;
			this.rccCamera.GetComponent<RCCCarCamera>().height = 4f;
			this.cameraNear = true;
		}
	}

	public void Music()
	{
		this.MusicCounter++;
	}

	public void Resume()
	{
		Time.timeScale = 1f;
		this.PausePanel.gameObject.SetActive(false);
	}

	public void GearUp()
	{
		RCCCarControllerV2.Instance.GetComponent<RCCCarControllerV2>().GearUp();
	}

	public void GearDown()
	{
		RCCCarControllerV2.Instance.GetComponent<RCCCarControllerV2>().GearDown();
	}

	private void ShowAds()
	{
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
		else
		{
			GoogleMobileAdsScript.Instance.ShowInterstitial();
			GoogleMobileAdsScript.Instance.RequestInterstitial();
		}
	}

	public void RequestRewardBasedVideo()
	{
		this.rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), this.rewardedAdID);
	}

	public void ShowRewardedVideoAds()
	{
		// Tries the Google rewarded video first, then Unity's rewardedVideo placement. If neither
		// is ready, a message shows and Setoff hides it two seconds later.
		if (this.rewardBasedVideo.IsLoaded())
		{
			this.rewardBasedVideo.Show();
			// A new rewarded video is requested right after showing, so the next call may find one
			// loaded.
			this.RequestRewardBasedVideo();
		}
		else if (Advertisement.IsReady("rewardedVideo"))
		{
			Advertisement.Show("rewardedVideo", new ShowOptions
			{
				resultCallback = this.HandleShowResult
			});
		}
		else
		{
			this.ResultText.gameObject.SetActive(true);
			this.ResultText.text = "Sorry,the ad is not available";
			base.Invoke("Setoff", 2f);
		}
	}

	private void HandleShowResult(ShowResult result)
	{
		// Only a finished Unity view gives the reward; skipped and failed views change nothing.
		switch (result)
		{
		case ShowResult.Finished:
			this.GiveReward();
			this.ResultText.gameObject.SetActive(true);
			break;
		case ShowResult.Skipped:
			break;
		case ShowResult.Failed:
			break;
		}
	}

	private void GiveReward()
	{
		this.ResultText.text = "Great, you have been rewarded with extra time";
		base.Invoke("Setoff", 2f);
		// Extra time is given by setting the scene's Timer, found by type, to 1 minute 2 seconds.
		UnityEngine.Object.FindObjectOfType<Timer>().minutes = 1f;
		UnityEngine.Object.FindObjectOfType<Timer>().seconds = 2f;
		this.GameOver.SetActive(false);
		Time.timeScale = 0.9999f;
	}

	/// <summary>
	/// The same reward as GiveReward for the Google ad's reward event. It turns the message on
	/// itself, because this path bypasses HandleShowResult.
	/// </summary>
	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		this.ResultText.gameObject.SetActive(true);
		this.ResultText.text = "Great, you have been rewarded with extra time";
		base.Invoke("Setoff", 2f);
		UnityEngine.Object.FindObjectOfType<Timer>().minutes = 1f;
		UnityEngine.Object.FindObjectOfType<Timer>().seconds = 2f;
		this.GameOver.SetActive(false);
		Time.timeScale = 0.9999f;
	}

	/// <summary>
	/// Runs two seconds after a message is shown, hiding it and clearing AdhasShown.
	/// </summary>
	private void Setoff()
	{
		this.ResultText.gameObject.SetActive(false);
		this.AdhasShown = false;
	}
}
