using System.Collections.Generic;
using UnityEngine;

//Pooling Script

public class PoolSystem : MonoBehaviour
{
	List<GameObject> list = new List<GameObject>();

	/// <summary>
	/// Unity creates a placed pool with this constructor, which gives it its empty list.
	/// </summary>
	public PoolSystem()
	{
	}

	/// <summary>
	/// MonoBehaviours cannot be created with new; Unity creates this component itself, so this
	/// constructor is never run by Unity.
	/// </summary>
	public PoolSystem(int size, GameObject prefab)
	{
		list = new List<GameObject>(); 

		for (int j = 0; j<size; j++)

		{
			list.Add(GameObject.Instantiate(prefab));
		}
	}

	public GameObject GetObject()
	{
		if (list.Count > 0)
		{
			// Takes from the front of the list. When the list is empty this returns null rather
			// than creating a new instance.
			GameObject returnObj = list[0]; 

			list.RemoveAt(0);

			return returnObj; 
		}

		return null; 
	}

	public void DestroyObjectPool(GameObject obj)
	{
		list.Add(obj); 

		obj.SetActive(false); 
	}

	public void ClearPool()
	{
		for (int i = list.Count - 1; i>=0; i--)
		{
			GameObject obj = list[i];

			list.RemoveAt(i);

			GameObject.Destroy(obj); 
		}
	}
}
