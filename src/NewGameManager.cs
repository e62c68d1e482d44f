using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds every city's routes and which city and route the current job uses.
/// </summary>
public class NewGameManager : MonoBehaviour
{
    public static NewGameManager instance;

    // Indexed by city, then by route within the city.
    public List<GameLevels> _gmMissionsLevels;
    public int _currentCityNo;
    public int _currMissionIndex;
    // Drop-point prefab placed at the chosen route's _dropPoint.
    public GameObject _dropPoint;

    void Awake()
    {
        instance = this;

        // PlayManager.Start reads the current city and route, and LevelClassUsable.Start may not
        // have loaded them yet, so the saved values are read here the way it reads them.
        LevelClassUsable save = FindObjectOfType<LevelClassUsable>();
        if (save)
        {
            if (PlayerPrefs.HasKey("DataSaved"))
            {
                _currentCityNo = PlayerPrefs.GetInt(save.CityNumber.name);
                _currMissionIndex = PlayerPrefs.GetInt(save.MissionRoadNumber.name);
            }
            else
            {
                // Nothing saved yet: LevelClassUsable keeps and saves the values it starts with.
                _currentCityNo = save.CityNumber.item;
                _currMissionIndex = save.MissionRoadNumber.item;
            }
        }
    }
}
