using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part for one level: from the menu into the level, to Game Over, the reward and
/// back to the menu. Every rule runs in the game's scripts; this only presses and prints.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		int level = args.Length > 0 ? int.Parse(args[0]) : 1;
		Scenes.Register();
		PlayerPrefs.SetInt("jeepLevelCompleted", level);

		SceneManager.LoadScene("MainMenu");
		MainMenuScript menu = UnityEngine.Object.FindObjectOfType<MainMenuScript>();
		menu.Play();
		Engine.RunFrames(1);
		Console.WriteLine("Main menu: open levels " + string.Join(" ", Enumerable.Range(0, 10)
			.Select(i => menu.LevelPanel.transform.GetChild(i).GetComponent<Button>())
			.Where(b => b.enabled).Select(b => b.GetComponent<LevelIconController>().level)));

		menu.StartLevelNo(level);
		Console.WriteLine("Level " + level + " pressed: loading panel shown = " + menu.loadingPanel.activeSelf);
		Engine.RunFrames(1);
		Timer timer = UnityEngine.Object.FindObjectOfType<Timer>();
		RCCCarControllerV2 car = RCCCarControllerV2.Instance;
		Console.WriteLine("Scene " + Engine.activeScene + ": " + car.name + " at " + car.transform.position
			+ ", heading " + car.transform.eulerAngles.y + ", time limit " + Clock(timer));

		LevelManager manager = UnityEngine.Object.FindObjectOfType<LevelManager>();
		int frames = 0;
		for (; manager.notifyImage.activeSelf; frames++)
		{
			Engine.RunFrames(1);
		}
		Console.WriteLine("Goal: \"" + manager.nText.GetComponent<Text>().text + "\"");
		Console.WriteLine("Notice hidden after " + (frames * Engine.frameStep).ToString("0.0") + " s, clock at " + timer.timerText.text);

		GameManagerScript game = GameManagerScript.Instance;
		for (frames = 0; !game.GameOver.activeSelf; frames++)
		{
			Engine.RunFrames(1);
		}
		Console.WriteLine("Clock shows " + timer.timerText.text + " after " + (frames * Engine.frameStep).ToString("0") + " s more: Game Over shown = " + game.GameOver.activeSelf + ", time scale " + Time.timeScale);

		game.ShowRewardedVideoAds();
		Console.WriteLine("Reward video: \"" + game.ResultText.text + "\", timer " + Clock(timer) + ", Game Over shown = " + game.GameOver.activeSelf + ", time scale " + Time.timeScale);
		Engine.RunFrames(150);
		Console.WriteLine("3 s later: message shown = " + game.ResultText.gameObject.activeSelf + ", clock at " + timer.timerText.text);

		game.MainMenu();
		Engine.RunFrames(1);
		menu = UnityEngine.Object.FindObjectOfType<MainMenuScript>();
		Console.WriteLine("Main menu pressed: scene " + Engine.activeScene + ", main panel shown = " + menu.MainMenuPanel.activeSelf + ", level panel shown = " + menu.LevelPanel.activeSelf);
	}

	private static string Clock(Timer timer)
	{
		return timer.minutes + ":" + timer.seconds.ToString("00");
	}
}
