using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes, "MainMenu" and "City_Scene", built as the scene files would hold them: the objects
/// and components that the scripts' fields name, wired as in the editor. Blank objects stand in for art.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("MainMenu", BuildMainMenu);
		Engine.AddScene("City_Scene", BuildCity);
	}

	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent == null ? null : parent.transform;
		o.SetActive(active);
		return o;
	}

	public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	private static void BuildMainMenu()
	{
		MainMenuScript menu = Add<MainMenuScript>("MenuManager");
		GameObject canvas = Obj("Canvas");
		menu.MainMenuPanel = Obj("MainMenuPanel", canvas);
		menu.SettingPanel = Obj("SettingPanel", canvas, false);
		menu.LevelPanel = Obj("LevelPanel", canvas, false);
		menu.loadingPanel = Obj("LoadingPanel", canvas, false);
		menu.loadingPanel.AddComponent<LoadingScript>();
		menu.Music = Add<Slider>("Volume", menu.SettingPanel);
		menu.MusicMain = Add<AudioSource>("MenuMusic");
		menu.Arrow_Toggle = Add<Toggle>("Arrows", menu.SettingPanel);
		menu.Steering_Toggle = Add<Toggle>("Steering", menu.SettingPanel);
		menu.Tilt_Toggle = Add<Toggle>("Tilt", menu.SettingPanel);
		menu.Automatic_Toggle = Add<Toggle>("Automatic", menu.SettingPanel);
		menu.manual_Toggle = Add<Toggle>("Manual", menu.SettingPanel);
		menu.Fasest_Toogle = Add<Toggle>("Fastest", menu.SettingPanel);
		menu.Fast_Toogle = Add<Toggle>("Fast", menu.SettingPanel);
		menu.Good_Toogle = Add<Toggle>("Good", menu.SettingPanel);
		menu.Beautiful_Toogle = Add<Toggle>("Beautiful", menu.SettingPanel);
		menu.Fantastic_Toogle = Add<Toggle>("Fantastic", menu.SettingPanel);
		for (int level = 1; level <= 10; level++)
		{
			GameObject icon = Obj("Level" + level, menu.LevelPanel);
			icon.AddComponent<Button>();
			icon.AddComponent<LevelIconController>().level = level;
			Obj("Lock", icon);
		}
		Add<GoogleMobileAdsScript>("GoogleMobileAds").interstitialAdID = "menu-interstitial";
	}

	private static void BuildCity()
	{
		RCCCarCamera camera = Add<RCCCarCamera>("Main Camera");
		camera.gameObject.AddComponent<Camera>();
		camera.distance = 7f;
		camera.height = 4f;

		LevelManager manager = Add<LevelManager>("LevelManager");
		manager.Music = manager.gameObject.AddComponent<AudioSource>();
		string[] vehicles = { "Crane", "Forklift", "Vehicle 3", "Vehicle 4", "Trailer Truck", "Vehicle 6", "Road Plougher" };
		manager.Vehicles = new GameObject[vehicles.Length];
		for (int i = 0; i < vehicles.Length; i++)
		{
			manager.Vehicles[i] = Vehicle(vehicles[i], false);
		}
		manager.level3Truck = Vehicle("Truck", false);
		manager.level3Truck.GetComponent<RCCCarControllerV2>().enabled = false;
		manager.level3Truck.GetComponent<Rigidbody>().isKinematic = true;
		manager.level3Truck.AddComponent<RCCCarCameraConfig>();
		manager.Levels = new GameObject[10];
		manager.Pos = new Vector3[10];
		manager.Rot = new Vector3[10];
		manager.timer = new Vector2[10];
		for (int i = 0; i < 10; i++)
		{
			manager.Levels[i] = Obj("Level" + (i + 1), null, false);
			manager.Pos[i] = new Vector3(100f * i, 0.5f, -40f + 10f * i);
			manager.Rot[i] = new Vector3(0f, 90f * (i % 4), 0f);
			manager.timer[i] = new Vector2(2 + i % 3, 30 * (i % 2));
		}
		manager.notifyImage = Obj("Notice");
		manager.nText = Obj("NoticeText", manager.notifyImage);
		manager.nText.AddComponent<Text>();
		Add<TypeWriterEffect>("TypeWriter");
		Add<Timer>("Timer").timerText = Add<Text>("TimerText");
		Add<ArrowDirection>("Arrow");

		GameManagerScript game = Add<GameManagerScript>("GameManager");
		game.GameOver = Obj("GameOverPanel", null, false);
		game.LevelComplete = Obj("LevelCompletePanel", null, false);
		game.PausePanel = Obj("PausePanel", null, false);
		game.Music_Source = Add<AudioSource>("GameMusic");
		game.s1 = new Sprite { name = "MusicOn" };
		game.s2 = new Sprite { name = "MusicOff" };
		game.Music_btn = Add<Button>("MusicButton");
		game.Music_btn.gameObject.AddComponent<Image>();
		game.gearUp = Add<Button>("GearUp");
		game.gearDown = Add<Button>("GearDown");
		game.gearBox = Add<Image>("GearBox");
		game.CraneUp = Obj("CraneUp");
		game.CraneUp.AddComponent<CraneScript>().crane = manager.Vehicles[0];
		game.CraneDown = Obj("CraneDown");
		game.CraneDown.AddComponent<CraneScript>().crane = manager.Vehicles[0];
		game.jeckUp = Obj("JackUp");
		game.jeckUp.AddComponent<JeckScript>().forkLift = manager.Vehicles[1];
		game.jeckDown = Obj("JackDown");
		game.jeckDown.AddComponent<JeckScript>().forkLift = manager.Vehicles[1];
		game.rccCamera = camera;
		game.rewardedAdID = "game-rewarded";
		game.ResultText = Add<Text>("ResultText", null, false);
		Add<GoogleMobileAdsScript>("GoogleMobileAds").interstitialAdID = "game-interstitial";
	}

	/// <summary>A drivable vehicle: its controller, body and collider, with its animated parts under its first child.</summary>
	public static GameObject Vehicle(string name, bool active = true)
	{
		GameObject vehicle = Obj(name, null, active);
		vehicle.AddComponent<RCCCarControllerV2>();
		vehicle.AddComponent<Rigidbody>();
		vehicle.AddComponent<BoxCollider>();
		GameObject body = Obj("Body", vehicle);
		for (int i = 0; i < 6; i++)
		{
			Add<Animator>("Part" + i, body);
		}
		return vehicle;
	}
}
