/*
 * Optionally makes the attached Rigidbody kinematic with collisions on. Each physics step it casts
 * a short ray and logs any hit within DetectDistance.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class CollisionWithRB : MonoBehaviour
{

	public bool UseRb = true;
	public float DetectDistance = 2f;
 

	private Rigidbody objectRB;

    void Start()
    {
		objectRB = GetComponent<Rigidbody>();
		if (UseRb)
		{
			objectRB.isKinematic = true;
			objectRB.detectCollisions = true;
		}
    }
	private void FixedUpdate()
	{
		// Vector3.forward is world +Z, not the direction this object faces.
		if (Physics.Raycast(objectRB.gameObject.transform.position, Vector3.forward, DetectDistance))
		{
			Debug.Log("Hit Something");
		} 
}
}
