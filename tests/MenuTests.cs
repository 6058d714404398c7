/*
 * Opens the main menu through Menu, often after seeding PlayerPrefs or the static LevelPanelOn
 * flag. The tests check how MainMenuScript turns saved settings into slider and toggle states,
 * stores new choices, locks and unlocks levels, and starts a level. Level loading is checked
 * through Engine.activeScene and the level manager.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void FirstRunOpensWithDefaultsAndRequestsAnInterstitial()
	{
		MainMenuScript menu = Menu();
		Assert.Equal(0.5f, menu.Music.value);
		Assert.Equal("Arrows", PlayerPrefs.GetString("Controls"));
		// A first run stores Arrows as the controls but leaves Gearbox empty, even though the
		// Automatic toggle is on.
		Assert.True(menu.Arrow_Toggle.isOn && menu.Automatic_Toggle.isOn && menu.Good_Toogle.isOn);
		Assert.Equal("", PlayerPrefs.GetString("Gearbox"));
		Assert.False(menu.LevelPanel.activeSelf);
		int shown = AdsShown;
		GoogleMobileAdsScript.Instance.ShowInterstitial();
		Assert.Equal(shown + 1, AdsShown);
	}

	[Fact]
	public void SavedSettingsSwitchTheirTogglesOnAndLevelPanelOnOpensTheLevels()
	{
		PlayerPrefs.SetFloat("Volume", 0.8f);
		PlayerPrefs.SetString("Controls", "Tilt");
		PlayerPrefs.SetString("Gearbox", "Manual");
		// LevelPanelOn is static and is set before Menu so the menu opens straight on the level
		// panel.
		MainMenuScript.LevelPanelOn = true;
		MainMenuScript menu = Menu();
		Assert.Equal(0.8f, menu.Music.value);
		Assert.True(menu.Tilt_Toggle.isOn && menu.manual_Toggle.isOn);
		Assert.False(menu.Arrow_Toggle.isOn || menu.Automatic_Toggle.isOn);
		Assert.True(menu.LevelPanel.activeSelf);
		Assert.False(menu.MainMenuPanel.activeSelf);
	}

	/// <summary>
	/// Each quality name maps to a quality level, and an unknown name falls back to level 3, Good.
	/// </summary>
	[Theory]
	[InlineData("Fastest", 0)]
	[InlineData("Fast", 1)]
	[InlineData("Beautiful", 4)]
	[InlineData("Fantastic", 5)]
	[InlineData("Ultra", 3)]
	public void SavedQualityIsAppliedAndAnUnknownOneFallsBackToGood(string quality, int level)
	{
		PlayerPrefs.SetString("Quality", quality);
		MainMenuScript menu = Menu();
		Assert.Equal(level, QualitySettings.GetQualityLevel());
		// The array is indexed by quality level, and index 2 has no toggle because no case maps
		// there.
		Toggle[] toggles = { menu.Fasest_Toogle, menu.Fast_Toogle, null, menu.Good_Toogle, menu.Beautiful_Toogle, menu.Fantastic_Toogle };
		Assert.True(toggles[level].isOn);
	}

	[Fact]
	public void MenuButtonsOpenPanelsSaveTheVolumeAndOpenStorePages()
	{
		MainMenuScript menu = Menu();
		menu.Settings();
		Assert.True(menu.SettingPanel.activeSelf);
		Assert.False(menu.MainMenuPanel.activeSelf);
		menu.Music.value = 0.3f;
		Engine.RunFrames(1);
		int shown = AdsShown;
		// Closing the settings saves the slider's 0.3 as Volume and counts one ad.
		menu.CloseSettingPanel();
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("Volume"));
		Assert.Equal(shown + 1, AdsShown);
		Assert.True(menu.MainMenuPanel.activeSelf && !menu.SettingPanel.activeSelf);
		menu.Play();
		Assert.True(menu.LevelPanel.activeSelf && !menu.MainMenuPanel.activeSelf);
		menu.RateUs();
		Assert.Contains("details?id=com.example.buildergame", Application.openedURL);
		menu.MoreGames();
		Assert.Contains("search?q=", Application.openedURL);
		menu.Quit();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void ToggleSwitchedOnStoresItsChoiceAndSwitchedOffStoresNothing()
	{
		MainMenuScript menu = Menu();
		// Switching a toggle off stores nothing, so the off calls leave the earlier choices in
		// place. Beautiful also applies quality level 4.
		menu.Steering(true);
		menu.TiltA(false);
		menu.ManualGear(true);
		menu.AutomaticGear(false);
		menu.Beautiful(true);
		menu.fastet(false);
		Assert.Equal("Steering", PlayerPrefs.GetString("Controls"));
		Assert.Equal("Manual", PlayerPrefs.GetString("Gearbox"));
		Assert.Equal("Beautiful", PlayerPrefs.GetString("Quality"));
		Assert.Equal(4, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void MenuMusicFollowsTheSliderEveryFrame()
	{
		MainMenuScript menu = Menu();
		// The menu copies the slider value into MusicMain within one frame.
		menu.Music.value = 0.2f;
		Engine.RunFrames(1);
		Assert.Equal(0.2f, menu.MusicMain.volume);
	}

	[Fact]
	public void LevelsUpToTheHighestUnlockedAreOpenAndLaterOnesLocked()
	{
		// With level 4 reached, buttons 1 to 4 are enabled and levels 5 to 10 show their first
		// child. After PlayerPrefs is cleared, only level 1 is open.
		PlayerPrefs.SetInt("jeepLevelCompleted", 4);
		MainMenuScript menu = Menu();
		menu.Play();
		Engine.RunFrames(1);
		for (int level = 1; level <= 10; level++)
		{
			Transform icon = menu.LevelPanel.transform.GetChild(level - 1);
			Assert.Equal(level <= 4, icon.GetComponent<Button>().enabled);
			Assert.Equal(level > 4, icon.GetChild(0).gameObject.activeSelf);
		}
		PlayerPrefs.DeleteAll();
		menu = Menu();
		menu.Play();
		Engine.RunFrames(1);
		Assert.True(menu.LevelPanel.transform.GetChild(0).GetComponent<Button>().enabled);
		Assert.False(menu.LevelPanel.transform.GetChild(1).GetComponent<Button>().enabled);
	}

	[Fact]
	public void LevelButtonStoresTheLevelAndTheLoadingPanelLoadsTheGame()
	{
		MainMenuScript menu = Menu();
		menu.Play();
		// Choosing level 7 stores it and swaps the level panel for the loading panel. One frame
		// later City_Scene is open with level index 6 active.
		menu.StartLevelNo(7);
		Assert.Equal(7, PlayerPrefs.GetInt("Level"));
		Assert.False(menu.LevelPanel.activeSelf);
		Assert.True(menu.loadingPanel.activeSelf);
		Engine.RunFrames(1);
		Assert.Equal("City_Scene", Engine.activeScene);
		Assert.True(Manager.Levels[6].activeSelf);
	}
}
