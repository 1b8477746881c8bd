// Stands in for the vehicle-physics car asset's car controller: a plain kinematic car driven by the on-screen
// pedals and the steering that RCC_Settings picks. Speed in km/h; it moves its transform, no physics forces.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public enum IndicatorsOn { Off, Right, Left }

    public const string STEERING_JOYSTICK = "RightJoystick";

    public float speed;
    public float maxspeed = 180f;
    public bool canControl = true;
    public bool engineRunning = true;
    public float throttleInput;
    public float brakeInput;
    public float steerInput;
    public IndicatorsOn indicatorsOn = IndicatorsOn.Off;

    // km/h per second, and degrees per second at full lock.
    const float ACCELERATION = 25f, BRAKING = 60f, HANDBRAKING = 80f, ROLLING_FRICTION = 5f, STEER_RATE = 60f;

    float handbrakeInput;
    Rigidbody _rigidbody;

    void Awake()
    {
        _rigidbody = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        if (canControl && engineRunning)
        {
            throttleInput = UIInput.INPUTThrottle;
            brakeInput = UIInput.INPUTBrake;
            handbrakeInput = UIInput.INPUTHandbrake;
            steerInput = Mathf.Clamp(ReadSteering(), -1f, 1f);
        }
        else
        {
            throttleInput = 0f;
            handbrakeInput = 0f;
            steerInput = 0f;
        }

        float dt = Time.deltaTime;
        speed += (throttleInput * ACCELERATION - brakeInput * BRAKING - handbrakeInput * HANDBRAKING - ROLLING_FRICTION) * dt;
        speed = Mathf.Clamp(speed, 0f, maxspeed);

        // Turns faster as the car gets going, at the full rate from 20 km/h.
        float yaw = steerInput * STEER_RATE * Mathf.Clamp01(speed / 20f) * dt;
        transform.rotation = transform.rotation * Quaternion.Euler(0f, yaw, 0f);
        transform.position += transform.forward * (speed / 3.6f) * dt;

        if (_rigidbody != null)
        {
            _rigidbody.velocity = transform.forward * (speed / 3.6f);
        }
    }

    float ReadSteering()
    {
        RCC_Settings settings = RCC_Settings.Instance;
        if (settings.useSteeringWheelForSteering)
        {
            return UIInput.INPUTSteeringWheel;
        }
        if (settings.useAccelerometerForSteering)
        {
            return Input.acceleration.x;
        }
        if (settings.useJoystickForSteering)
        {
            return UltimateJoystick.GetPosition(STEERING_JOYSTICK).x;
        }
        return (UIInput.INPUTLeft ? -1f : 0f) + (UIInput.INPUTRight ? 1f : 0f);
    }
}
