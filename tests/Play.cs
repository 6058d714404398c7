/*
 * Sets up tests that drive the game's menu and city scenes. The constructor resets saved prefs,
 * time scale, the level panel flag, ready ad placements and scene registration, so each test
 * starts from the same state. Helpers load a scene and run one frame before tests read objects,
 * and they fake physics messages by sending them straight to a target. Tests run one at a time
 * because this setup resets shared static state.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from a fresh run: no saved game, time running, the example's scenes registered.</summary>
public abstract class Play
{
	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		MainMenuScript.LevelPanelOn = false;
		Advertisement.readyPlacements.Clear();
		Scenes.Register();
	}

	protected static MainMenuScript Menu()
	{
		SceneManager.LoadScene("MainMenu");
		Engine.RunFrames(1);
		return UnityEngine.Object.FindObjectOfType<MainMenuScript>();
	}

	protected static GameManagerScript Game(int level)
	{
		// The level is stored before the load, so the scene can read it when its scripts start.
		PlayerPrefs.SetInt("Level", level);
		SceneManager.LoadScene("City_Scene");
		Engine.RunFrames(1);
		return GameManagerScript.Instance;
	}

	protected static LevelManager Manager => UnityEngine.Object.FindObjectOfType<LevelManager>();

	protected static RCCCarControllerV2 Car => RCCCarControllerV2.Instance;

	protected static void Seconds(float seconds)
	{
		// The seconds are turned into whole frames: with a step of 0.02, 1.5 seconds gives 75
		// frames.
		Engine.RunFrames((int)Math.Round(seconds / Engine.frameStep));
	}

	/// <summary>A blank object with a collider, as the physics would see it.</summary>
	protected static Collider Body(string tag = "Untagged", int layer = 0, bool active = true)
	{
		GameObject o = Scenes.Obj(tag, null, active);
		o.tag = tag;
		o.layer = layer;
		return o.AddComponent<BoxCollider>();
	}

	/// <summary>Hands in a trigger or collision message, as the physics would send it.</summary>
	protected static void Send(Component target, string message, Component other)
	{
		target.gameObject.SendMessage(message, other.GetComponent<Collider>());
	}

	protected static void Hit(Component target, GameObject other)
	{
		// The single default contact lets handlers that read the first contact point run.
		target.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = other, contacts = new[] { new ContactPoint() } });
	}

	protected static int AdsShown => InterstitialAd.shown;

	protected static bool Completed => GameManagerScript.Instance.LevelComplete.activeSelf;

	protected static Animator Part(GameObject vehicle, int index)
	{
		// Reaches the vehicle's first child, then that child's child at the given index.
		return vehicle.transform.GetChild(0).GetChild(index).GetComponent<Animator>();
	}

	/// <summary>
	/// Hidden text gives null, so a test can tell hidden text from empty text.
	/// </summary>
	protected static string Shown(Text text) => text.gameObject.activeSelf ? text.text : null;
}
