// Stand-ins for the car assets: the car controller's shared settings (RCC_Settings), and the
// statistics of the IRDS car asset, which know the player's car.
using UnityEngine;

public class RCC_Settings
{
    public static readonly RCC_Settings Instance = new RCC_Settings();
    public bool useSteeringWheelForSteering;
    public bool useAccelerometerForSteering;
}

public class IRDSStatistics : MonoBehaviour
{
    public static IRDSCar GetCurrentCar()
    {
        return FindObjectOfType<IRDSCar>();
    }
}

/// <summary>
/// The player's car; its angles are in degrees.
/// </summary>
public class IRDSCar : MonoBehaviour
{
    public float Pitch, Heading, Roll;

    /// <summary>
    /// Puts the car back on its wheels, keeping its heading.
    /// </summary>
    public void FlipCar()
    {
        Pitch = 0;
        Roll = 0;
        Engine.Print("Car back on its wheels, heading " + Heading);
    }
}
