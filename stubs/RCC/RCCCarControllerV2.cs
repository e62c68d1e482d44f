// Stand-in for Realistic Car Controller's RCCCarControllerV2: the player vehicle's controller.
// Plain and deterministic, no wheel physics: each fixed step it reads the gas, brake, steer and
// handbrake inputs (the RCCMobileButtons touch buttons if the scene has them, or the "Vertical",
// "Horizontal" and "Jump" axes), changes the speed at a fixed rate, turns the body and sets the
// Rigidbody's velocity along the body's forward axis. In reverse gear (the game's gear button,
// PlayManager.GearUp false) the gas drives backwards.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    // Tuning; VehicleUpdates.GetConfig writes these from the vehicle's upgrade levels.
    public float engineTorque = 5000f;        // acceleration is engineTorque / 2500 m/s^2 (2 m/s^2 at 5000)
    public float brake = 6500f;               // braking is brake / 1000 m/s^2 (6.5 m/s^2 at 6500)
    public float maxspeed = 100f;             // top speed, km/h
    public float highspeedsteerAngle = 20f;   // wheel angle at full steer, degrees

    public bool engineRunning;
    public bool headLightsOn;
    public bool steeringWheelControl;
    public bool useAccelerometerForSteer;

    // Reported state.
    public float speed;                       // km/h, never negative
    public bool reversing;

    const float AccelerationPerUnit = 1f / 2500f;  // m/s^2 per unit of engineTorque
    const float BrakingPerUnit = 1f / 1000f;       // m/s^2 per unit of brake
    const float CoastDeceleration = 1f;       // m/s^2 with no input
    const float MaxReverseSpeed = 20f;        // km/h
    const float ReverseDelay = 1f;            // seconds of brake at standstill before reversing
    const float WheelBase = 6f;               // metres, sets the turn rate
    const float Stopped = 0.01f;              // m/s

    Rigidbody body;
    RCCMobileButtons buttons;
    float brakeHeldAtStandstill;

    void Awake()
    {
        body = GetComponent<Rigidbody>();
    }

    // The engine button: starts a stopped engine and stops a running one.
    public void KillOrStartEngine()
    {
        engineRunning = !engineRunning;
    }

    void FixedUpdate()
    {
        if (!body)
        {
            return;
        }
        // A kinematic or position-frozen body (held by the game, or the handbrake button) stands.
        if (body.isKinematic || (body.constraints & RigidbodyConstraints.FreezePosition) == RigidbodyConstraints.FreezePosition)
        {
            body.velocity = Vector3.zero;
            speed = 0f;
            reversing = false;
            brakeHeldAtStandstill = 0f;
            return;
        }

        if (!buttons)
        {
            buttons = FindObjectOfType<RCCMobileButtons>();
        }
        float gas = Mathf.Max(Pressed(buttons ? buttons.gasButton : null), Mathf.Clamp(Input.GetAxis("Vertical"), 0f, 1f));
        float brakeInput = Mathf.Max(Pressed(buttons ? buttons.brakeButton : null), Mathf.Clamp(-Input.GetAxis("Vertical"), 0f, 1f));
        float steer = Mathf.Clamp(Pressed(buttons ? buttons.rightButton : null) - Pressed(buttons ? buttons.leftButton : null) + Input.GetAxis("Horizontal"), -1f, 1f);
        bool handbrake = Pressed(buttons ? buttons.handbrakeButton : null) > 0f || Input.GetAxis("Jump") > 0f;
        if (!engineRunning)
        {
            gas = 0f;
        }

        float dt = Time.fixedDeltaTime;
        float accel = engineTorque * AccelerationPerUnit * dt;
        float decel = brake * BrakingPerUnit * dt;
        float coast = CoastDeceleration * dt;
        // Signed speed along the body's forward axis, m/s, as the body moves now.
        float v = transform.InverseTransformDirection(body.velocity).z;

        if (handbrake)
        {
            v = v > 0f ? Mathf.Max(0f, v - 2f * decel) : Mathf.Min(0f, v + 2f * decel);
            brakeHeldAtStandstill = 0f;
        }
        else if (PlayManager.instance && !PlayManager.instance.GearUp)
        {
            // Reverse gear: the gas brakes a forward roll, then drives backwards; the brake stops.
            float stop = Mathf.Max(brakeInput, v > Stopped ? gas : 0f);
            if (stop > 0f)
            {
                v = v > 0f ? Mathf.Max(0f, v - decel * stop) : Mathf.Min(0f, v + decel * stop);
            }
            else if (gas > 0f)
            {
                v -= accel * gas;
            }
            else
            {
                v = v > 0f ? Mathf.Max(0f, v - coast) : Mathf.Min(0f, v + coast);
            }
            brakeHeldAtStandstill = 0f;
        }
        else if (v > Stopped)
        {
            if (brakeInput > 0f)
            {
                v = Mathf.Max(0f, v - decel * brakeInput);
            }
            else if (gas > 0f)
            {
                v += accel * gas;
            }
            else
            {
                v = Mathf.Max(0f, v - coast);
            }
            brakeHeldAtStandstill = 0f;
        }
        else if (v < -Stopped)
        {
            if (gas > 0f)
            {
                v = Mathf.Min(0f, v + decel * gas);
            }
            else if (brakeInput > 0f && engineRunning)
            {
                v -= accel * brakeInput;
            }
            else
            {
                v = Mathf.Min(0f, v + coast);
            }
        }
        else
        {
            v = 0f;
            if (gas > 0f)
            {
                v = accel * gas;
                brakeHeldAtStandstill = 0f;
            }
            else if (brakeInput > 0f && engineRunning)
            {
                // Braking on at a standstill engages reverse after a short hold.
                brakeHeldAtStandstill += dt;
                if (brakeHeldAtStandstill >= ReverseDelay)
                {
                    v = -accel * brakeInput;
                }
            }
            else
            {
                brakeHeldAtStandstill = 0f;
            }
        }
        v = Mathf.Clamp(v, -MaxReverseSpeed / 3.6f, maxspeed / 3.6f);

        // Turn rate from a bicycle model: v * angle / wheel base (small angles), in degrees.
        float yaw = v * steer * highspeedsteerAngle / WheelBase * dt;
        if (yaw != 0f)
        {
            transform.RotateAround(transform.position, Vector3.up, yaw);
        }
        body.velocity = transform.forward * v;
        speed = Mathf.Abs(v) * 3.6f;
        reversing = v < 0f;
    }

    static float Pressed(GameObject button)
    {
        if (!button)
        {
            return 0f;
        }
        RCCUIController control = button.GetComponent<RCCUIController>();
        return control && control.pressing ? 1f : 0f;
    }
}
