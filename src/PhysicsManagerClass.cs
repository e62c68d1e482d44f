using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Trucks reach this through instance, so one must be in the scene and awake before they drive. The
/// last one to wake replaces it.
/// </summary>
public class PhysicsManagerClass : MonoBehaviour {

	//Singleton
	public static PhysicsManagerClass instance;
    public bool useApplicationTargetFrameRate;

    private float td;

    public int TargetframeRate = 60;

    public void Awake()
	{
		//Singleton
		instance = this;

        // Captured once here, td scales every centre-of-mass offset below.
        td = Time.deltaTime;
	}

    public void Start()
    {
        if (useApplicationTargetFrameRate)
        {
            Application.targetFrameRate = TargetframeRate;
        }
    }

    public void CenterOfMassCal(Rigidbody carRB, Transform com, float speed)
    {
        carRB.centerOfMass = new Vector3((com.localPosition.x * carRB.transform.localScale.x) * td, (com.localPosition.y * carRB.transform.localScale.y) * td, (com.localPosition.z * carRB.transform.localScale.z) * td);
    }

    public void CenterOfMassCal(Rigidbody carRB, Transform com, Transform FrontLeftWheelCollider, float speed)
    {       
        // The height blends from the COM toward the wheel's height, reaching it at speed 120 or
        // more. At 60 it is halfway.
        carRB.centerOfMass = new Vector3((com.localPosition.x * carRB.transform.localScale.x) * td, (Mathf.Lerp(com.localPosition.y, FrontLeftWheelCollider.transform.localPosition.y, speed / 120)) * td * carRB.transform.localScale.y, (com.localPosition.z * carRB.transform.localScale.z) * td);
    }
}
