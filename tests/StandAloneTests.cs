// Stand-alone components, each where the example's scenes put it: the pools, DataSaver, the traffic
// truck's controller and ray, the gift spawner, ShereMat, SoundManager, the frame rate,
// ExperiencePts, and the library pieces FiniteStack and AdUtilityBridge.
using System;
using System.IO;
using System.Linq;
using AudienceNetwork.Utility;
using Example;
using SolvaRel.Common.Scripts;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test loads a scene with Load or Host.LoadScene, drives it with Run commands or direct
/// calls, reads components through Find, and checks their state; the methods come from GameTest.
/// </summary>
public class StandAloneTests : GameTest
{
    /// <summary>
    /// The DataSaver tests delete this path before they run, so Save starts on a fresh file, and
    /// delete it afterwards so no save is left for later tests.
    /// </summary>
    const string SaveFile = "Assets/Resources/save.text";

    /// <summary>From the main menu through the shop to the driving level in Berlin, as a player.</summary>
    void Drive()
    {
        Load(0);
        // Each "wait 2" gives a scene change time to finish before the next click, and SelectPoint
        // 0 picks the first entry on the map.
        Run("click PlayManager.SceneTwo", "wait 2", "click MapSelection.SelectPoint 0", "wait 2");
    }

    /// <summary>
    /// Names must match exactly, so a clone has to be counted under its "(Clone)" name.
    /// </summary>
    static int Count(string name) => Host.SceneObjects().Count(g => g.name == name);

    // --- ObjectPoolScript

    [Fact]
    public void PoolMakesInactiveCopiesAtStartAndHandsOutAnInactiveOne()
    {
        Load(2);
        ObjectPoolScript pool = Find<ObjectPoolScript>();
        Assert.Equal(5, pool.pooledObjects.Count);
        Assert.All(pool.pooledObjects, o => Assert.False(o.activeSelf));
        // The reply names the copy with its inactive marker, so the pool hands the copy out still
        // inactive and the caller has to switch it on.
        Assert.Equal("TrafficCar(Clone) (inactive)", Run("click ObjectPoolScript.GetPooledObject"));
        pool.pooledObjects[0].SetActive(true);
        // The first copy is now active, so the next call skips it and returns the second: the pool
        // returns the first inactive copy in list order.
        Assert.Same(pool.pooledObjects[1], pool.GetPooledObject());
        AssertNoExceptions();
    }

