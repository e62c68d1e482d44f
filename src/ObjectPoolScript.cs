/*
 * Creates pooledAmount inactive copies of pooledObject in Start. GetPooledObject returns the first
 * copy that is inactive in the hierarchy, so callers activate it to take it and deactivate it to
 * hand it back.
 */
using UnityEngine;
using System.Collections.Generic;
public class ObjectPoolScript:MonoBehaviour
{
    public GameObject pooledObject;
    public List<GameObject> pooledObjects;
    public int pooledAmount=20;
    public bool willGrow=true;
    void Start()
    {
        pooledObjects=new List<GameObject>();
        for(int i=0;i<pooledAmount;i++)
        {
            GameObject newObject=Instantiate(pooledObject);
            newObject.SetActive(false);
            pooledObjects.Add(newObject);
        }
    }
    public GameObject GetPooledObject()
    {
        for(int i=0;i<pooledObjects.Count;i++)
        {
            // Unity objects destroyed elsewhere compare equal to null, so a destroyed slot is
            // refilled with a fresh inactive copy.
            if(pooledObjects[i] == null)
            {
                GameObject newObject=Instantiate(pooledObject);
                newObject.SetActive(false);
                pooledObjects[i] = newObject;
                return pooledObjects[i];
            }
            if(!pooledObjects[i].activeInHierarchy)
            {
                return pooledObjects[i];
            }
        }
        if(willGrow)
        {
            // When every copy is busy and growing is allowed, a new copy is added and returned
            // without being deactivated.
            GameObject newObject=Instantiate(pooledObject);
            pooledObjects.Add(newObject);
            return newObject;
        }
        // Returned when all copies are active and willGrow is false; callers must check for it.
        return null;
    }
}
