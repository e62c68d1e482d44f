/*
 * Slides two door objects between closed and open marker objects while something tagged
 * "mainTruck" is inside this trigger. The trigger callbacks set DoorOn and take one step.
 * LateUpdate then moves each door every frame toward the matching markers, at most DoorSpeed *
 * deltaTime units per frame.
 */
using UnityEngine;

public class AutoDoor : MonoBehaviour
{
	/// <summary>
	/// LateUpdate reads this every frame, so setting it from other code also opens or closes the
	/// doors.
	/// </summary>
	public bool DoorOn = false;
	public GameObject LeftDoor,LeftDoorOpen,RightDoor,RightDoorOpen;
	public GameObject LeftDoorPos,RightDoorPos;

	public float DoorSpeed = 1f;
	
	private bool DoorActive = false; 

	private void OnEnable()
	{
		DoorActive = false;
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "mainTruck")
		{
			DoorActive = true;
			DoorOn = true;
			LeftDoor.transform.position = Vector3.MoveTowards(LeftDoor.transform.position, LeftDoorOpen.transform.position, DoorSpeed * Time.deltaTime);
			RightDoor.transform.position = Vector3.MoveTowards(RightDoor.transform.position, RightDoorOpen.transform.position, DoorSpeed * Time.deltaTime);
		}
	}
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "mainTruck")
		{
			DoorOn = false;
			LeftDoor.transform.position = Vector3.MoveTowards(LeftDoor.transform.position, LeftDoorPos.transform.position, DoorSpeed * Time.deltaTime);
			RightDoor.transform.position = Vector3.MoveTowards(RightDoor.transform.position, RightDoorPos.transform.position, DoorSpeed * Time.deltaTime);
		}
		// This is cleared on every exit, not only when the truck leaves.
		DoorActive = false;
	}

	/// <summary>
	/// With DoorSpeed 1 at 60 fps, a door moves about 0.0167 units per frame, so a 2-unit gap
	/// closes in about 120 frames. MoveTowards stops exactly on the marker and never overshoots it.
	/// </summary>
	void LateUpdate()
	{
			if (DoorOn)
			{
				LeftDoor.transform.position = Vector3.MoveTowards(LeftDoor.transform.position, LeftDoorOpen.transform.position, DoorSpeed * Time.deltaTime);
				RightDoor.transform.position = Vector3.MoveTowards(RightDoor.transform.position, RightDoorOpen.transform.position, DoorSpeed * Time.deltaTime);
			}
			else
			{
				LeftDoor.transform.position = Vector3.MoveTowards(LeftDoor.transform.position, LeftDoorPos.transform.position, DoorSpeed * Time.deltaTime);
				RightDoor.transform.position = Vector3.MoveTowards(RightDoor.transform.position, RightDoorPos.transform.position, DoorSpeed * Time.deltaTime);
			}
		
	}


}
