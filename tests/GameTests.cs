/*
 * Starts gameplay levels through Play's helpers and checks what the level manager and
 * GameManagerScript set up and how the in-game buttons behave. Each test starts a level with Game
 * and often seeds PlayerPrefs first, since the scene reads them while loading. It then advances
 * frames or game time before asserting. Ad counts are compared with a snapshot of AdsShown taken
 * just before the action, so ads shown earlier in the same test do not matter. Where a test still
 * needs time to pass after a game over, it resets Time.timeScale itself.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class GameTests : Play
{
	/// <summary>
	/// Each row gives the level, the index into manager.Vehicles expected to become the player car,
	/// and the stored control scheme with the steering-wheel and tilt flags it should produce.
	/// Levels 4, 5, 9 and 10 share vehicle 1, and every row expects the mobile controller on.
	/// </summary>
	[Theory]
	[InlineData(1, 0, "Arrows", false, false)]
	[InlineData(2, 0, "Steering", true, false)]
	[InlineData(3, 0, "Tilt", false, true)]
	[InlineData(4, 1, "Arrows", false, false)]
	[InlineData(5, 1, "Arrows", false, false)]
	[InlineData(6, 4, "Arrows", false, false)]
	[InlineData(7, 0, "Arrows", false, false)]
	[InlineData(8, 6, "Arrows", false, false)]
	[InlineData(9, 1, "Arrows", false, false)]
	[InlineData(10, 1, "Arrows", false, false)]
	public void SceneLoadSetsUpTheLevel(int level, int vehicle, string controls, bool wheel, bool tilt)
	{
		// BrickCount is seeded with 20 so the check below can tell a reset from an untouched
		// value.
		PlayerPrefs.SetInt("BrickCount", 20);
		PlayerPrefs.SetString("Controls", controls);
		Game(level);
		// The manager's per-level arrays are zero-based, so level n reads index n - 1.
		LevelManager manager = Manager;
		Assert.Same(manager.Vehicles[vehicle].GetComponent<RCCCarControllerV2>(), Car);
		Assert.True(manager.Levels[level - 1].activeSelf);
		Assert.Same(Car.transform, Object.FindObjectOfType<RCCCarCamera>().playerCar);
		Assert.Equal(manager.Pos[level - 1], Car.transform.position);
		Assert.Equal(manager.Rot[level - 1], Car.transform.localEulerAngles);
		Timer timer = Object.FindObjectOfType<Timer>();
		// The timer is compared in total seconds to one decimal place: a stored entry of (2, 30)
		// must give minutes * 60 + seconds = 150.
		Assert.Equal(manager.timer[level - 1].x * 60 + manager.timer[level - 1].y, timer.minutes * 60 + timer.seconds, 1);
		Assert.Equal(level == 3, manager.level3Truck.activeSelf);
		// Only level 1 clears the brick counter to 0, and every other level keeps the seeded 20.
		Assert.Equal(level == 1 ? 0 : 20, PlayerPrefs.GetInt("BrickCount"));
		Assert.Equal(wheel, Car.steeringWheelControl);
		Assert.Equal(tilt, Car.useAccelerometerForSteer);
		Assert.True(Car.mobileController);
	}

	[Fact]
	public void GoalTextIsTypedOutAndTheNoticeHidesEightSecondsLater()
	{
		Game(4);
		Text notice = Manager.nText.GetComponent<Text>();
		Seconds(1f);
		// xUnit's StartsWith takes the expected prefix first, so the text typed so far must be a
		// prefix of the full goal sentence. After one second it should hold between 10 and 30
		// characters.
		Assert.StartsWith(notice.text, "Load the pipes from the factory with in given time. ");
		Assert.InRange(notice.text.Length, 10, 30);
		// At 7.5 seconds the whole sentence is shown and the image is still up. By 8.1 seconds the
		// image is hidden.
		Seconds(6.5f);
		Assert.Equal("Load the pipes from the factory with in given time. ", notice.text);
		Assert.True(Manager.notifyImage.activeSelf);
		Seconds(0.6f);
		Assert.False(Manager.notifyImage.activeSelf);
	}

	[Fact]
	public void CountdownRunsStandsStillWhilePausedAndEndsInGameOverOnce()
	{
		GameManagerScript game = Game(1);
		Timer timer = Object.FindObjectOfType<Timer>();
		// The display is checked as text, so its format matters as much as the value.
		Seconds(1.5f);
		Assert.Equal("1:58", timer.timerText.text);
		// Five seconds of pause must leave the display unchanged.
		game.Pause();
		Seconds(5f);
		Assert.Equal("1:58", timer.timerText.text);
		game.Resume();
		// Forcing the clock to 0:01 makes it reach zero within the next 1.1 seconds.
		timer.minutes = 0f;
		timer.seconds = 1f;
		Assert.False(game.GameOver.activeSelf);
		int shown = AdsShown;
		Seconds(1.1f);
		// Game over stops time, so the scale is forced back to 1 for one more second. The display
		// must stay at 0:00, and AdsShown must rise by exactly one, which fails if the timer fires
		// game over again while it keeps running.
		Time.timeScale = 1f;
		Seconds(1f);
		Assert.Equal("0:00", timer.timerText.text);
		Assert.True(game.GameOver.activeSelf);
		Assert.Equal(shown + 1, AdsShown);
	}

	[Fact]
	public void CraneOrJackButtonsByLevelAndTheGearboxSetting()
	{
		// The gearbox preference is read on load, so it is set before Game.
		PlayerPrefs.SetString("Gearbox", "Manual");
		GameManagerScript game = Game(7);
		Assert.True(game.CraneUp.activeSelf && game.CraneDown.activeSelf);
		Assert.False(game.jeckUp.activeSelf || game.jeckDown.activeSelf);
		Assert.True(game.gearUp.gameObject.activeSelf && game.gearBox.gameObject.activeSelf);
		Assert.False(Car.automaticGear);
		// With a manual box, two shifts up and one down must leave gear 1.
		game.GearUp();
		game.GearUp();
		game.GearDown();
		Assert.Equal(1, Car.currentGear);

		// An automatic box hides every gear button and turns automaticGear on.
		PlayerPrefs.SetString("Gearbox", "Automatic");
		game = Game(10);
		Assert.True(game.jeckUp.activeSelf && game.jeckDown.activeSelf);
		Assert.False(game.CraneUp.activeSelf || game.CraneDown.activeSelf);
		Assert.False(game.gearUp.gameObject.activeSelf || game.gearDown.gameObject.activeSelf || game.gearBox.gameObject.activeSelf);
		Assert.True(Car.automaticGear);

		// Level 8 is the one level here that shows both the crane and the jack buttons.
		game = Game(8);
		Assert.True(game.CraneUp.activeSelf && game.jeckUp.activeSelf);
	}

	[Fact]
	public void MusicPlaysAtTheMenusDefaultVolumeAndTheButtonMutesIt()
	{
		// Both volumes are checked after a frame, and both start at the menu's default of 0.5.
		GameManagerScript game = Game(1);
		Engine.RunFrames(1);
		Assert.Equal(0.5f, Manager.Music.volume);
		Assert.Equal(0.5f, game.Music_Source.volume);
		// Music toggles: the first call mutes the source and shows sprite s2, and the second
		// restores 0.5 and sprite s1.
		game.Music();
		Engine.RunFrames(1);
		Assert.Equal(0f, game.Music_Source.volume);
		Assert.Same(game.s2, game.Music_btn.image.sprite);
		game.Music();
		Engine.RunFrames(2);
		Assert.Equal(0.5f, game.Music_Source.volume);
		Assert.Same(game.s1, game.Music_btn.image.sprite);
	}

	[Fact]
	public void PauseStopsTimeAndShowsAnAdAndResumeRunsIt()
	{
		GameManagerScript game = Game(2);
		int shown = AdsShown;
		// Pausing counts one ad and sets the scale to 0, and resuming sets it back to 1.
		game.Pause();
		Assert.True(game.PausePanel.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(shown + 1, AdsShown);
		game.Resume();
		Assert.False(game.PausePanel.activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void CameraButtonSwitchesBetweenNearAndFar()
	{
		GameManagerScript game = Game(2);
		// The first press switches to the far view (distance 15, height 8) and the second back to
		// the near view (7, 4).
		game.Camera();
		Assert.Equal((15f, 8f), (game.rccCamera.distance, game.rccCamera.height));
		game.Camera();
		Assert.Equal((7f, 4f), (game.rccCamera.distance, game.rccCamera.height));
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextLevelOnceAndOnlyFromTheHighestReached()
	{
		// jeepLevelCompleted holds the highest unlocked level. Completing level 3 while it holds 3
		// raises it to 4, and a second completion leaves it at 4.
		PlayerPrefs.SetInt("jeepLevelCompleted", 3);
		GameManagerScript game = Game(3);
		int shown = AdsShown;
		game.LevelCompleteFunc();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(game.LevelComplete.activeSelf);
		Assert.Equal(shown + 1, AdsShown);
		Assert.Equal(4, PlayerPrefs.GetInt("jeepLevelCompleted"));
		game.LevelCompleteFunc();
		Assert.Equal(4, PlayerPrefs.GetInt("jeepLevelCompleted"));

		// Completing level 2, which is below the stored 4, changes nothing. While the video
		// placement is ready, completion adds nothing to AdsShown.
		game = Game(2);
		Advertisement.readyPlacements.Add("video");
		shown = AdsShown;
		game.LevelCompleteFunc();
		Assert.Equal(4, PlayerPrefs.GetInt("jeepLevelCompleted"));
		Assert.Equal(shown, AdsShown);
	}

	[Fact]
	public void GameOverStopsTimeAndShowsThePanelAndAnAd()
	{
		GameManagerScript game = Game(5);
		int shown = AdsShown;
		game.GameOverFunc();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(game.GameOver.activeSelf);
		Assert.Equal(shown + 1, AdsShown);
	}

	[Fact]
	public void RestartMainMenuAndNextLoadTheirScenes()
	{
		// Restarting from game over must bring the scale back to 1, create a new GameManagerScript
		// instance and activate level 4 (index 3) again.
		GameManagerScript game = Game(4);
		game.GameOverFunc();
		game.Restart();
		Engine.RunFrames(1);
		Assert.Equal(1f, Time.timeScale);
		Assert.NotSame(game, GameManagerScript.Instance);
		Assert.True(Manager.Levels[3].activeSelf);

		// MainMenu opens the menu on its main panel, while Next after a completed level opens it
		// on the level panel.
		GameManagerScript.Instance.MainMenu();
		Engine.RunFrames(1);
		MainMenuScript menu = Object.FindObjectOfType<MainMenuScript>();
		Assert.True(menu.MainMenuPanel.activeSelf && !menu.LevelPanel.activeSelf);

		game = Game(4);
		game.LevelCompleteFunc();
		game.Next();
		Engine.RunFrames(1);
		menu = Object.FindObjectOfType<MainMenuScript>();
		Assert.Equal(1f, Time.timeScale);
		Assert.True(menu.LevelPanel.activeSelf && !menu.MainMenuPanel.activeSelf);
	}

	[Fact]
	public void RewardedVideoHidesGameOverAndGivesOneMinuteTwo()
	{
		// A reward after game over sets the clock to 1:02, hides the panel and lets time run
		// again. The result message hides within 2.1 seconds, and a rewarded video is loaded again
		// afterwards.
		GameManagerScript game = Game(6);
		game.GameOverFunc();
		game.ShowRewardedVideoAds();
		Timer timer = Object.FindObjectOfType<Timer>();
		Assert.Equal((1f, 2f), (timer.minutes, timer.seconds));
		Assert.False(game.GameOver.activeSelf);
		Assert.True(Time.timeScale > 0f);
		Assert.Equal("Great, you have been rewarded with extra time", Shown(game.ResultText));
		Seconds(2.1f);
		Assert.False(game.ResultText.gameObject.activeSelf);
		Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
	}

	[Fact]
	public void WithNoVideoLoadedUnityAdsRewardsAndWithNeitherTheAdIsNotAvailable()
	{
		GameManagerScript game = Game(6);
		// An empty ad id and a fresh request leave no rewarded video loaded, so the Unity Ads
		// rewardedVideo placement must grant the same reward instead.
		game.rewardedAdID = "";
		game.RequestRewardBasedVideo();
		Advertisement.readyPlacements.Add("rewardedVideo");
		game.GameOverFunc();
		game.ShowRewardedVideoAds();
		Assert.False(game.GameOver.activeSelf);
		Assert.Equal(1f, Object.FindObjectOfType<Timer>().minutes);
		Assert.Equal("Great, you have been rewarded with extra time", Shown(game.ResultText));

		Seconds(2.1f);
		// With no placement ready either, game over stays up and the apology is shown.
		Advertisement.readyPlacements.Clear();
		game.GameOverFunc();
		game.ShowRewardedVideoAds();
		Assert.True(game.GameOver.activeSelf);
		Assert.Equal("Sorry,the ad is not available", Shown(game.ResultText));
		// Game over stopped time, so the scale is restored so that the message's 2.1-second
		// timeout can elapse.
		Time.timeScale = 1f;
		Seconds(2.1f);
		Assert.False(game.ResultText.gameObject.activeSelf);
	}

	[Fact]
	public void RateUsOpensTheStorePage()
	{
		Game(1).RateUs();
		Assert.Contains("details?id=com.example.loadergame", Application.openedURL);
	}

	[Fact]
	public void CraneAndJackButtonsPlayTheirAnimations()
	{
		// Each button plays its clip on that level's vehicle: level 1 uses vehicle 0 with the
		// crane, and level 4 uses vehicle 1 with the jack.
		GameManagerScript game = Game(1);
		game.CraneUp.GetComponent<CraneScript>().upCrane();
		Assert.Equal("craneUp", Part(Manager.Vehicles[0], 1).playing);
		game.CraneDown.GetComponent<CraneScript>().downCrane();
		Assert.Equal("craneDown", Part(Manager.Vehicles[0], 1).playing);
		game = Game(4);
		game.jeckUp.GetComponent<JeckScript>().UpJeck();
		Assert.Equal("JeckUp", Part(Manager.Vehicles[1], 1).playing);
		game.jeckDown.GetComponent<JeckScript>().DownJeck();
		Assert.Equal("JeckDown", Part(Manager.Vehicles[1], 1).playing);
	}
}
