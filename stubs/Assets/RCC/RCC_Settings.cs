// Stands in for the vehicle-physics car asset's settings object: the steering and gear options the game sets.
public class RCC_Settings
{
    static RCC_Settings s_Instance;

    public static RCC_Settings Instance
    {
        get { return s_Instance ?? (s_Instance = new RCC_Settings()); }
    }

    public static RCC_Settings instance
    {
        get { return Instance; }
    }

    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
    public bool useJoystickForSteering;
    public bool useAutomaticGear = true;
    public bool dontUseAnyParticleEffects;
}
