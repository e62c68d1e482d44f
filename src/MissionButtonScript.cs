using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One route button of the job list. SelectImage is on for a route that is done or selected.
/// </summary>
public class MissionButtonScript : MonoBehaviour
{
    public Image SelectImage;
    // This button's route within the current city.
    public int JobNumber;

    /// <summary>
    /// Shows this route locked or unlocked on the button's own image, by the same rule as
    /// LevelClassUsable.IsMissionLock.
    /// </summary>
    public void LockUnlockMission()
    {
        LevelClassUsable save = LevelClassUsable.instance;
        List<int> jobs = save.Citys[save.CityNum].mission;

        // Unlocked by the saved flag, the all-jobs purchase, the default jobs or the editor flag;
        // job 0 is always open.
        bool unlocked = (JobNumber < jobs.Count && jobs[JobNumber] == 1)
            || PlayerPrefs.GetInt("unlockAllJobs") == 1
            || JobNumber <= save.DefaultUnlockJob
            || save.UnlockJobs
            || JobNumber == 0;

        Image image = GetComponent<Image>();
        if (image)
        {
            image.sprite = unlocked ? save.UnLock : save.Lock;
            image.raycastTarget = unlocked;
        }
    }
}