    [Fact]
    public void PoolReplacesADestroyedCopyWithAnInactiveOne()
    {
        Load(2);
        ObjectPoolScript pool = Find<ObjectPoolScript>();
        GameObject gone = pool.pooledObjects[0];
        UnityEngine.Object.Destroy(gone);
        // Destroy only takes effect at the end of a frame, so the frame has to run before the pool
        // can see slot 0 as gone; the pool then puts a new inactive copy in that slot and keeps
        // five.
        Commands.Frame();
        GameObject got = pool.GetPooledObject();
        Assert.True(got && got != gone && !got.activeSelf);
        Assert.Same(got, pool.pooledObjects[0]);
        Assert.Equal(5, pool.pooledObjects.Count);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void PoolWithEveryCopyInUseGrowsOnlyWhenAllowed(bool willGrow)
    {
        Load(2);
        ObjectPoolScript pool = Find<ObjectPoolScript>();
        pool.willGrow = willGrow;
        // All five copies are now busy; with willGrow the pool adds and returns a sixth, otherwise
        // it returns null and stays at five, and the scene count has to match the list.
        pool.pooledObjects.ForEach(o => o.SetActive(true));
        GameObject got = pool.GetPooledObject();
        Assert.Equal(willGrow, got != null);
        Assert.Equal(willGrow ? 6 : 5, pool.pooledObjects.Count);
        Assert.Equal(willGrow ? 6 : 5, Count("TrafficCar(Clone)"));
    }

    // --- PoolSystem and PoolManager

    [Fact]
    public void PoolSystemPlacedOrFilledByItsConstructorHandsOutFromTheFrontTakesBackAndClears()
    {
        Load(2);
        GameObject car = new GameObject("Car");
        // Giving an object that was never pooled to the scene's PoolSystem stores it, so the next
        // GetObject returns it inactive; after ClearPool the reply is "null".
        Find<PoolSystem>().DestroyObjectPool(car);
        Assert.Equal("Car (inactive)", Run("click PoolSystem.GetObject"));
        Assert.Equal("null", Run("click PoolSystem.ClearPool", "click PoolSystem.GetObject").Trim());
        // A pool built with 2 holds two copies of Player, so a third request finds nothing and
        // returns null.
        PoolSystem pool = new PoolSystem(2, Find<PoolManager>().Player);
        GameObject first = pool.GetObject(), second = pool.GetObject();
        Assert.True(first && second && first != second);
        Assert.Null(pool.GetObject());
        // Taking an object back deactivates it, and it is the next one handed out.
        pool.DestroyObjectPool(second);
        Assert.False(second.activeSelf);
        Assert.Same(second, pool.GetObject());
        // Only first is held when the pool is cleared, so only first is destroyed; second
        // survives, and the pool still takes it back and hands it out again.
        pool.DestroyObjectPool(first);
        pool.ClearPool();
        Commands.Frame();
        Assert.False(first);
        Assert.True(second);
        pool.DestroyObjectPool(second);
        Assert.Same(second, pool.GetObject());
        AssertNoExceptions();
    }

    [Theory]
    [InlineData(false, 0)]
    [InlineData(true, 8)]
    public void PoolManagerFillsItsListsAndObjectInitAddsACopy(bool debugOn, int logged)
    {
        // The scene is loaded without Load so that DebugOn can be set before Commands.Frame runs
        // the frame that fills the lists.
        Host.LoadScene(2);
        PoolManager manager = Find<PoolManager>();
        manager.DebugOn = debugOn;
        Commands.Frame();
        Assert.Equal(Enumerable.Repeat(true, 5), manager.list1);
        Assert.Equal(Enumerable.Repeat("Perls", 3), manager.list2);
        Assert.Equal(Enumerable.Repeat(manager.Player, 5), manager.list3);
        // With DebugOn, each of the five bools and three strings is logged once, which gives 5 + 3
        // = 8 lines; without it nothing is logged.
        Assert.Equal(logged, Log.Count(l => l == "True" || l == "Perls"));
        Run("click PoolManager.ObjectInit");
        Assert.Equal(6, manager.list3.Count);
        // ObjectInit appends a sixth entry: a new active object that is not Player itself.
        Assert.True(manager.list3[5] != manager.Player && manager.list3[5].activeInHierarchy);
    }

    // --- DataSaver

    [Fact]
    public void DataSaverAppendsALinePerSaveAndLoadReadsTheFileBack()
    {
        File.Delete(SaveFile);
        Load(0);
        DataSaver saver = Find<DataSaver>();
        // LoadText gets two slots before Load fills it.
        saver.LoadText = new string[2];
        Run("click DataSaver.Save", "click DataSaver.Save", "click DataSaver.Load");
        // Each Save appends "Guest,10000," and a newline, so two saves give two identical lines.
        string saved = "Guest,10000," + Environment.NewLine + "Guest,10000," + Environment.NewLine;
        Assert.Equal(saved, File.ReadAllText(SaveFile));
        // The first slot gets the whole file, the rest what is left: nothing.
        Assert.Equal(new[] { saved, "" }, saver.LoadText);
        File.Delete(SaveFile);
        AssertNoExceptions();
    }

    [Fact]
    public void DataSaverLoadWithNoSaveReportsTheMissingFile()
    {
        File.Delete(SaveFile);
        Load(0);
        Run("click DataSaver.Load");
        Assert.Contains(Log, l => l.StartsWith("Exception: System.IO.FileNotFoundException"));
        // With no file, Load logs a FileNotFoundException and leaves LoadText as a one-slot array
        // holding null.
        Assert.Equal(new string[1], Find<DataSaver>().LoadText);
    }

    // --- The traffic truck: Dot_Truck_Controller with PhysicsManagerClass, CollisionWithRB

    [Fact]
    public void TruckAxlesFollowTheAxesAndItsWheelMeshesFollowTheirColliders()
    {
        Drive();
        Dot_Truck_Controller truck = Find<Dot_Truck_Controller>();
        // At speed 0 the full steer is 30, so Horizontal 0.5 gives 15 on the front wheels and -15
        // on the rear; Vertical 1 puts 400 on the rear wheels only.
        Run("axis Vertical 1", "axis Horizontal 0.5");
        Dot_Truck front = truck.truck_Infos[0], rear = truck.truck_Infos[1];
        Assert.Equal(new[] { 15f, 15f, -15f, -15f }, new[] { front.leftWheel.steerAngle, front.rightWheel.steerAngle, rear.leftWheel.steerAngle, rear.rightWheel.steerAngle });
        Assert.Equal(new[] { 0f, 0f, 400f, 400f }, new[] { front.leftWheel.motorTorque, front.rightWheel.motorTorque, rear.leftWheel.motorTorque, rear.rightWheel.motorTorque });
        Assert.Equal(0f, rear.leftWheel.brakeTorque);
        // Each axle's right wheel mesh is placed at its collider's world pose.
        foreach (Dot_Truck axle in truck.truck_Infos)
        {
            axle.rightWheel.GetWorldPose(out Vector3 position, out Quaternion rotation);
            Assert.Equal(position, axle.rightWheelMesh.transform.position);
            Assert.Equal(rotation, axle.rightWheelMesh.transform.rotation);
        }
        // The centre of mass: the COM marker's offset (the truck stands still, so at the COM's height).
        Assert.Equal(truck.COM.localPosition, truck.carRigidbody.centerOfMass);
        AssertNoExceptions();
    }

    [Theory]
    [InlineData(false, 0f)]
    [InlineData(true, 400f)]
    public void TruckBrakeBrakesEveryWheelAndCutsDriveUnlessDrifting(bool drift, float motor)
    {
        Load(2);
        Dot_Truck_Controller truck = Find<Dot_Truck_Controller>();
        truck.MotorDrift = drift;
        // Jump puts 400 brake torque on every wheel; the rear drive is cut to 0 unless MotorDrift
        // keeps it at 400.
        Run("axis Vertical 1", "axis Jump 0.5");
        Assert.All(truck.truck_Infos, a => Assert.Equal(400f, a.leftWheel.brakeTorque));
        Assert.Equal(motor, truck.truck_Infos[1].rightWheel.motorTorque);
    }

    [Theory]
    [InlineData(0f, 400f, 0f, 30f)]
    [InlineData(10f, 400f, 0.5f, 14f)]
    [InlineData(25f, 0f, 1f, 6f)]
    public void TruckDriveIsCutAboveMaxspeedAndSteerAndDragFollowSpeed(float velocity, float motor, float angularDrag, float steer)
    {
        Load(2);
        Dot_Truck_Controller truck = Find<Dot_Truck_Controller>();
        // The controller's speed is the velocity times 3: 0, 10 and 25 give 0, 30 and 75. Drive
        // stays at 400 until speed 75 cuts it to 0, angular drag goes 0, 0.5, 1 and the steer
        // limit goes 30, 14, 6, which the front wheels reach at full Horizontal.
        truck.carRigidbody.velocity = new Vector3(0f, 0f, velocity);
        Run("axis Vertical 1", "axis Horizontal 1", "wait 0.05");
        Assert.Equal(velocity * 3f, truck.speed);
        Assert.Equal(motor, truck.truck_Infos[1].leftWheel.motorTorque);
        Assert.Equal(angularDrag, truck.carRigidbody.angularDrag, 4);
        Assert.Equal(steer, truck.maxSteeringAngle, 4);
        Assert.Equal(steer, truck.truck_Infos[0].leftWheel.steerAngle, 4);
    }

    [Theory]
    [InlineData(0.05f, 0.05f)]
    [InlineData(1f, 0.1f)]
    [InlineData(-0.05f, 0f)]
    public void TruckDragFollowsAcceleration(float gained, float drag)
    {
        // Acceleration: the speed gained since the last frame over the fixed step (0.02 s).
        Load(2);
        Dot_Truck_Controller truck = Find<Dot_Truck_Controller>();
        truck.carRigidbody.velocity = new Vector3(0f, 0f, 1f);
        Run("wait 0.05");
        // Over the 0.02 s step, a gain of 0.05 is 2.5 per second squared and gives drag 0.05, a
        // gain of 1 is 50 and gives 0.1, and a loss gives 0.
        truck.carRigidbody.velocity += new Vector3(0f, 0f, gained);
        Run("wait 0");
        Assert.Equal(drag, truck.carRigidbody.drag, 4);
        // In the next step the speed has not changed, so drag falls back to 0.
        Run("wait 0");
        Assert.Equal(0f, truck.carRigidbody.drag);
    }

    [Theory]
    [InlineData(0f, true, true)]
    [InlineData(-1f, false, true)]
    [InlineData(0f, true, false)]
    public void CarReportsAHitOnlyWithinDetectDistanceAhead(float moved, bool hit, bool useRb)
    {
        Load(2);
        // The truck in scene 2 starts kinematic.
        Assert.True(Find<Dot_Truck_Controller>().carRigidbody.isKinematic);
        Find<PoolManager>().Player.GetComponent<CollisionWithRB>().UseRb = useRb;
        // ObjectInit places a copy of Player at index 5; at its place the truck is within detect
        // distance and "Hit Something" is logged, but one unit back along z it is not.
        Run("click PoolManager.ObjectInit");
        GameObject car = Find<PoolManager>().list3[5];
        car.transform.position += new Vector3(0f, 0f, moved);
        Log.Clear();
        Run("wait 0.05");
        // UseRb decides whether the copy's Rigidbody ends up kinematic.
        Assert.Equal(useRb, car.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(hit, Log.Contains("Hit Something"));
        AssertNoExceptions();
    }

    // --- GetMeshArray, the gift spawner

    [Fact]
    public void GiftSpawnerPutsMeshGiftsOnTheRoadMeshAndCanPickEveryPoint()
    {
        Load(2);
        GetMeshArray spawner = Find<GetMeshArray>();
        Vector3 road = spawner.MeshTringelTest.transform.position;
        Run("set GetMeshArray.UseSingleCityArray false", "set GetMeshArray.UseRandomSpawn true", "click GetMeshArray.GetCityMesh");
        // With the city array off and random spawn on, every gift sits on a vertex of the city
        // mesh, offset by the road object's position.
        Assert.All(spawner.GiftList, g => Assert.Contains(g.transform.position - road, spawner.MeshFilterCity1.mesh.vertices));
        // Later calls: random defined places (shifted as the road mesh lies) and container points.
        Run("set GetMeshArray.UseCurrentCitySpawn true", "set GetMeshArray.UseSingleCityArray true");
        for (int i = 0; i < 20; i++)
        {
            Run("click GetMeshArray.GetCityMesh");
        }
        // The checks need a gift at defined place 9 and another at container point 7 among the
        // twenty calls' gifts.
        Assert.Contains(spawner.GiftList, g => g.transform.position == spawner.PosCity1[9] + road);
        Assert.Contains(spawner.GiftList, g => g.transform.position == spawner.CPoints.points[7].position);
        AssertNoExceptions();
    }

    // --- ShereMat, SoundManager, the frame rate, ExperiencePts

    [Fact]
    public void SphereSetsItsMaterialAndSpawnsTwentyCopiesOnEachEnable()
    {
        Load(2);
        ShereMat sphere = Find<ShereMat>();
        Assert.Same(Scenes.Data.SphereMaterial, sphere.GetComponent<Renderer>().sharedMaterial);
        Assert.Equal(20, Count("SphereCopy(Clone)"));
        // All twenty copies sit 2 units along x from the sphere.
        Assert.All(Host.SceneObjects().Where(g => g.name == "SphereCopy(Clone)"), g => Assert.Equal(sphere.transform.position + new Vector3(2f, 0f, 0f), g.transform.position));
        sphere.gameObject.SetActive(false);
        sphere.gameObject.SetActive(true);
        // Disabling and re-enabling spawns twenty more, 40 in all.
        Assert.Equal(40, Count("SphereCopy(Clone)"));
    }

    [Fact]
    public void BusSoundFollowsTheSlidersHornPlaysAndPlayMusicFlipsPlayOnAwake()
    {
        Drive();
        SoundManager sound = Find<SoundManager>();
        PlayManager.instance.MusicSlider.value = 0.7f;
        // The clicked slider sets the horn to 0.3, while the music keeps the 0.7 set directly on
        // MusicSlider.
        Run("click Slider.set_value 0.3", "click SoundManager.PlayHorn");
        Assert.Equal(0.3f, sound.Horn.volume);
        Assert.Equal(0.7f, sound.BGMusic.volume);
        Assert.True(sound.Horn.isPlaying);
        bool awake = sound.BGMusic.playOnAwake;
        // Each PlayMusic call flips playOnAwake, so two calls restore it.
        Run("click SoundManager.PlayMusic");
        Assert.Equal(!awake, sound.BGMusic.playOnAwake);
        Run("click SoundManager.PlayMusic");
        Assert.Equal(awake, sound.BGMusic.playOnAwake);
        // A missing source is skipped.
        sound.Horn = null;
        Run("click Slider.set_value 0.5", "wait 0.05");
        // With Horn null, a slider change throws nothing and leaves the music volume alone.
        Assert.Equal(0.7f, sound.BGMusic.volume);
        AssertNoExceptions();
    }

    [Theory]
    [InlineData(false, 60)]
    [InlineData(true, 30)]
    public void FrameRateIsSetAtStart(bool physicsManagerSetsIt, int rate)
    {
        Host.LoadScene(2);
        PhysicsManagerClass physics = Find<PhysicsManagerClass>();
        physics.useApplicationTargetFrameRate = physicsManagerSetsIt;
        // Both fields are set before the first frame runs start; without the flag the rate stays
        // at 60.
        physics.TargetframeRate = 30;
        Commands.Frame();
        Assert.Equal(rate, Application.targetFrameRate);
    }

    [Theory]
    [InlineData(false, 0)]
    [InlineData(true, 4)]
    public void ExperiencePtsSeedsCurLvlOnlyWhenUnset(bool set, int level)
    {
        if (set)
        {
            PlayerPrefs.SetInt("curLvl", 4);
        }
        Load(0);
        Assert.NotNull(Find<ExperiencePts>());
        Assert.True(PlayerPrefs.HasKey("curLvl"));
        // With no key, the menu's start writes curLvl as 0; a preset 4 is kept.
        Assert.Equal(level, PlayerPrefs.GetInt("curLvl"));
    }

    // --- Library pieces

    [Fact]
    public void FiniteStackKeepsTheLastTenNewestOnTop()
    {
        FiniteStack<int> stack = new FiniteStack<int>();
        for (int i = 1; i <= 12; i++)
        {
            stack.Push(i);
        }
        // Twelve pushes keep only 3 to 12, and enumeration runs oldest first while Peek gives the
        // newest.
        Assert.Equal(Enumerable.Range(3, 10), stack);
        Assert.Equal(12, stack.Peek());
        Assert.Equal(12, stack.Pop());
        Assert.Equal(11, stack.Peek());
        stack.Clear();
        // After Clear, Pop returns the default 0 and Peek throws.
        Assert.Equal(0, stack.Pop());
        Assert.Throws<NullReferenceException>(() => stack.Peek());
    }

    [Fact]
    public void AdUtilityBridgeInstanceGivesTheAndroidBridgesSizes()
    {
        // AdUtilityBridge is internal: its Instance is read as the ad code reads it, by type.
        IAdUtilityBridge bridge = (IAdUtilityBridge)typeof(IAdUtilityBridge).Assembly.GetType("AudienceNetwork.Utility.AdUtilityBridge").GetField("Instance").GetValue(null);
        Assert.Equal("AdUtilityBridgeAndroid", bridge.GetType().Name);
        // The bridge reports these fixed device and view sizes.
        Assert.Equal(new[] { 1080d, 1920d, 360d, 640d }, new[] { bridge.deviceWidth(), bridge.deviceHeight(), bridge.width(), bridge.height() });
    }
}
