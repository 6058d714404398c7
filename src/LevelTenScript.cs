/*
 * Drives a two-leg load-and-deliver cycle with trigger zones and a Fuel slider: in a StartingPoint
 * zone the stopped car fills the slider, in a destination zone it empties it, and each full or
 * empty slider reveals the next pickup or drop-off object or finishes the level. Each zone holds
 * the handbrake while EnableBrake is set and releases it through DisableBrakeFunc once its step is
 * done.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelTenScript : MonoBehaviour
{
    public bool EnableBrake;
    public bool StartingPoint;
    public Slider Fuel;
    private int TimeToDisable;
    public GameObject P1S;
    public GameObject P1D;
    public GameObject P2S;
    public GameObject P2D;
    public bool levelComplete;
    public bool startpoint1;

    void Start()
    {
        TimeToDisable = 10;
        Fuel.gameObject.SetActive(true);
    }

    void Update()
    {
    }

    /// <summary>
    /// A destination zone brakes for any collider entering, while a starting zone brakes only for
    /// an RCCCarControllerV2.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (StartingPoint)
        {
            if (col.GetComponent<RCCCarControllerV2>())
            {
                RCCCarControllerV2.Instance.handbrakeInput = 1;
                RCCCarControllerV2.Instance.Brake = true;
                EnableBrake = true;
            }
        }
        else
        {
            RCCCarControllerV2.Instance.handbrakeInput = 1;
            RCCCarControllerV2.Instance.Brake = true;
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
                // Below speed 2 the slider rises by Time.deltaTime per physics step, so with a 0
                // to 5 range it fills in about five seconds; equality with maxValue works because
                // the Slider clamps value to its range.
                if (RCCCarControllerV2.Instance.speed < 2)
                {
                    Fuel.value += Time.deltaTime;
                    if (Fuel.value == Fuel.maxValue)
                    {
                        // startpoint1 marks the first pickup, which opens destination P1D;
                        // otherwise the second pickup opens P2D and closes P1D.
                        if (startpoint1)
                        {
                            // OnTriggerStay keeps rescheduling this while the slider sits at its
                            // maximum, until the call clears EnableBrake 0.1 s later.
                            Invoke("DisableBrakeFunc", .1f);
                            P1D.SetActive(true);
                            P1S.transform.GetChild(0).gameObject.SetActive(false);
                        }
                        else
                        {
                            Invoke("DisableBrakeFunc", .1f);
                            P2D.SetActive(true);
                            P1D.SetActive(false);
                            P2S.transform.GetChild(0).gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
        else
        {
            if (col.GetComponent<RCCCarControllerV2>() && EnableBrake)
            {
                print("EnableBrake");
                RCCCarControllerV2.Instance.handbrakeInput = 1;
                RCCCarControllerV2.Instance.Brake = true;
                if (RCCCarControllerV2.Instance.speed < 2)
                {
                    Fuel.value -= Time.deltaTime;
                    if (Fuel.value == Fuel.minValue)
                    {
                        // levelComplete false marks the first drop-off, which opens pickup P2S;
                        // true marks the last drop-off, which ends the level.
                        if (!levelComplete)
                        {
                            Invoke("DisableBrakeFunc", .1f);
                            print("Level Complete . .  .!!! Game End");
                            P2S.SetActive(true);
                            P1S.SetActive(false);
                            P1D.transform.GetChild(0).gameObject.SetActive(false);
                        }
                        else
                        {
                            GameManagerScript.Instance.LevelCompleteFunc();
                            // Invoke waits on scaled time, so with timeScale at 0 the brake
                            // release runs only once time resumes.
                            Time.timeScale = 0;
                            Invoke("DisableBrakeFunc", .1f);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns off this zone's own BoxCollider after the car leaves, so each zone is used once.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.GetComponent<RCCCarControllerV2>())
        {
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }

    void DisableBrakeFunc()
    {
        EnableBrake = false;
        RCCCarControllerV2.Instance.handbrakeInput = 0;
        RCCCarControllerV2.Instance.Brake = false;
    }
}
