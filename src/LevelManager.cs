/*
 * Sets up the gameplay scene for the level number saved under the Level preference. Awake turns on
 * that level's root object and vehicle, points the camera at the vehicle, moves the car controller
 * instance to the level's spawn pose, loads the countdown into the Timer and applies the saved
 * steering mode. Start then types the level's objective into the notice text and hides the notice
 * panel eight seconds later. Level n reads index n - 1 of Levels, Pos, Rot and timer, so those
 * arrays need at least ten entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Root object per level, indexed by level number minus one; only the current level's entry is
    /// activated here.
    /// </summary>
    public GameObject[] Levels;
    /// <summary>
    /// Spawn position per level, same indexing as Levels; it is applied to the car controller
    /// instance.
    /// </summary>
    public Vector3[] Pos;
    /// <summary>
    /// Spawn rotation per level as local Euler angles, same indexing as Levels.
    /// </summary>
    public Vector3[] Rot;
    /// <summary>
    /// Levels 1, 2, 3 and 7 use index 0, levels 4, 5, 9 and 10 use index 1, level 6 uses index 4
    /// and level 8 uses index 6, so this array needs at least seven entries.
    /// </summary>
    public GameObject[] Vehicles;
    public GameObject Cameramain;
    /// <summary>
    /// Countdown per level with minutes in x and seconds in y; for example (3, 30) gives the Timer
    /// 3 minutes and 30 seconds.
    /// </summary>
    public Vector2[] timer;
    public AudioSource Music;
    public GameObject level3Truck;
    public GameObject notifyImage;
    /// <summary>
    /// Found in Awake so it is ready when Start calls ShowText.
    /// </summary>
    TypeWriterEffect tEffect;
    public GameObject nText;
    void Awake()
    {
        tEffect = FindObjectOfType<TypeWriterEffect>();
        // Reads the stored volume with the menu's default of 0.5.
        Music.volume = PlayerPrefs.GetFloat("Volume", 0.5f);
        // Takes the first Camera found in the scene, which must carry an RCCCarCamera for the
        // player-car assignments below.
        Cameramain = FindObjectOfType<Camera>().gameObject;
        // A missing Level key reads as 0, which matches no branch, so this method then activates
        // no level or vehicle and leaves the timer unchanged.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            // Only level 1 resets the saved brick count to zero each time the scene starts.
            PlayerPrefs.SetInt("BrickCount", 0);
            Vehicles[0].SetActive(true);
            Cameramain.GetComponent<RCCCarCamera>().playerCar = Vehicles[0].transform;
            Levels[0].gameObject.SetActive(true);
            // The spawn pose is written to the controller's static Instance, so the vehicle
            // activated above must be that instance for the pose to land on it.
            RCCCarControllerV2.Instance.transform.position = Pos[0];
            RCCCarControllerV2.Instance.transform.localEulerAngles = Rot[0];
            // Both lookups target the same Timer; x becomes minutes and y becomes seconds.
            FindObjectOfType<Timer>().minutes = timer[0].x;
            FindObjectOfType<Timer>().seconds = timer[0].y;

        }
        if (PlayerPrefs.GetInt("Level") == 2)
        {
            Vehicles[0].SetActive(true);
            Cameramain.GetComponent<RCCCarCamera>().playerCar = Vehicles[0].transform;
            Levels[1].gameObject.SetActive(true);
            RCCCarControllerV2.Instance.transform.position = Pos[1];
            RCCCarControllerV2.Instance.transform.localEulerAngles = Rot[1];
            FindObjectOfType<Timer>().minutes = timer[1].x;
            FindObjectOfType<Timer>().seconds = timer[1].y;

        }
        if (PlayerPrefs.GetInt("Level") == 3)
        {
            Vehicles[0].SetActive(true);
            Cameramain.GetComponent<RCCCarCamera>().playerCar = Vehicles[0].transform;
            Levels[2].gameObject.SetActive(true);
            RCCCarControllerV2.Instance.transform.position = Pos[2];
            RCCCarControllerV2.Instance.transform.localEulerAngles = Rot[2];
            // Level 3 also enables a separate truck object alongside the player's vehicle.
            level3Truck.SetActive(true);
            FindObjectOfType<Timer>().minutes = timer[2].x;
            FindObjectOfType<Timer>().seconds = timer[2].y;

        }
        if (PlayerPrefs.GetInt("Level") == 4)
        {
            Vehicles[1].SetActive(true);
            Cameramain.GetComponent<RCCCarCamera>().playerCar = Vehicles[1].transform;
            Levels[3].gameObject.SetActive(true);
            RCCCarControllerV2.Instance.transform.position = Pos[3];
            RCCCarControllerV2.Instance.transform.localEulerAngles = Rot[3];
            FindObjectOfType<Timer>().minutes = timer[3].x;
            FindObjectOfType<Timer>().seconds = timer[3].y;

        }
        if (PlayerPrefs.GetInt("Level") == 5)
        {
            Vehicles[1].SetActive(true);
            Cameramain.GetComponent<RCCCarCamera>().playerCar = Vehicles[1].transform;
            Levels[4].gameObject.SetActive(true);
            RCCCarControllerV2.Instance.transform.position = Pos[4];
            RCCCarControllerV2.Instance.transform.localEulerAngles = Rot[4];
            FindObjectOfType<Timer>().minutes = timer[4].x;
            FindObjectOfType<Timer>().seconds = timer[4].y;

        }
        if (PlayerPrefs.GetInt("Level") == 6)
        {
            // Level 6 switches to the vehicle at index 4.
            Vehicles[4].SetActive(true);
            Cameramain.GetComponent<RCCCarCamera>().playerCar = Vehicles[4].transform;
            Levels[5].gameObject.SetActive(true);
            RCCCarControllerV2.Instance.transform.position = Pos[5];
            RCCCarControllerV2.Instance.transform.localEulerAngles = Rot[5];
            FindObjectOfType<Timer>().minutes = timer[5].x;
            FindObjectOfType<Timer>().seconds = timer[5].y;

        }
        if (PlayerPrefs.GetInt("Level") == 7)
        {
            Vehicles[0].SetActive(true);
            Cameramain.GetComponent<RCCCarCamera>().playerCar = Vehicles[0].transform;
            Levels[6].gameObject.SetActive(true);
            RCCCarControllerV2.Instance.transform.position = Pos[6];
            RCCCarControllerV2.Instance.transform.localEulerAngles = Rot[6];
            FindObjectOfType<Timer>().minutes = timer[6].x;
            FindObjectOfType<Timer>().seconds = timer[6].y;

        }
        if (PlayerPrefs.GetInt("Level") == 8)
        {
            // Level 8 switches to the vehicle at index 6.
            Vehicles[6].SetActive(true);
            Cameramain.GetComponent<RCCCarCamera>().playerCar = Vehicles[6].transform;
            Levels[7].gameObject.SetActive(true);
            RCCCarControllerV2.Instance.transform.position = Pos[7];
            RCCCarControllerV2.Instance.transform.localEulerAngles = Rot[7];
            FindObjectOfType<Timer>().minutes = timer[7].x;
            FindObjectOfType<Timer>().seconds = timer[7].y;

        }
        if (PlayerPrefs.GetInt("Level") == 9)
        {
            Vehicles[1].SetActive(true);
            Cameramain.GetComponent<RCCCarCamera>().playerCar = Vehicles[1].transform;
            Levels[8].gameObject.SetActive(true);
            RCCCarControllerV2.Instance.transform.position = Pos[8];
            RCCCarControllerV2.Instance.transform.localEulerAngles = Rot[8];
            FindObjectOfType<Timer>().minutes = timer[8].x;
            FindObjectOfType<Timer>().seconds = timer[8].y;

        }
        if (PlayerPrefs.GetInt("Level") == 10)
        {
            Vehicles[1].SetActive(true);
            Cameramain.GetComponent<RCCCarCamera>().playerCar = Vehicles[1].transform;
            Levels[9].gameObject.SetActive(true);
            RCCCarControllerV2.Instance.transform.position = Pos[9];
            RCCCarControllerV2.Instance.transform.localEulerAngles = Rot[9];
            FindObjectOfType<Timer>().minutes = timer[9].x;
            FindObjectOfType<Timer>().seconds = timer[9].y;

        }
        // Steering mode comes from the menu's Controls preference: Arrows turns off both wheel and
        // tilt steering, Steering turns on the wheel, Tilt turns on accelerometer steering; any
        // other value leaves the controller's own settings untouched.
        if (PlayerPrefs.GetString("Controls") == "Arrows")
        {
            RCCCarControllerV2.Instance.gameObject.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            RCCCarControllerV2.Instance.gameObject.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;

        }
        else if (PlayerPrefs.GetString("Controls") == "Steering")
        {
            RCCCarControllerV2.Instance.gameObject.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
            RCCCarControllerV2.Instance.gameObject.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;

        }
        else if (PlayerPrefs.GetString("Controls") == "Tilt")
        {
            RCCCarControllerV2.Instance.gameObject.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            RCCCarControllerV2.Instance.gameObject.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;

        }

        // Mobile input is turned on for every control mode, including when none of the branches
        // above matched.
        RCCCarControllerV2.Instance.mobileController = true;
    }

    void Update()
    {

    }
    /// <summary>
    /// Runs after Awake, so tEffect and the level set-up above are already in place when the
    /// objective text starts typing.
    /// </summary>
    void Start()
    {
        // Each level shows its own objective through the typewriter effect on nText's Text; a
        // Level of 0 or above 10 shows nothing and never schedules offText, leaving the notice
        // panel visible.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            tEffect.ShowText("Pull down the walls and clear the site of old warehouse. ", nText.GetComponent<Text>());
            // Invoke finds the method by name, so renaming offText stops the notice from hiding;
            // the 8-second delay runs on scaled game time.
            Invoke("offText", 8);
        }
        if (PlayerPrefs.GetInt("Level") == 2)
        {
            tEffect.ShowText("Load the truck with concrete and drive it to the construction site. ", nText.GetComponent<Text>());
            Invoke("offText", 8);
        }
        if (PlayerPrefs.GetInt("Level") == 3)
        {
            tEffect.ShowText("Load heavy crane on the trailer and drive it to the destination. ", nText.GetComponent<Text>());
            Invoke("offText", 8);
        }
        if (PlayerPrefs.GetInt("Level") == 4)
        {
            tEffect.ShowText("Load the pipes from the factory with in given time. ", nText.GetComponent<Text>());
            Invoke("offText", 8);
        }
        if (PlayerPrefs.GetInt("Level") == 5)
        {
            tEffect.ShowText("Load wooden blocks on the trailer with in given time", nText.GetComponent<Text>());
            Invoke("offText", 8);
        }
        if (PlayerPrefs.GetInt("Level") == 6)
        {
            tEffect.ShowText("Drive trailer to the construction site with in time. ", nText.GetComponent<Text>());
            Invoke("offText", 8);
        }
        if (PlayerPrefs.GetInt("Level") == 7)
        {
            tEffect.ShowText("Clear the ground by loading mud in the truck ", nText.GetComponent<Text>());
            Invoke("offText", 8);
        }
        if (PlayerPrefs.GetInt("Level") == 8)
        {
            tEffect.ShowText("Crush the rocks and build the road with in given time. ", nText.GetComponent<Text>());
            Invoke("offText", 8);
        }
        if (PlayerPrefs.GetInt("Level") == 9)
        {
            tEffect.ShowText("Move containers to the construction site of bridge", nText.GetComponent<Text>());
            Invoke("offText", 8);
        }
        if (PlayerPrefs.GetInt("Level") == 10)
        {
            tEffect.ShowText("Build temporary bridge on river with the help of containers.  ", nText.GetComponent<Text>());
            Invoke("offText", 8);
        }
    }

    /// <summary>
    /// Only notifyImage is hidden; nText is not touched here.
    /// </summary>
    void offText()
    {
        notifyImage.SetActive(false);
    }
}
