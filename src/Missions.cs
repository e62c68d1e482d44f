using UnityEngine;

/// <summary>
/// One route of a city, edited in the inspector inside GameLevels._missions. The names and the
/// distance and time strings are only shown; the numbers drive the job.
/// </summary>
[System.Serializable]
public class Missions
{
    // Source city name.
    public string CityName;
    // Destination name.
    public string CouriorCity;
    public string CouriorCompany;
    public string CouriorType;
    public string PassangerNumber;
    public string ShowDistance;
    public string ShowTime;

    // Index of the destination city; the player moves there once the job is done.
    public int DesCityNum;
    // Index into PlayManager.TrailerSprite and the trailer choice of TrailerManager.
    public int _trailerIndex;
    // Career pay for the job.
    public int _cashPoints;
    // Seconds on the countdown, also the fuel filled when the job starts.
    public float _timers;
    // Where the drop-point prefab is placed.
    public Transform _dropPoint;
}
