/*
 * Switches groups of child objects on or off in timed steps when an object tagged "mainTruck"
 * meets this trigger. ActiveTrigger chooses whether entering, staying or leaving does the work.
 * GetObjectList puts the same children into both lists, and the Load and UnLoad flags pick the
 * direction. Optional flags also destroy "Finish"-tagged objects and spawn copies of GetList's
 * children.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class LoadUnLoad : MonoBehaviour
{

	public GameObject[] LoadList;
	public GameObject[] UnLoadList;
	public GameObject GetList;
	public bool Load = false;
	public bool UnLoad = false;
	public bool SpawnActive = false;
	public bool DestroyActive = false;
	public bool SpawnContinue = false;


	public float SpawnTime = 0.2f;
	public float ReSpawnTime = 15f;
	

	public enum TriggerType
	{
		Enter,
		Stay,
		Exit
	}
	public TriggerType ActiveTrigger = TriggerType.Enter;


	#region Object List
	/// <summary>
	/// Both arrays get the same children in hierarchy order. A null GetList falls back to this
	/// object, which is then stored. Run this before any trigger fires, because the coroutines
	/// index these arrays.
	/// </summary>
	public void GetObjectList()
	{
		List<GameObject> PreInitList = new List<GameObject>();
		if (GetList != null)
		{
			foreach (Transform child in GetList.transform)
			{
				PreInitList.Add(child.gameObject);
			}
		}
		else
		{
			GetList = gameObject;
			foreach (Transform child in GetList.transform)
			{
				PreInitList.Add(child.gameObject);
			}
		}

		LoadList = new GameObject[PreInitList.Count];
		UnLoadList = new GameObject[PreInitList.Count];

		for (int i = 0; i < PreInitList.Count; i++)
		{
			LoadList[i] = PreInitList[i];
			UnLoadList[i] = PreInitList[i];
		}
	}
	#endregion

	#region Entering code
	/// <summary>
	/// Each qualifying entry starts a new LoadEnter, even if an earlier one is still running.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (ActiveTrigger == TriggerType.Enter)
		{
			if (other.gameObject.CompareTag("mainTruck"))
			{
				StartCoroutine(LoadEnter());
			}
			if (DestroyActive)
			{
				if (other.gameObject.CompareTag("Finish"))
				{
					// The "Finish"-tagged object is destroyed 0.2 seconds later.
					Destroy(other.gameObject, 0.2f);
				}
				}
			if (SpawnActive)
			{
				if (other.gameObject.CompareTag("mainTruck"))
				{
					SpawnContinue = true;
					StartCoroutine(LoadEnterAI());
				}
			}
			
		}

	}
	/// <summary>
	/// Spawns one copy of each child at that child's position and rotation, SpawnTime apart. For
	/// example, 3 children with 0.2 s give copies at 0.2, 0.4 and 0.6 s. It then waits ReSpawnTime
	/// and ends. SpawnContinue is checked only at the start.
	/// </summary>
	IEnumerator LoadEnterAI()
	{
		if (SpawnContinue)
		{
			if (GetList != null)
			{
				foreach (Transform child in GetList.transform)
				{

					yield return new WaitForSeconds(SpawnTime);
					Instantiate(child.gameObject, child.transform.position, child.transform.rotation);
				}
				yield return new WaitForSeconds(ReSpawnTime);
			}
		}
		else
		{
			StopCoroutine(LoadEnterAI());
		}
	
	}
	/// <summary>
	/// Only the state of the list's first object decides whether the list is switched, and an
	/// empty list throws there.
	/// </summary>
	IEnumerator LoadEnter()
	{
		if (Load)
		{
			if (LoadList[0].activeInHierarchy == false)
			{
				int i = 0;
				while (i < LoadList.Length)
				{
					// The wait comes before each switch. With 4 objects and SpawnTime 0.2, the
					// last one changes at 0.8 s.
					yield return new WaitForSeconds(SpawnTime);
					LoadList[i].SetActive(true);
					++i;
				}
			}
		}
		if (UnLoad)
		{
			if (UnLoadList[0].activeInHierarchy)
			{
				int i = 0;
				while (i < UnLoadList.Length)
				{
					yield return new WaitForSeconds(SpawnTime);
					UnLoadList[i].SetActive(false);
					++i;
				}
			}
		}

		StopCoroutine(LoadEnter());
	}
	#endregion

	#region Staying code
	/// <summary>
	/// OnTriggerStay fires every physics step while the truck stays, and each call starts a
	/// LoadStay. Until the first object changes, which takes SpawnTime, each of those runs passes
	/// the check and runs a full pass.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if(ActiveTrigger == TriggerType.Stay)
		{
			if (other.gameObject.CompareTag("mainTruck"))
			{
				StartCoroutine(LoadStay());
			}
		} 
	}
	IEnumerator LoadStay()
	{
		if (Load)
		{
			if (LoadList[0].activeInHierarchy == false)
			{
				int i = 0;
				while (i < LoadList.Length)
				{
					yield return new WaitForSeconds(SpawnTime);
					LoadList[i].SetActive(true);
					++i;
				}
			}
		}
		if (UnLoad)
		{
			if (UnLoadList[0].activeInHierarchy)
			{
				int i = 0;
				while (i < UnLoadList.Length)
				{
					yield return new WaitForSeconds(SpawnTime);
					UnLoadList[i].SetActive(false);
					++i;
				}
			}
		}

		StopCoroutine(LoadStay());
	}

	#endregion

	#region Exit Code
	/// <summary>
	/// Exit mode switches every listed object at once, with no delay between them.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if (ActiveTrigger == TriggerType.Exit)
		{
			if (other.gameObject.CompareTag("mainTruck"))
			{
				if (Load)
				{
					foreach (GameObject child in LoadList)
					{
						child.SetActive(true);
					}
				}
				if (UnLoad)
				{
					foreach (GameObject child in UnLoadList)
					{
						child.SetActive(false);
					}
				}
			}
			if(DestroyActive)
			{
				if (other.gameObject.CompareTag("Finish"))
				{
					Destroy(other.gameObject, 0.2f);
				}
			}
			if (SpawnActive)
			{
				if (other.gameObject.CompareTag("mainTruck"))
				{
					SpawnContinue = false;
				}
			}
		}
	}
	IEnumerator LoadExit()
	{
		if (Load)
		{
			if (LoadList[0].activeInHierarchy == false)
			{
				int i = 0;
				while (i < LoadList.Length)
				{
					yield return new WaitForSeconds(SpawnTime);
					LoadList[i].SetActive(true);
					++i;
				}
			}
		}
		if (UnLoad)
		{
			if (UnLoadList[0].activeInHierarchy)
			{
				int i = 0;
				while (i < UnLoadList.Length)
				{
					yield return new WaitForSeconds(SpawnTime);
					UnLoadList[i].SetActive(false);
					++i;
				}
			}
		}

		StopCoroutine(LoadExit());
	}

	#endregion

}
