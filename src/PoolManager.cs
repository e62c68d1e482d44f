/*
 * ProgramType.GetInitializedList builds a list that holds one value a given number of times.
 * PoolManager fills three lists on Start and logs the first two when DebugOn is set.
 */
using System.Collections.Generic;
using UnityEngine;
public class ProgramType
{
    public static List<T> GetInitializedList<T>(T value,int count) 
    {
        List<T> list = new List<T>();
        // A count of zero or less gives an empty list. For reference types every slot points to
        // the same object.
        for(int i = 0; i < count; i++)
            list.Add(value);
        return list;
    }
}
public class PoolManager : MonoBehaviour
{
    [Header("Editor Only")]
    public bool DebugOn; 
    [Header("Public Value")]
    public List<bool> list1;
    public List<string> list2;
    public List<GameObject> list3;
    public GameObject Player;
    void Start()
    {
        GameStart();
    }
    void GameStart()
    {
        list1 = ProgramType.GetInitializedList<bool>(true,5);       
        list2 = ProgramType.GetInitializedList<string>("Perls",3);
        // Holds five references to Player itself; nothing is instantiated here.
        list3 = ProgramType.GetInitializedList<GameObject>(Player,5);
        if (DebugOn) 
        {
            foreach(var boolItem in list1) 
            {
                Debug.Log(boolItem);
            }
            foreach (var StringItem in list2) 
            {
                Debug.Log(StringItem);
            }
        }
    }
    public void ObjectInit()
    {
        // Unlike the initial entries, this appends a new clone of Player.
        list3.Add(Instantiate(Player));
    }
}
