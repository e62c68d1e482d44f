/*
 * Reads player input each frame while AI is off and turns it into motor torque, steering angle and
 * brake torque. These are applied to every axle pair's wheel colliders, and the collider poses are
 * copied onto the wheel meshes. Afterwards the rigidbody's drag, angular drag and steering limit
 * are tuned from speed and forward acceleration. Center-of-mass placement is handed to
 * PhysicsManagerClass.instance, which must already be set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One axle: its two colliders and meshes, plus flags for whether it is driven, steers, or steers
/// opposite to the input.
/// </summary>
[Serializable]
public class Dot_Truck
{
    public WheelCollider leftWheel;
    public GameObject leftWheelMesh;
    public WheelCollider rightWheel;
    public GameObject rightWheelMesh;
    public bool motor;
    public bool steering;
    public bool reverseTurn;
    public bool Brake;
}

public class Dot_Truck_Controller : MonoBehaviour
{
    [Header("Car Controlls")]
	public float maxMotorTorque;
    public float maxSteeringAngle;
    public float maxspeed = 60f;
    public List<Dot_Truck> truck_Infos; 
    [Space(10)]
    public Rigidbody carRigidbody;
    public Transform COM;
    public Transform FrontLeftWheelTransform;
    public WheelCollider FrontLeftWheelCollider;
    public float speed;
    /// <summary>
    /// Keeps the inspector steering limit, because maxSteeringAngle is overwritten every frame from
    /// speed.
    /// </summary>
    private float defSteerAngle;
    private float acceleration;
    /// <summary>
    /// Forward (local z) velocity from the previous call, used to estimate acceleration.
    /// </summary>
    private float lastVelocity;
    private float motor, steering, brakeTorque;
    public bool MotorDrift;
    private Quaternion rot;
    private Vector3 pos;
    public float highspeedsteerAngle = 6F;
    public float highspeedsteerAngleAtspeed = 45F;
    [Space(10)]
    public bool AIActive = true;
    public bool UseAngularDrag, UseSteerLimit, UseRigidDrag;

    public void VisualizeWheel(Dot_Truck wheelPair)
	{
		// pos and rot are shared fields reused as out buffers for both wheels.
		wheelPair.leftWheel.GetWorldPose(out pos, out rot);
		wheelPair.leftWheelMesh.transform.position = pos;
		wheelPair.leftWheelMesh.transform.rotation = rot;

		wheelPair.rightWheel.GetWorldPose(out pos, out rot);
		wheelPair.rightWheelMesh.transform.position = pos;
		wheelPair.rightWheelMesh.transform.rotation = rot;
	}

    public void Start()
    {
        defSteerAngle = maxSteeringAngle;
    }

    public void Update()
    {
        if (AIActive == false)
        {
            Engine();
        }
        
    }

    void Engine()
	{
		motor = maxMotorTorque * Input.GetAxis ("Vertical");
		steering = maxSteeringAngle * Input.GetAxis ("Horizontal");

		// Any Jump input above the threshold below brakes with the full maxMotorTorque, not a
		// proportional amount.
		brakeTorque = Mathf.Abs (Input.GetAxis ("Jump"));

        speed = carRigidbody.velocity.magnitude * 3.0f;

        if (speed > maxspeed)
        {
            motor = 0;
        }

        if (brakeTorque > 0.001) 
		{
            brakeTorque = maxMotorTorque;
            // With MotorDrift on, the wheels keep driving while braked.
            if (MotorDrift == false)
            {
                motor = 0;
            }
        } else brakeTorque = 0;

        foreach (Dot_Truck axleInfo in truck_Infos) 
		{
			if (axleInfo.steering) 
			{
                // Axles with reverseTurn steer opposite, for example a steering value of 20 gives
                // -20.
                float steerAngle = (axleInfo.reverseTurn ? -1 : 1) * steering;
                axleInfo.rightWheel.steerAngle = steerAngle;
                axleInfo.leftWheel.steerAngle = steerAngle;
            }
			if (axleInfo.motor) 
			{
				axleInfo.leftWheel.motorTorque = motor;
				axleInfo.rightWheel.motorTorque = motor;
			}

            axleInfo.leftWheel.brakeTorque = brakeTorque;
            axleInfo.rightWheel.brakeTorque = brakeTorque;

            VisualizeWheel (axleInfo);
		}

        CenterOfMassCal();
    }

    public void CenterOfMassCal()
    {
        acceleration = 0;
        acceleration = (transform.InverseTransformDirection(carRigidbody.velocity).z - lastVelocity) / Time.fixedDeltaTime;
        lastVelocity = transform.InverseTransformDirection(carRigidbody.velocity).z;
        // Only forward acceleration adds drag, for example 2.5 gives 0.05, and anything over 5
        // caps at 0.1.
        carRigidbody.drag = Mathf.Clamp(acceleration / 50, 0f, 0.1f);
        carRigidbody.angularDrag = Mathf.Clamp(speed / maxspeed, 0 , 1);
        // Lerp clamps its factor, so at half of highspeedsteerAngleAtspeed the limit sits midway
        // between the base angle and highspeedsteerAngle.
        maxSteeringAngle = Mathf.Lerp(defSteerAngle, highspeedsteerAngle, speed / highspeedsteerAngleAtspeed);

        PhysicsManagerClass.instance.CenterOfMassCal(carRigidbody, COM, FrontLeftWheelTransform, speed);
    }
}
