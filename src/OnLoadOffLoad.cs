/*
 * Handles a pickup zone (StartingPoint) and a drop-off zone for the car: entering brakes the car,
 * and once it stands below speed 2 the cargo is loaded or unloaded. Levels 5, 7 and 10 do this by
 * filling and then draining the Fuel slider over time; other levels toggle the luggage object at
 * once. DisableBrakeFunc only clears EnableBrake, and the next OnTriggerStay then releases the
 * handbrake, so the release follows that call by one physics step.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnLoadOffLoad : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives a scene reload; Start resets it to false.
    /// </summary>
    public static bool BusIsOnStop;
    public bool EnableBrake;
    public bool StartingPoint;
    public GameObject luggage;
    private int levelNo = 0;
    public Slider Fuel;
    public GameObject P1S;
    public GameObject P1D;

    void Start()
    {
        BusIsOnStop = false;
        levelNo = PlayerPrefs.GetInt("Level");
        if (PlayerPrefs.GetInt("Level") == 5 || PlayerPrefs.GetInt("Level") == 7 || PlayerPrefs.GetInt("Level") == 10)
        {
            Fuel.gameObject.SetActive(true);
        }
        else { }
    }

    void Update()
    {
    }

    void OnTriggerEnter(Collider col)
    {
        if (StartingPoint)
        {
            if (col.GetComponent<RCCCarControllerV2>())
            {
                RCCCarControllerV2.Instance.handbrakeInput = 1;
                RCCCarControllerV2.Instance.Brake = true;
                BusIsOnStop = true;
                EnableBrake = true;
            }
        }
        else if (col.GetComponent<RCCCarControllerV2>())
        {
            RCCCarControllerV2.Instance.handbrakeInput = 1;
            RCCCarControllerV2.Instance.Brake = true;
            BusIsOnStop = true;
            EnableBrake = true;
        }               
    }

    void OnTriggerStay(Collider col)
    {
        if (StartingPoint)
        {
            if (col.GetComponent<RCCCarControllerV2>() && EnableBrake)
            {
                print("Start Point");
                RCCCarControllerV2.Instance.handbrakeInput = 1;
                RCCCarControllerV2.Instance.Brake = true;
                BusIsOnStop = true;
                if (RCCCarControllerV2.Instance.speed < 2)
                {
                    // Fuel levels 5, 7 and 10 fill the slider by Time.deltaTime per step; equality
                    // with maxValue holds because the Slider clamps value to its range.
                    if (levelNo == 5 || levelNo == 7 || levelNo == 10)
                    {
                        Fuel.value += Time.deltaTime;
                        print(Fuel.value);
                        if (Fuel.value == Fuel.maxValue)
                        {
                            print(Fuel.value);
                            Invoke("DisableBrakeFunc", .1f);
                            P1D.SetActive(true);
                            P1S.transform.GetChild(0).gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        // Other levels load at once: the luggage appears and the drop-off P1D is
                        // revealed in the same step.
                        luggage.SetActive(true);
                        P1D.SetActive(true);
                        Invoke("DisableBrakeFunc", .1f);
                        P1S.transform.GetChild(0).gameObject.SetActive(false);
                    }
                }
            }
            else if (!EnableBrake)
            {
                print("Endpoint");
                RCCCarControllerV2.Instance.handbrakeInput = 0;
                RCCCarControllerV2.Instance.Brake = false;
            }
        }
        else
        {
            if (col.GetComponent<RCCCarControllerV2>() && EnableBrake)
            {
                RCCCarControllerV2.Instance.handbrakeInput = 1;
                RCCCarControllerV2.Instance.Brake = true;
                BusIsOnStop = true;
                if (RCCCarControllerV2.Instance.speed < 2)
                {
                    if (levelNo == 5 || levelNo == 7 || levelNo == 10)
                    {
                        Fuel.value -= Time.deltaTime;

                        if (Fuel.value == Fuel.minValue)
                        {
                            print("Fuel unLoaded Successfully");
                            GameManagerScript.Instance.LevelCompleteFunc();
                            // Freezing time with timeScale 0 also holds back the scaled-time
                            // Invoke until time resumes.
                            Time.timeScale = 0;
                            Invoke("DisableBrakeFunc", .1f);
                        }
                    }
                    else
                    {
                        luggage.SetActive(false);
                        GameManagerScript.Instance.LevelCompleteFunc();
                        Time.timeScale = 0;
                        Invoke("DisableBrakeFunc", .1f);
                    }
                }
            }
            else if (!EnableBrake)
            {
                RCCCarControllerV2.Instance.handbrakeInput = 0;
                RCCCarControllerV2.Instance.Brake = false;
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (StartingPoint)
        {
            // Any collider leaving the start zone turns off P1S's BoxCollider, so the pickup
            // cannot run twice; the brake is released only for the car.
            P1S.GetComponent<BoxCollider>().enabled = false;
            if (col.GetComponent<RCCCarControllerV2>())
            {
                RCCCarControllerV2.Instance.handbrakeInput = 0;
                RCCCarControllerV2.Instance.Brake = false;
                BusIsOnStop = false;
            }
        }
    }
    void DisableBrakeFunc()
    {
        EnableBrake = false;
    }
}
