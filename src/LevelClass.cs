/*
 * Asset pairing a current city number with a list of integer mission values.
 */
using System.Collections.Generic;
using UnityEngine;


[CreateAssetMenu(menuName = "item/mission")]

public class LevelClass : ScriptableObject
{
    public int CurrentCity;

    public List<int> mission;
}
