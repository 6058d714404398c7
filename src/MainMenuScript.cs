/*
 * Runs the main menu: Start restores saved volume, gearbox, control and quality choices into the
 * UI toggles and applies the quality level, and the toggle callbacks write new choices back to
 * PlayerPrefs for the gameplay scene to read. Panel buttons swap between the main, settings and
 * level panels, and StartLevelNo stores the chosen level and shows the loading panel. An
 * interstitial ad is requested on start and shown, then re-requested, when the settings panel
 * closes.
 */
using UnityEngine;
using UnityEngine.UI;


public class MainMenuScript : MonoBehaviour
{
    public GameObject SettingPanel;
    public GameObject LevelPanel;
    public GameObject MainMenuPanel;
    public GameObject loadingPanel;
    public Slider Music;
    public AudioSource MusicMain;
    public Toggle Steering_Toggle;
    public Toggle Tilt_Toggle;
    public Toggle Arrow_Toggle;
    public Toggle Automatic_Toggle;
    public Toggle manual_Toggle;
    public Toggle Fasest_Toogle;
    public Toggle Fast_Toogle;
    public Toggle Good_Toogle;
    public Toggle Beautiful_Toogle;
    public Toggle Fantastic_Toogle;

    /// <summary>
    /// Static, so it keeps its value across scene loads; when set, Start opens straight onto the
    /// level panel.
    /// </summary>
    public static bool LevelPanelOn ;

    void Start()
    {
        Music.maxValue = 1;
        // LevelManager and GameManagerScript read this key with the same default of 0.5.
        Music.value = PlayerPrefs.GetFloat("Volume",0.5f);
        // An empty Controls value means none was saved yet; it is stored as Arrows so this menu
        // and the level scene both see a valid mode.
        if (PlayerPrefs.GetString("Controls") == string.Empty)
        { PlayerPrefs.SetString("Controls", "Arrows"); }
        // No saved gearbox and Automatic both select the automatic toggle; the empty case is not
        // written back to PlayerPrefs.
        if (PlayerPrefs.GetString("Gearbox") == string.Empty)
        {
            Automatic_Toggle.isOn = true;
        }
        else if (PlayerPrefs.GetString("Gearbox") == "Automatic")
        {
            Automatic_Toggle.isOn = true;
        }
        else if (PlayerPrefs.GetString("Gearbox") == "Manual")
        {
            manual_Toggle.isOn = true;
        }

        if (PlayerPrefs.GetString("Controls") == "Arrows")
        {
            Arrow_Toggle.isOn = true;
        }
        else if (PlayerPrefs.GetString("Controls") == "Steering")
        {
            Steering_Toggle.isOn = true;
        }
        else if (PlayerPrefs.GetString("Controls") == "Tilt")
        {
            Tilt_Toggle.isOn = true;
        }
        // Quality names map to levels Fastest 0, Fast 1, Good 3, Beautiful 4 and Fantastic 5; any
        // other value, including none saved, falls to Good, and level 2 is never chosen.
        if (PlayerPrefs.GetString("Quality") == "Fastest")
        {
           Fasest_Toogle.isOn = true;
            QualitySettings.SetQualityLevel(0,true);
            

        }
        else if (PlayerPrefs.GetString("Quality") == "Fast")
        {
            Fast_Toogle.isOn = true;
            QualitySettings.SetQualityLevel(1,true);
        }
        else if (PlayerPrefs.GetString("Quality") == "Beautiful")
        {
            Beautiful_Toogle.isOn = true;
            QualitySettings.SetQualityLevel(4,true);
        }
        else if (PlayerPrefs.GetString("Quality") == "Fantastic")
        {
            Fantastic_Toogle.isOn = true;
            QualitySettings.SetQualityLevel(5,true);
        }
        else
        {
            Good_Toogle.isOn = true;
            QualitySettings.SetQualityLevel(3,true);
        }
        if (LevelPanelOn)
        {
            LevelPanel.SetActive(true);
            MainMenuPanel.SetActive(false);

        }
        GoogleMobileAdsScript.Instance.RequestInterstitial ();
    }

    void Update()
    {
        // The slider drives the music volume live each frame; the value is saved only when the
        // settings panel closes.
        MusicMain.volume = Music.value;
    }

    public void Play()
    {
        LevelPanel.gameObject.SetActive(true);
        MainMenuPanel.gameObject.SetActive(false);
    }

    public void Settings()
    {
        SettingPanel.gameObject.SetActive(true);
        MainMenuPanel.gameObject.SetActive(false);
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void CloseSettingPanel()
    {
        // Shows the loaded interstitial, then requests the next one so another is ready for the
        // following close.
        GoogleMobileAdsScript.Instance.ShowInterstitial ();
        GoogleMobileAdsScript.Instance.RequestInterstitial ();
        SettingPanel.gameObject.SetActive(false);
        MainMenuPanel.gameObject.SetActive(true);
        PlayerPrefs.SetFloat("Volume", MusicMain.volume);
    }

    /// <summary>
    /// Each toggle callback acts only on true, so a toggle turning off writes nothing and the
    /// setting of the toggle turning on stands.
    /// </summary>
    public void TiltA(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Controls", "Tilt");
        }
    }
    public void Steering(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Controls", "Steering");
        }
    }
    public void Arrows(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Controls", "Arrows");
        }
    }

    public void AutomaticGear(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Gearbox", "Automatic");
        }
    }
    public void ManualGear(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Gearbox", "Manual");
        }
    }
    public void fastet(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Quality", "Fastest");
            QualitySettings.SetQualityLevel(0);
        }
    }
    public void Fast(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Quality", "Fast");
            QualitySettings.SetQualityLevel(1);
        }
    }
    public void Good(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Quality", "Good");
            QualitySettings.SetQualityLevel(3);
        }
    }
    public void Beautiful(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Quality", "Beautiful");
            QualitySettings.SetQualityLevel(4);
        }
    }
    public void Fantastic(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Quality", "Fantastic");
            QualitySettings.SetQualityLevel(5);
        }
    }
    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.buildergame&hl=en");
    }
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/search?q=ExampleGameStudio");
    }
    /// <summary>
    /// Stores the level number that LevelManager reads in the gameplay scene; this method only
    /// swaps panels.
    /// </summary>
    public void StartLevelNo(int n)
    {
        PlayerPrefs.SetInt("Level", n);
        LevelPanel.SetActive(false);
        loadingPanel.SetActive(true);
    }
}
