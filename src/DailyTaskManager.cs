/*
 * Drives a daily task list in which each task index has a state kept in PlayerPrefs under
 * "taskComplete" plus the index: 0 is open, 1 is done but unclaimed and 2 is claimed. SelectTask
 * is the central refresh. It resets every row, highlights one, reruns the completion checks,
 * rewrites the progress labels and sets the Go and Claim buttons from the selected task's state.
 * TaskSelectGo sends the player to the scene that matches the selected task. TaskSelectClaim moves
 * a task from state 1 to 2, pays its coins and calls SelectTask again, while the ad buttons count
 * rewarded ads through the "TaskAdCount" key.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DailyTaskManager : MonoBehaviour {

    public string TaskSave= "TaskSave";
    /// <summary>
    /// Static handle set in Awake so other components can reach this manager; it points to
    /// whichever instance woke last.
    /// </summary>
    public static DailyTaskManager instance;

    /// <summary>
    /// One tween per task row, played forward for the selected row and backward for the rest.
    /// </summary>
    [Header("Task Animation")]
    public DOTweenAnimation[] TaskGameObject;

    /// <summary>
    /// The UI arrays below are all indexed by task index, so entry i of every array must belong to
    /// the same task.
    /// </summary>
    [Header("UI Component")]
    public Image[] TaskImage;
    public Text[] TaskText;
    public Text[] ProgressText;
    public Text[] CompleteText;
    public Image[] TaskDoneImage;
    public GameObject[] TaskDoneObject;

    public Sprite selectedImage;
    public Sprite unselectedImage;
    public Color selectedColor;

    public Color unselectedColor;
    public Button ClaimButton;
    public GameObject ClaimButtonObject;
    public GameObject GoButtonObject;
    public GameObject[] CompleteObject;
    public GameObject CompleteTaskObject;

    /// <summary>
    /// Cached task states, one per task index (0 open, 1 done and unclaimed, 2 claimed), refreshed
    /// from PlayerPrefs by LoadTaskData and, for tasks 0, 1, 3 and 4 only, by
    /// DirectAchivementCheck.
    /// </summary>
    [Header("Task Value")]
    public int[] taskComplete;

    public int SelectedTask;
    public int AChivementCity2=5;

    public int MissionNum1 = 1;
    public int MissionNum2 = 2;

    public int AChivementCity1;

    public Text RewardText;
    /// <summary>
    /// Label text per task for the reward line; the coins actually paid come from RewardCoin, a
    /// separate array with the same indexing.
    /// </summary>
    public string[] RewardCoinString;
    public int[] RewardCoin;

    public GameObject[] RewardPanel;
    /// <summary>
    /// Maps a task index to the index of the reward panel shown for it.
    /// </summary>
    public int[] RewardPanelNum;

    public UnityAdsExample UnityAd;
    public Button[] AdButton;
    /// <summary>
    /// Ad count for task 10, mirrored from the "TaskAdCount" PlayerPrefs key; it drives both that
    /// task's progress label and which ad buttons are disabled.
    /// </summary>
    public int adcount;

    private string TaskKey;
    private float DistanceTravelled;
    private float FreeModeDistance;
    /// <summary>
    /// Lets DailyTaskButton force task 0 only on its first call.
    /// </summary>
    private bool DailyTaskButtonOnce;

    protected void Awake()
    {
        instance = this;
    }

	void Start () {

        // GetInt returns 0 when no selection was saved, so the first run starts on task 0.
        SelectedTask = PlayerPrefs.GetInt("SelectedTask");
        SelectTask(SelectedTask);
        TaskProgress();

        // Creates the ad counter key at 0 on first run, otherwise loads it; either way ShowAdIcon
        // then reloads every task state and redraws the buttons.
        if (!PlayerPrefs.HasKey("TaskAdCount"))
        {
            PlayerPrefs.SetInt("TaskAdCount", 0);
        }
        else
        {
            adcount = PlayerPrefs.GetInt("TaskAdCount");
        }

        ShowAdIcon();
    }

    /// <summary>
    /// Selects task 0 only the first time it is called in this component's lifetime; later calls
    /// keep the current selection.
    /// </summary>
    public void DailyTaskButton()
    {
        if (!DailyTaskButtonOnce)
        {
            DailyTaskButtonOnce = true;
            SelectTask(0);
        }
    }

    #region SelectTask
    /// <summary>
    /// Resets every row to its unselected look before highlighting one. The order matters because
    /// the highlight overwrites the reset for row taskIndex only.
    /// </summary>
    public void SelectTask(int taskIndex)
    {
        foreach (Image image in TaskImage)
        {
            image.sprite = unselectedImage;
        }

        foreach (Text text in TaskText)
        {
            text.color = unselectedColor;
        }


        foreach (Text text in ProgressText)
        {
            text.color = unselectedColor;
        }

        foreach (Image Done in TaskDoneImage)
        {
            Done.enabled = false;
        }

        foreach (GameObject done in TaskDoneObject)
        {
            done.SetActive(true);
        }

        foreach (Text text in CompleteText)
        {
            text.color = unselectedColor;
        }


        for (int i = 0; i < CompleteObject.Length; i++)
        {
            // Shows the completed marker for each task whose state is not 0, using the cached
            // states as they are before this method reloads any of them.
            CompletedTask(i);
        }

        // taskIndex must be a valid index into every row array, or these lines throw.
        TaskImage[taskIndex].sprite = selectedImage;
        TaskText[taskIndex].color = selectedColor;
        ProgressText[taskIndex].color = selectedColor;
        CompleteText[taskIndex].color = selectedColor;


        // Saved so Start restores the same selection next time.
        SelectedTask=taskIndex;
        PlayerPrefs.SetInt("SelectedTask", SelectedTask);

        SelectTaskAnimation(taskIndex);
        // The external achievement check runs before DirectAchivementCheck, so the states reloaded
        // there reflect PlayerPrefs as that call leaves it.
        LevelClassUsable.instance.LevelCompleteAchivements();
        DirectAchivementCheck();
        CheckForDistanceTravelled();


        // Labels and buttons are refreshed only after all checks, so they show the states just
        // read.
        TaskProgress();
        IsTaskCompleted();

        SelectedReward(SelectedTask);
        SwitchRewardPanel(SelectedTask);
     
        // Task 10 is the ad task and has no Go button; IsTaskCompleted also skips showing Go for
        // it.
        if(taskIndex == 10)
        {
            GoButtonObject.SetActive(false);
        }
    }

    /// <summary>
    /// Writes one "(done/total)" label per task; the totals for tasks 1 and 6 match the 500 and
    /// 1000 goals CheckForDistanceTravelled tests. Tasks 20 and 21 get no label here.
    /// </summary>
    private void TaskProgress()
    {

        ProgressText[0].text = TaskProgress(taskComplete[0], 1);
        // DistanceTravelled is rounded to a whole number first: 499.6 prints as 500.
        ProgressText[1].text = TaskProgress(int.Parse(DistanceTravelled.ToString("f0")), 500);
        ProgressText[2].text = TaskProgress(LevelClassUsable.instance.ForJobAchievement(6), 2);
        ProgressText[3].text = TaskProgress(LevelClassUsable.instance.ForJobAchievement(5), 3);
        ProgressText[4].text = TaskProgress(taskComplete[4], 1);
        ProgressText[5].text = TaskProgress(LevelClassUsable.instance.IsfullUpgrade(), 1);
         
        ProgressText[6].text = TaskProgress(int.Parse(FreeModeDistance.ToString("f0")), 1000);
        ProgressText[7].text = TaskProgress(taskComplete[7], 2);
        ProgressText[8].text = TaskProgress(taskComplete[8], 1);
        ProgressText[9].text = TaskProgress(LevelClassUsable.instance.UpgradeSpendCoin(), 1000);
        // Task 10 reads the in-memory adcount against a total of 3.
        ProgressText[10].text = TaskProgress(adcount, 3);

        ProgressText[11].text = TaskProgress(LevelClassUsable.instance.ForJobAchievement(5), 4);
        ProgressText[12].text = TaskProgress(LevelClassUsable.instance.ForJobAchievement(0), 4);
        ProgressText[13].text = TaskProgress(LevelClassUsable.instance.ForJobAchievement(6), 4);

        ProgressText[14].text = TaskProgress(LevelClassUsable.instance.ForJobAchievement(7), 4);
        ProgressText[15].text = TaskProgress(LevelClassUsable.instance.ForJobAchievement(4), 4);
        ProgressText[16].text = TaskProgress(LevelClassUsable.instance.ForJobAchievement(2), 4);
        ProgressText[17].text = TaskProgress(LevelClassUsable.instance.ForJobAchievement(3), 4);
        ProgressText[18].text = TaskProgress(LevelClassUsable.instance.ForJobAchievement(1), 4);
        ProgressText[19].text= TaskProgress(LevelClassUsable.instance.FuelSpendCoin(), 5000);
    }

    /// <summary>
    /// Caps the count at total but never raises it: 7 of 3 prints "(3/3)", 2 of 3 prints "(2/3)".
    /// </summary>
    private string TaskProgress(int complete, int total)
    {
        if (complete >= total)
        {
            complete = total;
        }
        return "(" + complete + "/" + total + ")";
    }

    /// <summary>
    /// Converts stored distances by dividing by PlayManager's MeterDivision, then hands each task
    /// whose goal is reached to UIAnimation.instance.SaveTaskData. Tasks 1 and 6 are passed on only
    /// while their cached state is 0; tasks 19, 9 and 5 are passed on every time their condition
    /// holds.
    /// </summary>
    private void CheckForDistanceTravelled()
    {
        DistanceTravelled = PlayerPrefs.GetFloat("distanceTravelled");
        // With MeterDivision 10, a stored 5000 becomes 500 and reaches task 1's goal.
        DistanceTravelled = DistanceTravelled / PlayManager.instance.MeterDivision;
        
        if(taskComplete[1]==0 && DistanceTravelled >= 500)
        {
            UIAnimation.instance.SaveTaskData(1);
        }

        FreeModeDistance = PlayerPrefs.GetFloat("FreemodeTotalDistance");
        FreeModeDistance = FreeModeDistance / PlayManager.instance.MeterDivision;

        if(taskComplete[6]==0 && FreeModeDistance >= 1000)
        {
            UIAnimation.instance.SaveTaskData(6);
        }

        if(LevelClassUsable.instance.FuelSpendCoin() >= 5000)
        {
            UIAnimation.instance.SaveTaskData(19);
        }

        if (LevelClassUsable.instance.UpgradeSpendCoin() >=  1000)
        {
            UIAnimation.instance.SaveTaskData(9);
        }

        if(LevelClassUsable.instance.IsfullUpgrade()== 4)
        {
            UIAnimation.instance.SaveTaskData(5);
        }
    }

    /// <summary>
    /// Only the selected row's tween ends in its forward state; every other row is rewound, which
    /// undoes the previous highlight.
    /// </summary>
    private void SelectTaskAnimation(int taskIndex)
    {
        for(int i = 0; i < TaskGameObject.Length;i++)
        {
            if(i != taskIndex)
            {
                TaskGameObject[i].DOPlayBackwards();
               
            }
            else
            {
                TaskGameObject[i].DOPlayForward();
            }
        }
    }


    #endregion


    #region OnClickGo

    /// <summary>
    /// CareerPanelM runs first for every task, then the switch picks the destination. Career tasks
    /// pass the same city number their progress label reads from ForJobAchievement, e.g. task 12
    /// uses 0 in both places. Task 21 sets city 0 and loads the next scene directly; an index with
    /// no case does nothing more.
    /// </summary>
    public void TaskSelectGo()
    {
        UIAnimation.instance.CareerPanelM();
        switch (SelectedTask)
        {
            case 0:
                UIAnimation.instance.CareerPanelM();
                break;
            case 1:
                UIAnimation.instance.CareerPanelM();
                break;
            case 2:
                CareerModeTask(6);
                break;
            case 3:
                CareerModeTask(5);
                break;
            case 4:
                //scene two
                PlayManager.instance.SceneTwo();
                break;
            case 5:
                //scene two
                PlayManager.instance.SceneTwo();
                break;

            case 6:
                //Free
                PlayManager.instance.freeModePlayCall();
                break;
            case 7:
                //scene two
                PlayManager.instance.SceneTwo();
                break;
            case 8:
                UIAnimation.instance.CareerPanelM();
                break;
            case 9:
                //scene two
                PlayManager.instance.SceneTwo();
                break;

            case 10:
                UIAnimation.instance.CareerPanelM();
                break;
            case 11:
                CareerModeTask(5);
                break;
            case 12:
                CareerModeTask(0);
                break;
            case 13:
                CareerModeTask(6);
                break;
            case 14:
                CareerModeTask(7);
                break;
            case 15:
                CareerModeTask(4);
                break;
            case 16:
                CareerModeTask(2);
                break;
            case 17:
                CareerModeTask(3);
                break;
            case 18:
                CareerModeTask(1);
                break;
            case 19:
                UIAnimation.instance.CareerPanelM();
                break;

            case 20:
                UIAnimation.instance.CareerPanelM();
                break;
            case 21:
                LevelClassUsable.instance.CityNum = 0;
                LevelClassUsable.instance.SaveData();
                PlayManager.instance.SceneThree_next();
                break;
        }
    }

    /// <summary>
    /// The chosen city is stored and saved before SceneThree_next is called.
    /// </summary>
    private void CareerModeTask(int citynum)
    {
        LevelClassUsable.instance.CityNum = citynum;
        LevelClassUsable.instance.SaveData();
        PlayManager.instance.SceneThree_next();
    }

    #endregion

    #region Claim
    /// <summary>
    /// Pays a finished task once: the saved state is checked and moved from 1 to 2 before any coins
    /// are added, so a second tap finds 2 and returns.
    /// </summary>
    public void TaskSelectClaim()
    {

       TaskKey = "taskComplete"+ SelectedTask.ToString();


       // Only a stored state of 1 is moved to 2 and paid. Any other value, or none, returns, so
       // an unfinished or claimed task pays nothing.
          if(PlayerPrefs.GetInt(TaskKey) == 1)
          {
              PlayerPrefs.SetInt(TaskKey, 2);
          }
          else
          {
              return;
          }
     
       // Tasks 0 to 19 add RewardCoin at the task's index; task 20 and any other index add nothing
       // but are still marked claimed.
       switch (SelectedTask)
       {
            case 0:
                LevelClassUsable.instance.GameMoney += RewardCoin[SelectedTask];
                break;
            case 1:
                LevelClassUsable.instance.GameMoney += RewardCoin[SelectedTask];
                break;

           case 2:
               LevelClassUsable.instance.GameMoney += RewardCoin[SelectedTask];
               break;
           case 3:
               LevelClassUsable.instance.GameMoney += RewardCoin[SelectedTask];
               break;
            case 4:
                LevelClassUsable.instance.GameMoney += RewardCoin[SelectedTask];
                break;
            case 5:
                LevelClassUsable.instance.GameMoney += RewardCoin[SelectedTask];
                break;
            case 6:
                LevelClassUsable.instance.GameMoney += RewardCoin[SelectedTask];
                break;
            case 7:
                LevelClassUsable.instance.GameMoney += RewardCoin[SelectedTask];
                break;
            case 8:
                LevelClassUsable.instance.GameMoney += RewardCoin[SelectedTask];
                break;
            case 9:
                LevelClassUsable.instance.GameMoney += RewardCoin[SelectedTask];
                break;

            case 10:
                LevelClassUsable.instance.GameMoney += RewardCoin[SelectedTask];
                break;
            case 11:
                LevelClassUsable.instance.GameMoney += RewardCoin[SelectedTask];
                break;
            case 12:
                LevelClassUsable.instance.GameMoney += RewardCoin[SelectedTask];
                break;
            case 13:
                LevelClassUsable.instance.GameMoney += RewardCoin[SelectedTask];
                break;
            case 14:
                LevelClassUsable.instance.GameMoney += RewardCoin[SelectedTask];
                break;

            case 15:
                LevelClassUsable.instance.GameMoney += RewardCoin[SelectedTask];
                break;
            case 16:
                LevelClassUsable.instance.GameMoney += RewardCoin[SelectedTask];
                break;
            case 17:
                LevelClassUsable.instance.GameMoney += RewardCoin[SelectedTask];
                break;
            case 18:
                LevelClassUsable.instance.GameMoney += RewardCoin[SelectedTask];
                break;
            case 19:
                LevelClassUsable.instance.GameMoney += RewardCoin[SelectedTask];
                break;
            case 20:
                 break;
    }

    // CompleteTaskData reloads every state from PlayerPrefs, so SelectTask then draws this row as
    // claimed; money is saved and PlayManager's GetGold is called last.
    CompleteTaskData(SelectedTask);
    SelectTask(SelectedTask);


    LevelClassUsable.instance.SaveData();
    PlayManager.instance.GetGold();

    }

    /// <summary>
    /// Any state other than 0, including 2 for claimed tasks, shows the completed marker.
    /// </summary>
    private void CompletedTask(int taskIndex)
    {
        if (taskComplete[taskIndex] == 1)
        {
            CompleteObject[taskIndex].SetActive(true);
        }
        else if (taskComplete[taskIndex] == 0)
        {
            CompleteObject[taskIndex].SetActive(false);
        }
        else
        {
            CompleteObject[taskIndex].SetActive(true);
        }

    }

    /// <summary>
    /// Sets the buttons from the selected task's state: 1 shows an active Claim and hides Go; 0
    /// shows Go (except for task 10) and hides Claim; any other value shows the done image, hides
    /// the row's TaskDoneObject and leaves Claim visible but disabled.
    /// </summary>
    private void IsTaskCompleted()
    {
        if (taskComplete[SelectedTask] == 1)
        {
            ClaimButtonObject.SetActive(true);
            ClaimButton.interactable = true;
            GoButtonObject.SetActive(false);
            CompleteObject[SelectedTask].SetActive(true);

        }
        else if (taskComplete[SelectedTask] == 0)
        {
            if (SelectedTask != 10)
            {
                GoButtonObject.SetActive(true);
            }
            ClaimButtonObject.SetActive(false);
            ClaimButton.interactable = false;
            CompleteObject[SelectedTask].SetActive(false);
        }
        else
        {
            TaskDoneImage[SelectedTask].enabled = true;
            TaskDoneObject[SelectedTask].SetActive(false);
            GoButtonObject.SetActive(false);
            ClaimButtonObject.SetActive(true);
            ClaimButton.interactable = false;
            CompleteObject[SelectedTask].SetActive(true);
        }
    }
    #endregion


    #region LevelComplete

    /// <summary>
    /// Reloads only tasks 0, 1, 3 and 4; the rest keep their cached values until LoadTaskData runs.
    /// </summary>
    private void DirectAchivementCheck()
    {
        taskComplete[0] = PlayerPrefs.GetInt("taskComplete0");
        taskComplete[3] = PlayerPrefs.GetInt("taskComplete3");
        taskComplete[1] = PlayerPrefs.GetInt("taskComplete1");
        taskComplete[4] = PlayerPrefs.GetInt("taskComplete4");

    }

    #endregion

    #region SaveLevels
    /// <summary>
    /// Missing keys read as 0, so tasks never recorded count as open.
    /// </summary>
    public void LoadTaskData()
    {
        for (int i = 0; i < taskComplete.Length; i++)
        {
            TaskKey = "taskComplete" + i.ToString();
            taskComplete[i] = PlayerPrefs.GetInt(TaskKey);
        }
    }

    /// <summary>
    /// Marks a task done but unclaimed; it does not refresh the cached array.
    /// </summary>
    public void SaveTaskData(int TaskNum)
    {
        SaveTaskData(TaskNum, 1);
    }

    /// <summary>
    /// Marks the task claimed and reloads every state so the cache matches PlayerPrefs.
    /// </summary>
    public void CompleteTaskData(int TaskNum)
    {
        SaveTaskData(TaskNum, 2);
        LoadTaskData();
    }

    /// <summary>
    /// Also overwrites TaskKey, a field that TaskSelectClaim and LoadTaskData use as well.
    /// </summary>
    public void SaveTaskData(int TaskNum, int state)
    {
        TaskKey = "taskComplete" + TaskNum.ToString();
        PlayerPrefs.SetInt(TaskKey, state);
    }

    #endregion

    #region Reward
    public void SelectedReward(int taskIndex)
    {
        // Shows the text label rather than RewardCoin, so the display and the payout come from
        // separate arrays.
        RewardText.text = RewardCoinString[taskIndex] + " Coins";
    }
    #endregion

    #region RewardPanel

    /// <summary>
    /// Hides all panels, then shows the one RewardPanelNum maps this task to; several tasks can map
    /// to the same panel.
    /// </summary>
    private void SwitchRewardPanel(int taskIndex)
    {
        foreach(GameObject panel in RewardPanel)
        {
          panel.SetActive(false);
        }
        RewardPanel[RewardPanelNum[taskIndex]].SetActive(true);
    }
    #endregion

    #region Ads
    /// <summary>
    /// adcount is read before the rewarded ad is requested, and ShowAdIcon is called as soon as
    /// ShowRewardedAd returns, using that count.
    /// </summary>
    public void ShowAdsTask()
    {

        if (!PlayerPrefs.HasKey("TaskAdCount"))
        {
            PlayerPrefs.SetInt("TaskAdCount", 0);
        }
        adcount = PlayerPrefs.GetInt("TaskAdCount");
        UnityAd.buttonIndexShow(8);
        UnityAd.ShowRewardedAd();
        ShowAdIcon();
    }

    /// <summary>
    /// Enables every ad button, then disables the first adcount of them: with adcount 2, buttons 0
    /// and 1 are disabled and button 2 stays usable. At 3 or more, task 10 is passed to
    /// UIAnimation.instance.SaveTaskData. Go is hidden first; the closing IsTaskCompleted shows it
    /// again only for an open task other than 10.
    /// </summary>
    public void ShowAdIcon()
    {

        GoButtonObject.SetActive(false);
        if (adcount>=3)
        {
            UIAnimation.instance.SaveTaskData(10);
        }

        foreach (Button adbutton in AdButton)
        {
            adbutton.interactable = true;
        }

        if (adcount == 1)
        {
            AdButton[0].interactable = false;
        }
        else if (adcount == 2)
        {
            AdButton[0].interactable = false;
            AdButton[1].interactable = false;
        }
        else if (adcount == 3)
        {
            AdButton[0].interactable = false;
            AdButton[1].interactable = false;
            AdButton[2].interactable = false;
        }
        else
        {

        }

        LoadTaskData();
        TaskProgress();
        IsTaskCompleted();
    }


    #endregion
}
