/*
 * Keeps vehicle upgrade state: Vehicle stores upgrade levels per vehicle for steer, engine, speed
 * and brake, and the Steer, Engine, Speed and Brake arrays store the tuned values those levels map
 * to, both indexed by LevelClassUsable.instance.PlayerNumber.item. An upgrade button checks the
 * price caseMoney[level], CheckMoney charges and raises the level, the level-taking overload
 * writes the new value through SetConfig, and GetTextInfo and GetInfo refresh the Home UI, where
 * FillImage also saves to PlayerPrefs. In the PlayOne scene, Start copies the tuned values into
 * the player controller. TNum is scratch state shared by several methods.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class VehicleUpdates : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; with more than one VehicleUpdates in a scene, the last to wake is the one
    /// other code reaches.
    /// </summary>
    public static VehicleUpdates instance;

    [Header("Vehicle")]
    public ItemClass[] Steer, Engine, Speed, Brake;
    /// <summary>
    /// Per-vehicle upgrade levels; GetInfo and the level tables assume they stay in 0 to 3, and the
    /// vehicle name prefixes their PlayerPrefs keys.
    /// </summary>
    public EnigneClass[] Vehicle;

    [Header("UI")]
    public Text SteerText;
    public Text SteerMoneyText, EngineText, EngineMoneyText, SpeedText, SpeedMoneyText, BrakeText, BrakeMoneyText;
    [Space(5)]
    public Text SteerPercentText;
    public Text SpeedPercentText, EnginePercentText, BrakePercentText, SteerPercentText1, SpeedPercentText1, EnginePercentText1, BrakePercentText1;
    [Space(5)]
    public Image SteerImage, SpeedImage, EngineImage, BrakeImage, SteerImage1, SpeedImage1, EngineImage1, BrakeImage1;
    [Space(5)]
    public EnigneClass[] VehiclePercent, VehiclePercentBar;
   [Space(5)]
    public Button SteerButton, SpeedButton, EngineButton, BrakeButton;

    [Header("Use Case")]
    public int[] caseMoney;

    [Header("Tunning For Game")]
    public bool NoUseMoney;
    /// <summary>
    /// UseGarbage makes Update force a full garbage collection on every frame number divisible by
    /// 30.
    /// </summary>
    public bool debugOn, UseGarbage;

    [Tooltip("Set Default Values for new user do not touch otherwise")]
    [Header("Vehicle Default")]
    public int DefaultSteer = 8;
    public int DefaultEngine = 5000, DefaultSpeed = 100, DefaultBrake = 6500;

    private int CurrentVehicle, steerPercent, speedPercent, enginePercent, brakePercent;

    /// <summary>
    /// Holds a level in the upgrade methods and GetInfo but a vehicle index after FillImage, so its
    /// value between calls depends on which method ran last.
    /// </summary>
    public int TNum;

    /// <summary>
    /// These four properties read and write the tuned value of the current vehicle in the matching
    /// array.
    /// </summary>
    public int steer
    {
        get  { return Steer[LevelClassUsable.instance.PlayerNumber.item].item; }
        set { Steer[LevelClassUsable.instance.PlayerNumber.item].item = value; }
        
    }
    public int engine
    {
        get { return Engine[LevelClassUsable.instance.PlayerNumber.item].item; }
        set { Engine[LevelClassUsable.instance.PlayerNumber.item].item = value; }

    }

    public int speed
    {
        get { return Speed[LevelClassUsable.instance.PlayerNumber.item].item; }
        set { Speed[LevelClassUsable.instance.PlayerNumber.item].item = value; }

    }

    public int brake
    {
        get { return Brake[LevelClassUsable.instance.PlayerNumber.item].item; }
        set { Brake[LevelClassUsable.instance.PlayerNumber.item].item = value; }

    }

    private void Awake()
    {
        instance = this;
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a first run the inspector values
        // are saved as the baseline instead of loading zeros.
        if(!PlayerPrefs.HasKey("UpgradeDataSaved"))
        {
            PlayerPrefs.SetInt("UpgradeDataSaved", 1);
            // SaveDataUpdates catches and logs an exception from
            // LevelClassUsable.instance.SaveData, so a failure there does not stop the PlayerPrefs
            // writes.
            SaveDataUpdates();
        }
        else
        {
            LoadData();
        }
    }


    // Start is called before the first frame update
    void Start()
    {
        CurrentVehicle = LevelClassUsable.instance.PlayerNumber.item;
        // Only PlayOne gets the tuned values pushed into the controller; GetInfo itself does
        // nothing outside Home.
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            GetConfig();
        }
        GetInfo();
    }

    void OpTimizeMemory()
    {
        if (Time.frameCount % 30 == 0)
        {
            System.GC.Collect();
            if (debugOn)
            {
                Debug.Log("Time Frame = " + (Time.frameCount % 30));
            }
        }
    }
    public void Update()
    {
        if(UseGarbage)
        {
            OpTimizeMemory();
        }
    }

    /// <summary>
    /// Sets every vehicle's tuned values to the defaults and every level to 0, but neither saves
    /// nor refreshes the UI.
    /// </summary>
    public void VehicleReset()
    {
        foreach(ItemClass entry in Steer)
        {
            entry.item = DefaultSteer;
        }

        foreach (ItemClass entry in Engine)
        {
            
            entry.item = DefaultEngine;
        }

        foreach (ItemClass entry in Brake)
        {

            entry.item = DefaultBrake;
        }

        foreach (ItemClass entry in Speed)
        {

            entry.item = DefaultSpeed;
        }

        foreach (EnigneClass vehicle in Vehicle)
        {

            vehicle.Enigne = 0;
            vehicle.Brake = 0;
            vehicle.Speed = 0;
            vehicle.Steer = 0;
        }
    }

    /// <summary>
    /// Applies the tuned values for level TNum to all four stats of the current vehicle without
    /// touching the stored levels; TNum is whatever the last method left there.
    /// </summary>
    public void ResetData()
    {
        EngineUP(TNum);
        BrakeUP(TNum);
        SteerUP(TNum);
        SpeedUP(TNum);
    }

    public enum EType
    {
        enigne,
        steer,
        speed,
        brake
    }

    public void Tune(VehicleUpdates.EType type)
    {

    }

    /// <summary>
    /// Example: with engine level 1 and enough money, CheckMoney deducts caseMoney[1] and raises
    /// TNum to 2, EngineUP(2) sets the engine value 6500, and level 2 is stored for the vehicle.
    /// BrakeUP, SteerUP and SpeedUP follow the same steps.
    /// </summary>
    public void EngineUP()
    {
        TNum = Vehicle[LevelClassUsable.instance.PlayerNumber.item].Enigne;
        if (NoUseMoney)
        {
            EngineUP(TNum);
        }
        else if (LevelClassUsable.instance.GameMoney >= caseMoney[TNum])
        {
            // A non-zero entry in LevelClassUsable.instance.Vehicle for the current vehicle
            // refuses the upgrade and skips the UI refresh; GetInfo disables all four buttons in
            // the same case.
            if (LevelClassUsable.instance.Vehicle[LevelClassUsable.instance.PlayerNumber.item].item != 0)
            {
                return;
            }
            // CheckMoney must run first because it is what advances TNum; at the top level it
            // returns without charging, so the same level is applied and stored again.
            CheckMoney();
            EngineUP(TNum);
            Vehicle[LevelClassUsable.instance.PlayerNumber.item].Enigne = TNum;
            // Only the paid branch reaches the achievement call.
            PlayManager.instance.GoogleAchivementCall(18);
        }
        else
        {
            // Not enough money shows the garage prompt; level and money stay as they were.
            UIAnimation.instance.NoCoinPromptGarage(true);
        }
        // Runs after every branch except the early return, so prices, bars and button states
        // reflect the new level and, in the Home scene, FillImage saves.
        GetTextInfo();
        GetInfo();
    }
    public void BrakeUP()
    {
        TNum = Vehicle[LevelClassUsable.instance.PlayerNumber.item].Brake;
        if (NoUseMoney)
        {
            BrakeUP(TNum);
        }
        else if (LevelClassUsable.instance.GameMoney >= caseMoney[TNum])
        {
            if (LevelClassUsable.instance.Vehicle[LevelClassUsable.instance.PlayerNumber.item].item != 0)
            {
                return;
            }
            CheckMoney();
            BrakeUP(TNum);
            Vehicle[LevelClassUsable.instance.PlayerNumber.item].Brake = TNum;
            PlayManager.instance.GoogleAchivementCall(18);
        }
        else
        {
            UIAnimation.instance.NoCoinPromptGarage(true);
        }
        GetTextInfo();
        GetInfo();
    }
    public void SteerUP()
    {
        TNum = Vehicle[LevelClassUsable.instance.PlayerNumber.item].Steer;
        if (NoUseMoney)
        {
            SteerUP(TNum);
        }
        else if (LevelClassUsable.instance.GameMoney >= caseMoney[TNum])
        {
            if (LevelClassUsable.instance.Vehicle[LevelClassUsable.instance.PlayerNumber.item].item != 0)
            {
                return;
            }
            CheckMoney();
            SteerUP(TNum);
            Vehicle[LevelClassUsable.instance.PlayerNumber.item].Steer = TNum;
            PlayManager.instance.GoogleAchivementCall(18);
        }
        else
        {
            UIAnimation.instance.NoCoinPromptGarage(true);
        }
        GetTextInfo();
        GetInfo();
    }
    public void SpeedUP()
    {
        TNum = Vehicle[LevelClassUsable.instance.PlayerNumber.item].Speed;
        if (NoUseMoney)
        {
            SpeedUP(TNum);
        }
        else if (LevelClassUsable.instance.GameMoney >= caseMoney[TNum])
        {
            if (LevelClassUsable.instance.Vehicle[LevelClassUsable.instance.PlayerNumber.item].item != 0)
            {
                return;
            }
            CheckMoney();
            SpeedUP(TNum);
            Vehicle[LevelClassUsable.instance.PlayerNumber.item].Speed = TNum;
            PlayManager.instance.GoogleAchivementCall(18);
        }
        else
        {
            UIAnimation.instance.NoCoinPromptGarage(true);
        }
        GetTextInfo();
        GetInfo();
    }

    void CheckMoney()
    {
        // With four prices, levels 0, 1 and 2 can be bought and level 3 is the cap.
        if (TNum >= caseMoney.Length - 1)
            return;
        LevelClassUsable.instance.SpendCoin(caseMoney[TNum]);
        LevelClassUsable.instance.GameMoney = LevelClassUsable.instance.GameMoney - caseMoney[TNum];
        // The caller applies and stores this raised level, so level 1 becomes 2.
        TNum++;
    }


    /// <summary>
    /// Maps a level to a fixed value written for the current vehicle; a level outside 0 to 3
    /// matches no case and leaves the value unchanged. The same holds for the other three
    /// overloads.
    /// </summary>
    public void EngineUP(int level)
    {
        switch (level)
        {

            case 0:
                SetEngine(5000);
                break;
            case 1:
                SetEngine(6000);
                break;
            case 2:
                SetEngine(6500);
                break;
            case 3:
                SetEngine(7000);
                break;
        }
    }
    public void BrakeUP(int level)
    {
        switch (level)
        {

            case 0:
                SetBrake(6500);
                break;
            case 1:
                SetBrake(8000);
                break;
            case 2:
                SetBrake(9000);
                break;
            case 3:
                SetBrake(10000);
                break;
        }
    }
    /// <summary>
    /// Steer values end up in the controller's highspeedsteerAngle through GetConfig.
    /// </summary>
    public void SteerUP(int level)
    {
        switch (level)
        {

            case 0:    
                SetSteer(8);
                break;
            case 1:
                SetSteer(10);
                break;
            case 2:
                SetSteer(12);
                break;
            case 3:
                SetSteer(18);
                break;
        }
    }
    public void SpeedUP(int level)
    {
        switch (level)
        {
            case 0:
                SetSpeed(100);
                break;
            case 1:
                SetSpeed(110);
                break;
            case 2:
                SetSpeed(120);
                break;
            case 3:
                SetSpeed(135);
                break;
        }
    }

    void SetEngine(int value)
    {
        SetConfig(Engine, value);
    }

    void SetBrake(int value)
    {
        SetConfig(Brake, value);
    }

    void SetSpeed(int value)
    {
        SetConfig(Speed, value);
    }
    void SetSteer(int value)
    {
        SetConfig(Steer, value);
    }

    void SetConfig(ItemClass[] item, int value)
    {
        // Only the in-memory entry changes; it reaches PlayerPrefs on the next SaveDataUpdates.
        item[LevelClassUsable.instance.PlayerNumber.item].item = value;
        if(debugOn)
        {
            Debug.Log("Player item" + item[LevelClassUsable.instance.PlayerNumber.item].name + " value = " + value);
        }
    }

    /// <summary>
    /// Runs only from Start, so upgrades made later reach the controller only when Start runs
    /// again.
    /// </summary>
    void GetConfig()
    {
        PlayManager.instance.PlayerController.highspeedsteerAngle = steer;
        PlayManager.instance.PlayerController.engineTorque = engine;
        PlayManager.instance.PlayerController.brake = brake;
        PlayManager.instance.PlayerController.maxspeed = speed;
    }

    void GetTextInfo()
    {
        if (SceneManager.GetActiveScene().name == "Home")
        {
            // caseMoney at the current level is the price of the next upgrade.
            SteerMoneyText.text = caseMoney[Vehicle[LevelClassUsable.instance.PlayerNumber.item].Steer].ToString();
            EngineMoneyText.text = caseMoney[Vehicle[LevelClassUsable.instance.PlayerNumber.item].Enigne].ToString();
            SpeedMoneyText.text = caseMoney[Vehicle[LevelClassUsable.instance.PlayerNumber.item].Speed].ToString();
            BrakeMoneyText.text = caseMoney[Vehicle[LevelClassUsable.instance.PlayerNumber.item].Brake].ToString();

            PlayManager.instance.GoldText.text = LevelClassUsable.instance.GameMoney.ToString();
            PlayManager.instance.MoneyValueUpdate();
            FillImage();
        }
        
        
    }

    void FillImage()
    {
        // Here TNum becomes the vehicle index, not a level, to pick the VehiclePercent entry. Each
        // percentage is the base plus 0, 10, 15 or 18 for levels 0 to 3; for example base 60 at
        // level 2 shows 75%. A level outside 0 to 3 matches no case and the raw level is shown as
        // the percentage.
        TNum = LevelClassUsable.instance.PlayerNumber.item;
        steerPercent = Vehicle[LevelClassUsable.instance.PlayerNumber.item].Steer;
        switch (steerPercent)
        {
            case 0:
                steerPercent = VehiclePercent[TNum].Steer;
                break;
            case 1:
                steerPercent = VehiclePercent[TNum].Steer + 10;
                break;
            case 2:
                steerPercent = VehiclePercent[TNum].Steer + 15;
                break;
            case 3:
                steerPercent = VehiclePercent[TNum].Steer + 18;
                break;
        }
        speedPercent = Vehicle[LevelClassUsable.instance.PlayerNumber.item].Speed;
        switch (speedPercent)
        {
            case 0:
                speedPercent = VehiclePercent[TNum].Speed;
                break;
            case 1:
                speedPercent = VehiclePercent[TNum].Speed + 10;
                break;
            case 2:
                speedPercent = VehiclePercent[TNum].Speed + 15;
                break;
            case 3:
                speedPercent = VehiclePercent[TNum].Speed + 18;
                break;
        }
        enginePercent = Vehicle[LevelClassUsable.instance.PlayerNumber.item].Enigne;
        switch (enginePercent)
        {
            case 0:
                enginePercent = VehiclePercent[TNum].Enigne;
                break;
            case 1:
                enginePercent = VehiclePercent[TNum].Enigne + 10;
                break;
            case 2:
                enginePercent = VehiclePercent[TNum].Enigne + 15;
                break;
            case 3:
                enginePercent = VehiclePercent[TNum].Enigne + 18;
                break;
        }
        brakePercent = Vehicle[LevelClassUsable.instance.PlayerNumber.item].Brake;
        switch (brakePercent)
        {
            case 0:
                brakePercent = VehiclePercent[TNum].Brake;
                break;
            case 1:
                brakePercent = VehiclePercent[TNum].Brake + 10;
                break;
            case 2:
                brakePercent = VehiclePercent[TNum].Brake + 15;
                break;
            case 3:
                brakePercent = VehiclePercent[TNum].Brake + 18;
                break;
        }

        FillImage(steerPercent, speedPercent, enginePercent, brakePercent);
        // Saving here means every Home refresh through GetTextInfo or GetInfo writes PlayerPrefs.
        SaveDataUpdates();
    }
    void FillImage(int steer,int speed,int enigne, int brake)
    {
        TNum = LevelClassUsable.instance.PlayerNumber.item;
        SteerPercentText.text = steer.ToString() + "%";
        SpeedPercentText.text = speed.ToString() + "%";
        EnginePercentText.text = enigne.ToString() + "%";
        BrakePercentText.text = brake.ToString() + "%";

        SteerPercentText1.text = steer.ToString() + "%";
        SpeedPercentText1.text = speed.ToString() + "%";
        EnginePercentText1.text = enigne.ToString() + "%";
        BrakePercentText1.text = brake.ToString() + "%";

        // The int is turned into a 0-to-1 fraction; 75 gives 0.75.
        SteerImage.fillAmount = float.Parse(steer.ToString()) / 100;
        SpeedImage.fillAmount = float.Parse(speed.ToString()) / 100;
        EngineImage.fillAmount = float.Parse(enigne.ToString()) / 100;
        BrakeImage.fillAmount = float.Parse(brake.ToString()) / 100;

        SteerImage1.fillAmount = float.Parse(steer.ToString()) / 100;
        SpeedImage1.fillAmount = float.Parse(speed.ToString()) / 100;
        EngineImage1.fillAmount = float.Parse(enigne.ToString()) / 100;
        BrakeImage1.fillAmount = float.Parse(brake.ToString()) / 100;
    }

    /// <summary>
    /// Reapplies the tuned value for each saved level, shows the next price, and disables each
    /// button already at level 3. maxedStats counts the maxed stats.
    /// </summary>
    public void GetInfo()
    {
        if(SceneManager.GetActiveScene().name == "Home")
        {
            int maxedStats = 0;
            // TNum is reused for each stat in turn, so after this block it holds the brake level
            // until FillImage overwrites it with the vehicle index.
            TNum = Vehicle[LevelClassUsable.instance.PlayerNumber.item].Steer;
            SteerUP(TNum);
            SteerMoneyText.text = caseMoney[TNum].ToString();
            
            if (TNum == 3)
            {
                SteerButton.interactable = false;
                maxedStats++;
            }
            else
            {
                SteerButton.interactable = true;
            }

            TNum = Vehicle[LevelClassUsable.instance.PlayerNumber.item].Enigne;
            EngineUP(TNum);
            EngineMoneyText.text = caseMoney[TNum].ToString();
            if (TNum == 3)
            {
                maxedStats++;
                EngineButton.interactable = false;
            }
            else
            {
                EngineButton.interactable = true;
            }

            TNum = Vehicle[LevelClassUsable.instance.PlayerNumber.item].Speed;
            SpeedUP(TNum);
            SpeedMoneyText.text = caseMoney[TNum].ToString();
            
            if (TNum == 3)
            {
                maxedStats++;
                SpeedButton.interactable = false;
            }
            else
            {
                SpeedButton.interactable = true;
            }

            TNum = Vehicle[LevelClassUsable.instance.PlayerNumber.item].Brake;
            BrakeUP(TNum);
            BrakeMoneyText.text = caseMoney[TNum].ToString();
            if (TNum == 3)
            {
                maxedStats++;
                BrakeButton.interactable = false;
            }
            else
            {
                BrakeButton.interactable = true;
            }
            // This check comes after the per-stat settings so it overrides them, leaving all four
            // buttons off even for stats below 3.
            if (LevelClassUsable.instance.Vehicle[LevelClassUsable.instance.PlayerNumber.item].item != 0)
            {
                SteerButton.interactable = false;
                EngineButton.interactable = false;
                SpeedButton.interactable = false;
                BrakeButton.interactable = false;
            }

            if(maxedStats==4)
            {
                // The "FullUpgrade" mark is raised to 4, created here when missing.
                if (PlayerPrefs.GetInt("FullUpgrade") < 4)
                {
                    PlayerPrefs.SetInt("FullUpgrade", 4);
                }
                if (debugOn)
                {
                    Debug.Log("Full Update Done " + maxedStats);
                }
            }

            PlayManager.instance.GoldText.text = LevelClassUsable.instance.GameMoney.ToString();
            PlayManager.instance.MoneyValueUpdate();
            FillImage();
        }
        
    }

    /// <summary>
    /// Scales a value to a fraction, for example 75 gives 0.75.
    /// </summary>
    public float GetStringPlace(float num)
    {
        return num / 100;
    }

    /// <summary>
    /// Only logs num times or divided by 100 when debugOn is set; nothing is returned or stored.
    /// </summary>
    public void GetStringPlace(float num, bool mutiply)
    {
        if(mutiply == true)
        {
            if (debugOn)
            {
                Debug.Log("multiplay of " + num + " = " + (num * 100));
            }
        }
        else
        {
            if (debugOn)
            {
                Debug.Log("devide of " + num + " = " + (num / 100));
            }
        }
    }
    //save
    public void SaveDataUpdates()
    {
        try
        {
            LevelClassUsable.instance.SaveData();
        }
        catch(Exception e)
        {
            Debug.Log("Exeption - " + e);
        }


        // Level keys are the vehicle name plus "steer", "speed", "engine" or "brake"; tuned-value
        // keys are the ItemClass names alone.
        for (int i=0;i<Vehicle.Length;i++)
        {
            PlayerPrefs.SetInt(Vehicle[i].name + "steer", Vehicle[i].Steer);
            if (debugOn)
            {
                Debug.Log("Save Data Vehicle steer name = " + Vehicle[i].name + " value = " + Vehicle[i].Steer);
            }
            PlayerPrefs.SetInt(Vehicle[i].name + "speed", Vehicle[i].Speed);
            if (debugOn)
            {
                Debug.Log("Save Data Vehicle speed name = " + Vehicle[i].name + " value = " + Vehicle[i].Speed);
            }
            PlayerPrefs.SetInt(Vehicle[i].name + "engine", Vehicle[i].Enigne);
            if (debugOn)
            {
                Debug.Log("Save Data Vehicle engine name = " + Vehicle[i].name + " value = " + Vehicle[i].Enigne);
            }
            PlayerPrefs.SetInt(Vehicle[i].name + "brake", Vehicle[i].Brake);
            if (debugOn)
            {
                Debug.Log("Save Data Vehicle brake name = " + Vehicle[i].name + " value = " + Vehicle[i].Brake);
            }
        }
        for (int i = 0; i < Steer.Length; i++)
        {

            PlayerPrefs.SetInt(Steer[i].name, Steer[i].item);
            if (debugOn)
            {
                Debug.Log("Save Data Vehicle name = " + Steer[i].name + " value = " + Steer[i].item);
            }
        }
        for (int i = 0; i < Engine.Length; i++)
        {

            PlayerPrefs.SetInt(Engine[i].name, Engine[i].item);
            if (debugOn)
            {
                Debug.Log("Save Data Vehicle name = " + Engine[i].name + " value = " + Engine[i].item);
            }
        }
        for (int i = 0; i < Speed.Length; i++)
        {

            PlayerPrefs.SetInt(Speed[i].name, Speed[i].item);
            if (debugOn)
            {
                Debug.Log("Save Data Vehicle name = " + Speed[i].name + " value = " + Speed[i].item);
            }
        }
        for (int i = 0; i < Brake.Length; i++)
        {

            PlayerPrefs.SetInt(Brake[i].name, Brake[i].item);
            if (debugOn)
            {
                Debug.Log("Save Data Vehicle name = " + Brake[i].name + " value = " + Brake[i].item);
            }
        }
    }

    /// <summary>
    /// Missing keys read as 0, so a vehicle or item added after the first save loads level 0 and
    /// tuned value 0 until a level-taking overload runs for it.
    /// </summary>
    public void LoadData()
    {
        for (int i = 0; i < Vehicle.Length; i++)
        {

            // Levels load before tuned values, but nothing here re-derives the tuned values from
            // the levels.
            Vehicle[i].Steer = PlayerPrefs.GetInt(Vehicle[i].name + "steer");
            if (debugOn)
            {
                Debug.Log("Load Data Vehicle steer name = " + Vehicle[i].name + " value = " + Vehicle[i].Steer);
            }
            Vehicle[i].Speed = PlayerPrefs.GetInt(Vehicle[i].name + "speed");
            if (debugOn)
            {
                Debug.Log("Load Data Vehicle speed name = " + Vehicle[i].name + " value = " + Vehicle[i].Speed);
            }
            Vehicle[i].Enigne = PlayerPrefs.GetInt(Vehicle[i].name + "engine");
            if (debugOn)
            {
                Debug.Log("Load Data Vehicle engine name = " + Vehicle[i].name + " value = " + Vehicle[i].Enigne);
            }
            Vehicle[i].Brake = PlayerPrefs.GetInt(Vehicle[i].name + "brake");
            if (debugOn)
            {
                Debug.Log("Load Data Vehicle brake name = " + Vehicle[i].name + " value = " + Vehicle[i].Brake);
            }
        }
        for (int i=0;i<Steer.Length;i++)
        {

            Steer[i].item = PlayerPrefs.GetInt(Steer[i].name);
            if (debugOn)
            {
                Debug.Log("Load Data Vehicle name = " + Steer[i].name + " value = " + Steer[i].item);
            }
        }
        for (int i = 0; i < Engine.Length; i++)
        {

            Engine[i].item = PlayerPrefs.GetInt(Engine[i].name);
            if (debugOn)
            {
                Debug.Log("Load Data Vehicle name = " + Engine[i].name + " value = " + Engine[i].item);
            }
        }
        for (int i = 0; i < Speed.Length; i++)
        {

            Speed[i].item = PlayerPrefs.GetInt(Speed[i].name);
            if (debugOn)
            {
                Debug.Log("Load Data Vehicle name = " + Speed[i].name + " value = " + Speed[i].item);
            }
        }
        for (int i = 0; i < Brake.Length; i++)
        {

            Brake[i].item = PlayerPrefs.GetInt(Brake[i].name);
            if (debugOn)
            {
                Debug.Log("Load Data Vehicle name = " + Brake[i].name + " value = " + Brake[i].item);
            }
        }

    }

    private void OnApplicationQuit()
    {
        // Quitting saves the in-memory state, including changes from VehicleReset or ResetData
        // that were not yet saved.
        SaveDataUpdates();
    }

    /// <summary>
    /// Writes only the levels, to a path relative to the working directory: an int count, then four
    /// ints per vehicle in the order Steer, Speed, Enigne, Brake.
    /// </summary>
    public void SaveData1()
    {
        if(!System.IO.Directory.Exists("Saves"))
        {
            System.IO.Directory.CreateDirectory("Saves");
        }

        using (System.IO.FileStream file = System.IO.File.Create("Saves/Save.binary"))
        using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(file))
        {
            writer.Write(Vehicle.Length);
            foreach (EnigneClass vehicle in Vehicle)
            {
                writer.Write(vehicle.Steer);
                writer.Write(vehicle.Speed);
                writer.Write(vehicle.Enigne);
                writer.Write(vehicle.Brake);
            }
        }
    }

    public void LoadData1()
    {
        if (System.IO.File.Exists("Saves/Save.binary"))
        {
            using (System.IO.FileStream file = System.IO.File.Open("Saves/Save.binary", System.IO.FileMode.Open))
            using (System.IO.BinaryReader reader = new System.IO.BinaryReader(file))
            {
                List<int> levels = new List<int>();
                int count = reader.ReadInt32();
                // LoadData1 reads the same order; for example with count 2 it reads 8 ints, and
                // vehicle 1's steer level is levels[4].
                for (int i = 0; i < count * 4; i++)
                {
                    levels.Add(reader.ReadInt32());
                }
                for (int i = 0; i < count; i++)
                {
                    Vehicle[i].Steer = levels[i * 4];
                    Vehicle[i].Speed = levels[i * 4 + 1];
                    Vehicle[i].Enigne = levels[i * 4 + 2];
                    Vehicle[i].Brake = levels[i * 4 + 3];
                }
            }
        }
    }
}
