// Stand-in for the car controller asset RCC (RCC_CarControllerV3, RCC_Settings, RCC_Camera,
// RCC_Customization): plain values, no driving physics.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public int direction = 1;
    public float steeringDirection;
    public float velocityAngle;
    public Vector3 velocityDirection;
}

public class RCC_Settings
{
    public static readonly RCC_Settings instance = new RCC_Settings();
    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}

public class RCC_Camera : MonoBehaviour
{
}

public static class RCC_Customization
{
    public static void RepairCar(RCC_CarControllerV3 carController)
    {
        MonoBehaviour.print("RCC: " + carController.name + " repaired");
    }
}
