/*
 * Keeps the player's progress. This includes each vehicle's remaining price, the current and
 * destination city, the road number, the selected vehicle and the money. Each value is an
 * ItemClass whose name is used as its PlayerPrefs key. Start either writes the defaults on the
 * first run, marked by "DataSaved", or loads the saved values. It then loads job unlock flags for
 * every city. Jobs are stored under keys of the form "city{c}job{i}", where 1 means unlocked.
 * Finishing a route through SwitchCityUpdate unlocks the next job, moves to the destination city,
 * checks achievements through UIAnimation and saves.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelClassUsable : MonoBehaviour
{
	public static LevelClassUsable instance;

	[Header ("Editor")]
	public int ECity;
	public int Emission;
	public int Eval;
	public bool debugOn;
	public bool UnlockJobs;
	/// <summary>
	/// A separate list from Citys: only the LevelData accessors that take an int and Reset read or
	/// write it.
	/// </summary>
	public List<LevelClass> CityData;
	/// <summary>
	/// Each item holds that vehicle's remaining price; 0 means owned, as set by BuyVehicleCall and
	/// checked by LockedVehicle.
	/// </summary>
	public List<ItemClass> Vehicle;

	public ItemClass CityNumber;
	public ItemClass DesCityNumber;
	public ItemClass MissionRoadNumber;
	public ItemClass PlayerNumber;


	public ItemClass Money;
	public int GameDefaultMoney = 10000;


	/// <summary>
	/// Loop counters for Reset, kept as fields.
	/// </summary>
	int currentCity;
	int currentCityCurrentMission;
	int totalCity;
	int totalCurrentCityMission;
	int nextJob;


	[Header ("Jobs Data")]
	public List<ItemClass> City0;
	public List<ItemClass> City1;
	public List<ItemClass> City2;
	public List<ItemClass> City3;
	public List<ItemClass> City4;
	public List<ItemClass> City5;
	public List<ItemClass> City6;
	public List<ItemClass> City7;

	public List<LevelClass> Citys;

	[Header("Custom Mode Job Money")]
	public List<ItemListClass> JobCustomModeCash;

	[Header("Job Unlock System")]
	public Image[] Mission;
	public Sprite Lock;
	public Sprite UnLock;
	/// <summary>
	/// Jobs with index up to this value are always treated as unlocked; with 1, jobs 0 and 1 are
	/// open.
	/// </summary>
	public int DefaultUnlockJob = 1;

	public int GameMoney
	{ 
		get { return Money.item; }
		set { Money.item = value; }
	}

	public void Awake()
	{
		instance = this;
	}

	public int CityNum
	{ 
		get { return CityNumber.item; }
		set { CityNumber.item = value; }
	}

	public int DestinationCity
	{ 
		get { return DesCityNumber.item; }
		set { DesCityNumber.item = value; }
	}

	public int RoadNumber
	{ 
		get { return MissionRoadNumber.item; }
		set { MissionRoadNumber.item = value; }
	}

	void Start()
	{

		if (!PlayerPrefs.HasKey("DataSaved")) 
		{
			
			// The key is set before the first SaveData, so later runs load rather than overwrite
			// the Inspector defaults.
			PlayerPrefs.SetInt ("DataSaved", 1);
			SaveData ();
		}
		else
		{
			LoadData ();
		}

		// Loads every city first; in PlayOne, LoadJobs then reloads just the current city. In
		// other scenes, SaveJobs writes the current city back with default jobs forced to 1.
		LoadAllJobsForUnlock ();

		if (SceneManager.GetActiveScene().name == "PlayOne") 
		{
			LoadJobs ();
			// Clears the FuelOutOne flag each time PlayOne starts.
			PlayerPrefs.SetInt ("FuelOutOne", 0);
		} 
		else
		{
			SaveJobs ();
		}
			
	}

	public void SwitchCityUpdate()
	{
		// Example: RoadNumber 2 gives nextJob 3, and a city with 5 missions gets mission[3] set to
		// 1. On the last road the bound check skips the unlock.
		nextJob = RoadNumber + 1;

		if (nextJob < Citys [CityNum].mission.Count) 
		{
			Citys [CityNum].mission [nextJob] = 1; 
		}

		// Must run before CityNum changes, because SaveJobs writes under the current city's keys.
		SaveJobs ();

		CityNum = DestinationCity;

		LevelCompleteAchivements ();

		// Persists the new CityNum along with the other values.
		SaveData ();


		WithoutCrash ();

	}

	void WithoutCrash()
	{

		// A full slider counts as a clean run. TwoNoCrash counts clean runs in a row as 0→1→2, and
		// any value other than 1 goes to 1, so 2 drops back to 1. A damaged run resets it to 0.
		if (PlayManager.instance.GoodsDamageSlider.value == PlayManager.instance.GoodsDamageSlider.maxValue) 
		{
			if (!PlayerPrefs.HasKey ("OneNoCrash")) 
			{
				PlayerPrefs.SetInt ("OneNoCrash", 1);
			}

			if (PlayerPrefs.HasKey ("TwoNoCrash")) 
			{				
				if (PlayerPrefs.GetInt ("TwoNoCrash") == 1) 
				{
					PlayerPrefs.SetInt ("TwoNoCrash", 2);
				} 
				else 
				{
					PlayerPrefs.SetInt ("TwoNoCrash", 1);
				}
			} 
			else 
			{
				PlayerPrefs.SetInt ("TwoNoCrash", 1);
			}
		} 
		else 
		{
			PlayerPrefs.SetInt ("TwoNoCrash", 0);
		}

		// Complete60 is written by CompleteSafe.
		if (PlayerPrefs.GetInt ("Complete60") == 1)
		{
			UIAnimation.instance.SaveTaskData (8);
		}

	}
		
	public void LevelCompleteAchivements()
	{
		// Each check compares one city's count of unlocked jobs beyond the defaults, as returned
		// by ForJobAchievement, with a threshold.
		if (instance.ForJobAchievement (6) == 2) 
		{
			UIAnimation.instance.SaveTaskData (2);
		}

		if (instance.ForJobAchievement (5) == 3) 
		{
			UIAnimation.instance.SaveTaskData (3);
		}

		if (instance.ForJobAchievement (5) == 4) 
		{
			UIAnimation.instance.SaveTaskData (11);
		}
		if (instance.ForJobAchievement (0) == 4) 
		{
			UIAnimation.instance.SaveTaskData (12);
		}
		if (instance.ForJobAchievement (6) == 4) 
		{
			UIAnimation.instance.SaveTaskData (13);
		}
		if (instance.ForJobAchievement (7) == 4) 
		{
			UIAnimation.instance.SaveTaskData (14);
		}
		if (instance.ForJobAchievement (4) == 4) 
		{
			UIAnimation.instance.SaveTaskData (15);
		}
		if (instance.ForJobAchievement (2) == 4) 
		{
			UIAnimation.instance.SaveTaskData (16);
		}
		if (instance.ForJobAchievement (3) == 4) 
		{
			UIAnimation.instance.SaveTaskData (17);
		}
		if (instance.ForJobAchievement (1) == 4)
		{
			UIAnimation.instance.SaveTaskData (18);
		}

	}
		
	public void LevelDataSet(LevelClass city,int mission, int val)
	{
		city.mission [mission] = val;
	}

	public int LevelDataGet(LevelClass city,int mission, int val)
	{
		return city.mission [mission];
	}

	public void LevelDataSet(int city,int mission, int val)
	{
		CityData[city].mission [mission] = val;
	}

	public int LevelDataGet(int city,int mission, int val)
	{
		if (debugOn) 
		{
			Debug.Log ("list val " + val);
		}
		return CityData [city].mission [mission];
	}

	/// <summary>
	/// Zeroes every mission in CityData, not in Citys, and saves nothing. Unity also calls a method
	/// named Reset when the component is added or reset in the editor.
	/// </summary>
	public void Reset()
	{
		totalCity = CityData.Count;
		currentCity = 0;

		while (currentCity < totalCity)
		{			
			totalCurrentCityMission = CityData [currentCity].mission.Count;
			currentCityCurrentMission = 0;
			while (currentCityCurrentMission < totalCurrentCityMission)
			{
				CityData[currentCity].mission [currentCityCurrentMission] = 0;

				currentCityCurrentMission++;
			}

			currentCity++;
		}

	}

	public void ResetVehicle()
	{
		// Restores the starting values. Prices are copied from PlayManager.TruckPrice, which needs
		// at least Vehicle.Count entries. Nothing is saved here.
		GameMoney = GameDefaultMoney;
		CityNum = 0;
		DestinationCity = 0;
		RoadNumber = 0;
		PlayerNumber.item = 0;

		for(int i = 0; i < Vehicle.Count; i++)
		{
			Vehicle [i].item = PlayManager.instance.TruckPrice [i];
		}
	}

	int vehiclePrice;
	public void BuyVehicle()
	{
		
		vehiclePrice = Vehicle[PlayerNumber.item].item;

		// Example: with 10000 money and a price of 4000, money becomes 6000. An owned vehicle has
		// price 0, so it passes and goes through BuyVehicleCall again.
		if(vehiclePrice <= GameMoney)
		{
			GameMoney = GameMoney - Vehicle[PlayerNumber.item].item;
			BuyVehicleCall ();
			UIAnimation.instance.BusUnlockPopPrompt (true);
		}
		else
		{	
			UIAnimation.instance.NoCoinPromptGarage (true);
		}
			
		// Saves in both branches.
		SaveData();
	}

	public void BuyVehicleCall()
	{
		PlayManager.instance.GetGold ();
		// Price 0 marks the vehicle as owned, and the caller's SaveData persists that.
		Vehicle[PlayerNumber.item].item = 0;

		PlayManager.instance.BuyVehiclePanelCheck ();

		if (PlayManager.instance.DriveButton) 
		{
			PlayManager.instance.DriveButton.interactable = true;
		} 
		else
		{
			Debug.Log ("Error in - PlayManager.instance.DriveButton.name");
		}

		if (Vehicle [0].item == 0)
		{
			PlayerPrefs.SetInt ("FirstVehicleDemo", 1);
		}


		// Runs once for every owned vehicle from index 1 up, so two such vehicles trigger task 4
		// twice.
		for(int i = 1; i < Vehicle.Count; i++)
		{
			if (Vehicle [i].item == 0) 
			{
				UIAnimation.instance.SaveTaskData (4);
			}
		}
			
		UIAnimation.instance.BusUnlockPopPrompt (true);
	}

	public void LockedVehicle()
	{
		// An owned vehicle enables driving and plays BuyVehicleText forward; a locked one disables
		// driving and plays it backward. The UnlockAllTruck preference then re-enables driving.
		vehiclePrice = Vehicle[PlayerNumber.item].item;

		if(vehiclePrice == 0)
		{
			PlayManager.instance.BuyVehiclePanelCheck ();

			PlayManager.instance.DriveButton.interactable = true;

			UIAnimation.instance.BuyVehicleText.DOPlayForward ();
		}
		else
		{
			PlayManager.instance.BuyVehiclePanelCheck ();
			PlayManager.instance.DriveButton.interactable = false;
			UIAnimation.instance.BuyVehicleText.DOPlayBackwards ();
		}

		if (PlayerPrefs.GetInt ("UnlockAllTruck") == 1) 
		{
			PlayManager.instance.BuyVehiclePanelCheck ();

			PlayManager.instance.DriveButton.interactable = true;
		}

		SaveData ();

	}

	public void SaveData()
	{
		// ItemClass names must be unique and fixed, because LoadData reads the same keys back.
		// Keys that are missing load as 0.
		for(int i = 0; i < Vehicle.Count; i++)
		{
			PlayerPrefs.SetInt(Vehicle [i].name, Vehicle [i].item);

			if (debugOn) {

				Debug.Log ("Save Data Vehicle name = " + Vehicle [i].name + " value = " + Vehicle [i].item);
			}
		}
			PlayerPrefs.SetInt (CityNumber.name, CityNumber.item);
			PlayerPrefs.SetInt (DesCityNumber.name, DesCityNumber.item);
			PlayerPrefs.SetInt (MissionRoadNumber.name, MissionRoadNumber.item);
			PlayerPrefs.SetInt (PlayerNumber.name, PlayerNumber.item);
			PlayerPrefs.SetInt (Money.name, Money.item);
	}

	public void LoadData()
	{
		for(int i = 0; i < Vehicle.Count; i++)
		{
			Vehicle[i].item = PlayerPrefs.GetInt(Vehicle [i].name);

			if (debugOn) {

				Debug.Log ("Load Data Vehicle name = " + Vehicle [i].name + " value = " + Vehicle [i].item);
			}
		}
		CityNumber.item = PlayerPrefs.GetInt(CityNumber.name);
		DesCityNumber.item = PlayerPrefs.GetInt(DesCityNumber.name);
		MissionRoadNumber.item = PlayerPrefs.GetInt(MissionRoadNumber.name);
		PlayerNumber.item = PlayerPrefs.GetInt(PlayerNumber.name);
		Money.item = PlayerPrefs.GetInt(Money.name);
	}

	void OnApplicationQuit()
	{
		SaveData();
	}


	public void SaveJobs()
	{
		// Only the current city is written. Entries up to DefaultUnlockJob are overwritten with 1
		// right after, so those keys always store 1.
		for(int i = 0; i < Citys [CityNum].mission.Count; i++)
		{			
			PlayerPrefs.SetInt("city"+CityNum+"job"+i, Citys[CityNum].mission[i]);

			if (i <= DefaultUnlockJob) 
			{
				PlayerPrefs.SetInt ("city" + CityNum + "job" + i, 1);

				if(debugOn)
				{
					Debug.Log ("Default Save city"+CityNum+"job"+ Citys [CityNum].mission[i] +" "+i);
				}
			}

			if(debugOn)
			{
				Debug.Log ("city"+CityNum+"job"+ Citys [CityNum].mission[i] +" "+i);
			}

		}

			if (debugOn) 
			{
				Debug.Log ("Mission Count " + Citys [CityNum].mission.Count);	
			}

	}

	public void LoadJobs()
	{
		for(int i = 0; i < Citys [CityNum].mission.Count; i++)
		{			
			// Missing keys read as 0, which means locked, unless the index falls among the default
			// jobs.
			Citys [CityNum].mission [i] = PlayerPrefs.GetInt ("city" + CityNum + "job" + i);

			if (i <= DefaultUnlockJob) 
			{
				Citys [CityNum].mission [i] = 1;
			}

			if (debugOn)
			{
				Debug.Log ("city"+CityNum+"job"+i+" "+ PlayerPrefs.GetInt("city"+CityNum+"job"+i));
			}
		}
	}

	public void SaveAllJobs()
	{
		for(int j = 0; j < Citys.Count; j++)
		{
			for(int i = 0; i < Citys [j].mission.Count; i++)
			{								
				PlayerPrefs.SetInt("city"+j+"job"+i, Citys[j].mission[i]);

				if (i <= DefaultUnlockJob) 
				{
					PlayerPrefs.SetInt ("city" + j + "job" + i, 1);
				}

				if(debugOn)
				{
					Debug.Log ("city"+j+"job"+ Citys [j].mission[i] +" "+i);
				}
			}
		}
	}

	/// <summary>
	/// Unlike LoadAllJobsForUnlock, this does not force the default jobs to 1.
	/// </summary>
	public void LoadAllJobs()
	{
		for(int j = 0; j < Citys.Count; j++)
		{
			for(int i = 0; i < Citys [j].mission.Count; i++)
			{			
				Citys [j].mission [i] = PlayerPrefs.GetInt ("city" + j + "job" + i);

				if (debugOn) 
				{
					Debug.Log ("city" + j + "job" + i + " " + PlayerPrefs.GetInt ("city" + j + "job" + i));
				}
			}
		}
	}

	public void LoadAllJobsForUnlock()
	{
		for(int j = 0; j < Citys.Count; j++)
		{
			for(int i = 0; i < Citys [j].mission.Count; i++)
			{			
				Citys [j].mission [i] = PlayerPrefs.GetInt ("city" + j + "job" + i);



				if (i <= DefaultUnlockJob) 
				{
					Citys [j].mission [i] = 1;
				}

				if (debugOn) 
				{
					Debug.Log ("city" + j + "job" + i + " " + PlayerPrefs.GetInt ("city" + j + "job" + i));
				}
			}

		}
	}


	int unlockedJobs;
	/// <summary>
	/// Returns the number of missions equal to 1, minus DefaultUnlockJob plus one. Both branches
	/// give the same value. Example: with DefaultUnlockJob 1 and missions [1,1,1,1,0], four ones
	/// give 4−1−1 = 2.
	/// </summary>
	public int ForJobAchievement(int city)
	{
		unlockedJobs = 0;
		for (int m = 0; m < Citys[city].mission.Count; m++) 
		{
			if (Citys [city].mission [m] == 1) 
			{
				unlockedJobs += 1;
			}

		}

		if (debugOn) 
		{
			Debug.Log ("Jobs Unlock = " + unlockedJobs);
		}

		if (DefaultUnlockJob == 0)
		{
			unlockedJobs = unlockedJobs - 1;
		} 
		else
		{
			unlockedJobs = unlockedJobs - DefaultUnlockJob - 1;
		}

		return unlockedJobs;

	}

	/// <summary>
	/// Returns the stored total, or 0 if it was never saved.
	/// </summary>
	public int FuelSpendCoin()
	{
		int spendCoin = 0;


		if (PlayerPrefs.HasKey ("FuelSpendCoin")) 
		{
			spendCoin = PlayerPrefs.GetInt ("FuelSpendCoin");
		} 

		return spendCoin;

	}

	public int UpgradeSpendCoin()
	{
		int spendCoin = 0;


		if (PlayerPrefs.HasKey ("UpgradeSpendCoin")) 
		{
			spendCoin = PlayerPrefs.GetInt ("UpgradeSpendCoin");
		} 

		return spendCoin;

	}

	public void SpendCoin(int coin)
	{
		// Accumulates into UpgradeSpendCoin. Example: a stored 300 plus a coin of 200 saves 500.
		if (PlayerPrefs.HasKey ("UpgradeSpendCoin")) 
		{
			coin = PlayerPrefs.GetInt ("UpgradeSpendCoin") + coin;
		}

		PlayerPrefs.SetInt ("UpgradeSpendCoin", coin);

	}

	public int IsfullUpgrade()
	{
		int full = 0;

		if (PlayerPrefs.HasKey ("FullUpgrade"))
		{
			full = PlayerPrefs.GetInt ("FullUpgrade");
		}

		return full;

	}



	/// <summary>
	/// Acts only in PlayOne. For each job it sets the sprite and click target on both the Mission
	/// image and the MapSelection point. Three later overrides can only unlock: the unlockAllJobs
	/// preference, the default jobs and the UnlockJobs flag. MapPoint must be at least as long as
	/// the mission list.
	/// </summary>
	public void IsMissionLock()
	{
		if (SceneManager.GetActiveScene ().name == "PlayOne") 
		{			
			for(int i = 0; i < Citys [CityNum].mission.Count; i++)
			{			
				if (Citys [CityNum].mission [i] == 1)
				{
					MapSelection.instance.MapPoint [i].raycastTarget = true;					
					Mission [i].sprite = UnLock;
					Mission [i].raycastTarget = true;
				}
				else
				{
					Mission [i].sprite = Lock;
					MapSelection.instance.MapPoint [i].raycastTarget = false;
					Mission [i].raycastTarget = false;
				}

				if (PlayerPrefs.GetInt ("unlockAllJobs") == 1) 
				{
					MapSelection.instance.MapPoint [i].raycastTarget = true;
					Mission [i].sprite = UnLock;
					Mission [i].raycastTarget = true;
				}

				if (i <= DefaultUnlockJob) 
				{
					MapSelection.instance.MapPoint [i].raycastTarget = true;
					Mission [i].sprite = UnLock;
					Mission [i].raycastTarget = true;
				}

				if (UnlockJobs) 
				{
					MapSelection.instance.MapPoint [i].raycastTarget = true;
					Mission [i].sprite = UnLock;
					Mission [i].raycastTarget = true;
				}
			}
			// The first map point and first sprite are opened whatever DefaultUnlockJob holds.
			MapSelection.instance.MapPoint [0].raycastTarget = true;
			Mission [0].sprite = UnLock;

		}
	}

	public void CompleteSafe(int safeFlag)
	{
		// Read back by WithoutCrash to decide whether task 8 is saved.
		PlayerPrefs.SetInt("Complete60",safeFlag);
	}

}
