/*
 * Holds a static instance that optionally sets the application frame rate and places a car
 * rigidbody's center of mass at a marker's local position scaled by the car's local scale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class PhysicsManagerClass : MonoBehaviour {

	//Singleton
	public static PhysicsManagerClass instance;
    public bool useApplicationTargetFrameRate;

    public int TargetframeRate = 60;

    public void Awake()
	{
		//Singleton
		instance = this;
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
        carRB.centerOfMass = new Vector3((com.localPosition.x * carRB.transform.localScale.x), (com.localPosition.y * carRB.transform.localScale.y), (com.localPosition.z * carRB.transform.localScale.z));
    }

    /// <summary>
    /// Height moves from the marker toward the given transform's local y as speed rises, reaching
    /// it at 120, for example halfway at 60.
    /// </summary>
    public void CenterOfMassCal(Rigidbody carRB, Transform com, Transform FrontLeftWheelCollider, float speed)
    {       
        carRB.centerOfMass = new Vector3((com.localPosition.x * carRB.transform.localScale.x), (Mathf.Lerp(com.localPosition.y, FrontLeftWheelCollider.transform.localPosition.y, speed / 120)) * carRB.transform.localScale.y, (com.localPosition.z * carRB.transform.localScale.z));
    }
}
