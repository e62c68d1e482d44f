/*
 * Serializable inspector data: a city number and that city's missions.
 */
using UnityEngine;

[System.Serializable]
public class GameLevels {

    public float _cityNo;
    public Missions[] _missions;
}
