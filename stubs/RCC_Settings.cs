// Stand-in for the car controller's settings asset: its two steering flags.
public class RCC_Settings {
    public static RCC_Settings Instance = new RCC_Settings();

    public bool useAccelerometerForSteering, useSteeringWheelForSteering;
}
