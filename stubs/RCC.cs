// Stand-in for the car controller asset (RCC v2), written from its callers in the game's scripts. The car's
// physics do not run here: speed and reversing are handed in as the physics would report them.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	/// <summary>The controller enabled last: the car in the player's hands.</summary>
	public static RCCCarControllerV2 Instance;

	public bool automaticGear = true;

	public bool steeringWheelControl;

	public bool useAccelerometerForSteer;

	public bool mobileController;

	public float handbrakeInput;

	public bool Brake;

	public float speed;

	public bool reversing;

	public int currentGear;

	public int totalGears = 6;

	private void OnEnable()
	{
		Instance = this;
	}

	public void GearUp()
	{
		if (currentGear < totalGears - 1)
		{
			currentGear++;
		}
	}

	public void GearDown()
	{
		if (currentGear > 0)
		{
			currentGear--;
		}
	}
}

public class RCCCarCamera : MonoBehaviour
{
	public Transform playerCar;

	public float distance;

	public float height;
}

public class RCCCarCameraConfig : MonoBehaviour
{
}
