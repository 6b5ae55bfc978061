// The scenes, in build order, each the plainest set of objects its scripts need. Inspector fields
// left empty are filled by Fill with an object named after the field (shared by name within the
// scene); sprites, clips and materials are blank placeholders named after the field.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using EVP;

public static class Scenes
{
    /// <summary>
    /// Name-to-object map for the scene being built; Add replaces it before each build, so names
    /// are shared within a scene and never across scenes.
    /// </summary>
    static Dictionary<string, GameObject> made;

    public static void Register()
    {
        // Cleared so Start can register again. The order gives the build indices: MainMenu 0,
        // ModeSelection 1, LevelSelection 2, Environment Selection 3, BusSelection 4, Level1 to
        // Level10 5 to 14, Gameplay 15, GameOver 16.
        Engine.Scenes.Clear();
        Add("MainMenu", MainMenu);
        Add("ModeSelection", () => { Sound("buttonclick"); C<ModeSelectionScript>("ModeSelection"); });
        Add("LevelSelection", LevelSelection);
        Add("Environment Selection", () => { Sound("buttonclick"); C<EnvironmentHandler>("EnvironmentSelection"); });
        Add("BusSelection", BusSelection);
        for (int i = 1; i <= 10; i++) Add("Level" + i, Level);
        Add("Gameplay", Gameplay);
        Add("GameOver", GameOver);
    }

    /// <summary>
    /// Wrapping each builder resets made before it runs, so G starts from an empty map on every
    /// load of the scene.
    /// </summary>
    static void Add(string name, Action build) => Engine.Scenes.Add((name, () => { made = new Dictionary<string, GameObject>(); build(); }));

    /// <summary>The scene's object of that name, made (under parent) when there is none yet.</summary>
    static GameObject G(string name, GameObject parent = null)
    {
        // An existing object is returned as it is: a parent passed on a later call neither moves
        // nor reparents it.
        if (made.TryGetValue(name, out var g)) return g;
        g = made[name] = new GameObject(name);
        if (parent == null) return g;
        g.transform.parent = parent.transform;
        // The parent setter keeps the world position, so this second step moves the child onto its
        // parent, with a local offset of zero.
        g.transform.position = parent.transform.position;
        return g;
    }

    /// <summary>
    /// An existing component of the type is reused. Otherwise one is added to the named object; the
    /// parent counts only when this call creates that object.
    /// </summary>
    static T C<T>(string name, GameObject parent = null) where T : Component, new() => G(name, parent).GetComponent<T>() ?? G(name).AddComponent<T>();
    static AudioSource Sound(string name) => C<AudioSource>(name);
    /// <summary>
    /// Sets activeSelf directly, so no Awake runs. ApplyLoad wakes only active objects, so these
    /// scripts wake when something calls SetActive(true) on them.
    /// </summary>
    static void Hide(params string[] names) { foreach (var n in names) G(n).activeSelf = false; }
    /// <summary>
    /// Tagged objects get a BoxCollider so they can be named as the other object in the enter,
    /// stay, exit and hit commands.
    /// </summary>
    static GameObject Tagged(string name, string tag, GameObject parent = null) { var g = C<BoxCollider>(name, parent).gameObject; g.tag = tag; return g; }

    /// <summary>Fills each empty Inspector field of the script with the scene's object named after the field.</summary>
    static T Fill<T>(T script) where T : Component
    {
        // Only public instance fields are seen. A field of a value type boxes to a non-null value
        // and is skipped, and arrays and strings match no branch. Fields set before Fill are kept,
        // so builders assign their own values first.
        foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var t = f.FieldType;
            if (f.GetValue(script) != null || f.IsDefined(typeof(HideInInspector))) continue;
            // Same field name, same object: two scripts that both have a field called Loading get
            // one shared object.
            if (t == typeof(GameObject)) f.SetValue(script, G(f.Name));
            else if (typeof(Component).IsAssignableFrom(t)) f.SetValue(script, G(f.Name).GetComponent(t) ?? G(f.Name).AddComponent(t));
            else if (typeof(UnityEngine.Object).IsAssignableFrom(t))
            {
                // Sprites, clips, materials and controllers are new empty objects, one per field,
                // never shared.
                var blank = (UnityEngine.Object)Activator.CreateInstance(t);
                blank.name = f.Name;
                f.SetValue(script, blank);
            }
        }
        return script;
    }

    static void MainMenu()
    {
        Sound("buttonclick");
        Fill(C<MainMenuScriptNew>("MainMenu"));
        Fill(C<MainMenuAnimationScript>("MainMenuAnimation"));
        // Runs after Fill so it hides the dialog objects Fill made; a name no field used is
        // created here, already hidden.
        Hide("RateUsDialog", "ExitDialog", "SettingDialouge", "img1", "img2", "img3", "img4");
    }

    static void LevelSelection()
    {
        Sound("buttonclick");
        C<Image>("Loading").enabled = false;
        // Ten buttons, Level1Button to Level10Button, each with a LevelNLock child, in level
        // order.
        C<LevelSelectionScript>("LevelSelection").levelButtons = Enumerable.Range(1, 10)
            .Select(i => { var b = C<Button>("Level" + i + "Button"); G("Level" + i + "Lock", b.gameObject); return b; }).ToArray();
        C<LevelSelectionScriptScroll>("LevelSelectionScroll");
    }

    static void BusSelection()
    {
        Sound("buttonclick");
        C<Image>("Loading").enabled = false;
        // busPrices is an int array, which Fill never sets, so it is assigned here.
        Fill(C<BusSelectionScriptNew>("BusSelection")).busPrices = new[] { 2000, 3000, 5000 };
        Hide("BuyButton", "Locked", "BuyDialog", "NotEnoughCashDialog", "Bus6", "Bus7", "spec2", "spec3");
    }

    /// <summary>
    /// Level1 to Level10 share this layout. "Cars" holds the four buses in order; only the one
    /// SelectedBus names is active, so it is the bus the scripts find and drive.
    /// </summary>
    static void Level()
    {
        // Read when the level is built, so it is the bus BusSelection last saved; with no pref
        // Bus1 is used. Outside 1 to 4, no bus is active.
        int selected = PlayerPrefs.GetInt("SelectedBus", 1);
        foreach (var s in new[] { "buttonclick", "LevelFailsound", "LevelCompleteSound", "nitrobuttonsound" }) Sound(s);
        Sound("GPSound").Play();
        G("Skip");
        var buses = new Rigidbody[4];
        for (int n = 1; n <= 4; n++)
        {
            // All four buses are built under Cars and only activeSelf differs, so the hidden ones
            // keep their scripts un-awoken.
            var bus = Tagged("Bus" + n, "Player", G("Cars"));
            bus.activeSelf = n == selected;
            // With Cars at the origin the buses stand at x 10, 20, 30 and 40.
            bus.transform.position = new Vector3(n * 10, 0, 0);
            buses[n - 1] = bus.AddComponent<Rigidbody>();
            // With VehicleNitro's force of 50000, each held physics frame adds 50000 × 0.02 / 5000
            // = 0.2 to the speed.
            buses[n - 1].mass = 5000;
            bus.AddComponent<VehicleNitro>();
            bus.AddComponent<VehicleStandardInput>();
            // Each bus carries its own copy of the level scripts. Fill gives every copy the same
            // object for a same-named field, so the active bus and the hidden ones share these
            // targets.
            Fill(bus.AddComponent<Level1Script>());
            Fill(bus.AddComponent<BasketScript>()).totalbasketcount = 3;
            Fill(bus.AddComponent<BreakBarriersScript>()).totalbarrierscount = 10;
            bus.AddComponent<CheckPointScript>();
            Fill(bus.AddComponent<ChallanPositionScript>());
            // The Com point sits 1 above the bus and the Exit point 3 to its side: Bus2Com at (20,
            // 1, 0), Bus2Exit at (23, 0, 0).
            G("Bus" + n + "Com", bus).transform.position = bus.transform.position + new Vector3(0, 1, 0);
            Tagged("Bus" + n + "Door", "sitcar", bus);
            G("Bus" + n + "Exit", bus).transform.position = bus.transform.position + new Vector3(3, 0, 0);
        }

        // Buttons, time, pause dialog and checkpoint parent are set before Fill so it leaves them
        // alone.
        var gameplay = C<GameplayScript>("GameController");
        gameplay.GameButtons = new[] { G("LeftButton"), G("RightButton"), G("Steering"), G("nitrobutton") };
        gameplay.LevelTime = 120;
        gameplay.pausedialouge = G("PauseDialog");
        gameplay.checkpointparent = G("checkpoints");
        Fill(gameplay);
        Fill(C<PauseMenuScript>("PauseMenu"));
        Fill(C<ObjectiveDialogScript>("ObjectiveDialogController"));
        C<GameCompleteScript>("GameCompleteDialog");
        C<GameFailScript>("GameFailDialog").cars = G("Cars").transform;

        // The walking player gets a collider for the commands and a playerCom child, which the
        // camera follows (see below).
        var player = C<BoxCollider>("player").gameObject;
        G("playerCom", player);
        var sit = player.AddComponent<PlayerSitInCar>();
        // carComN, playerPosN and carKinematicN all go with BusN, matching the buses array at
        // index N-1.
        sit.carCom1 = G("Bus1Com"); sit.carCom2 = G("Bus2Com"); sit.carCom3 = G("Bus3Com"); sit.carCom4 = G("Bus4Com");
        sit.exitButton = G("exitCarButton");
        Fill(sit);
        var exit = C<ExitCarScript>("ExitCar");
        exit.playerPos1 = G("Bus1Exit").transform; exit.playerPos2 = G("Bus2Exit").transform;
        exit.playerPos3 = G("Bus3Exit").transform; exit.playerPos4 = G("Bus4Exit").transform;
        exit.carKinematic1 = buses[0]; exit.carKinematic2 = buses[1]; exit.carKinematic3 = buses[2]; exit.carKinematic4 = buses[3];
        exit.GPsound = Sound("GPSound");
        G("Harry", G("PlayerAnimator"));
        // The object Fill supplies for Dancesound starts disabled.
        Fill(exit).Dancesound.enabled = false;
        C<Animator>("passengercharacter").enabled = false;
        Tagged("TicketSpot", "challan");

        var parking = C<HotelParkingScript>("HotelParking");
        parking.gameObject.AddComponent<BoxCollider>();
        parking.car1 = buses[0]; parking.car2 = buses[1]; parking.car3 = buses[2]; parking.car4 = buses[3];
        parking.exitcarbutton = G("exitCarButton");
        // HotelParking's parkingimage comes from Fill as the Image on the object named
        // parkingimage. The chained line further down turns off that same Image and the final
        // parking one.
        Fill(parking).parkingimage.fillAmount = 0;
        var boy = C<BoxCollider>("ParkingBoy");
        // The parking boy's collider starts off.
        boy.enabled = false;
        Fill(boy.gameObject.AddComponent<ParkingboyScript>());
        var final = C<Hotelfinallparking>("FinalParking");
        final.gameObject.AddComponent<BoxCollider>();
        G("parking path", final.gameObject);
        final.car1 = buses[0].gameObject; final.car2 = buses[1].gameObject; final.car3 = buses[2].gameObject; final.car4 = buses[3].gameObject;
        final.car1com = G("Bus1Com"); final.car2com = G("Bus2Com"); final.car3com = G("Bus3Com"); final.car4com = G("Bus4Com");
        final.parkingimage = C<Image>("finalparkingimage");
        final.parkingimage.fillAmount = 0;
        C<Image>("parkingimage").enabled = final.parkingimage.enabled = false;

        // The counts match the scripts' totals: 3 baskets for totalbasketcount 3 and 10 tagged
        // barriers for totalbarrierscount 10.
        for (int i = 1; i <= 20; i++) Tagged("Box" + i, "box");
        for (int i = 1; i <= 3; i++) Tagged("Basket" + i + "Ring", "basket", G("Basket" + i)).AddComponent<MeshRenderer>();
        for (int i = 1; i <= 10; i++) Barrier("Barrier" + i).tag = "barrier";
        // The kinematic barrier keeps the Untagged tag and counts its own 10 barriers.
        var kinematic = Barrier("KinameticBarrier").AddComponent<KinameticHandler>();
        kinematic.barriersCount = C<Text>("KinameticBarriersCount");
        kinematic.totalbarrierscount = 10;
        // Fill runs while Wall has no collider, so its fields are filled first; the collider makes
        // Wall usable in commands.
        Fill(C<JumpThroughWallScript>("Wall")).totalwallcount = 2;
        G("Wall").AddComponent<BoxCollider>();
        for (int i = 1; i <= 3; i++)
        {
            // Three checkpoints under checkpoints with only the first active, each holding a gate
            // tagged checkpoint; Finish starts hidden.
            var checkpoint = G("Checkpoint" + i, G("checkpoints"));
            checkpoint.activeSelf = i == 1;
            Tagged("Checkpoint" + i + "Gate", "checkpoint", checkpoint);
        }
        G("Finish", G("checkpoints")).activeSelf = false;

        var fail = C<Fail>("Obstacle");
        fail.gameObject.AddComponent<BoxCollider>();
        // Obstacle knows all four buses, so whichever one is driven can fail it.
        fail.cars = buses.Select(b => b.transform).ToArray();
        fail.fail = G("GameFailDialog");
        var camera = G("MainCamera");
        // Tagged so a lookup by the MainCamera tag finds it.
        camera.tag = "MainCamera";
        camera.AddComponent<VehicleCameraController>().target = G("playerCom").transform;
        C<CameraAngleScript>("CameraAngle").gameObject.AddComponent<BoxCollider>();
        C<OffRoundAngle>("OffRoundAngle").gameObject.AddComponent<BoxCollider>();
        // The cannon gets only the rigidbody of the selected bus.
        C<CanonHitScript>("Canon").car = buses[selected - 1];
        G("Canon").AddComponent<BoxCollider>();
        C<HurdleScript>("HurdleTrigger").hurdles = new[] { G("Hurdle1"), G("Hurdle2") };
        G("HurdleTrigger").AddComponent<BoxCollider>();
        C<EnableTrafficColliders>("Traffic").trafficCars = new[] { C<BoxCollider>("TrafficCar1"), C<BoxCollider>("TrafficCar2") };
        // Both traffic car colliders start off; only TrafficCar1 carries CollisionDetection.
        C<BoxCollider>("TrafficCar1").enabled = C<BoxCollider>("TrafficCar2").enabled = false;
        G("TrafficCar1").AddComponent<CollisionDetection>();
        Fill(C<FlameAnimation>("FlameAnimation")).Flame.enabled = false;
        var lights = Fill(C<LensFlayerHandlerScript>("PoliceLights"));
        lights.car1BL.enabled = lights.car1RL.enabled = false;
        C<CarPointerScript>("CarPointer");
        C<ScreenShotScript>("ScreenShot");
        // Hidden last, after every script has taken its references to these objects.
        Hide("dialoug", "GameCompleteDialog", "GameFailDialog", "PauseDialog", "enterCarButton", "exitCarButton", "speedmeter", "FakePoliceMan",
            "DanceDialog", "challandialouge", "passengercharacter", "hotelparkingobjectivedialouge", "parkingboypath", "arrow");
    }

    /// <summary>A barrier: a trigger with its two parts held (kinematic) as children 0 and 1.</summary>
    static GameObject Barrier(string name)
    {
        // The parts are added A then B, so they are children 0 and 1. Being kinematic, Engine.Step
        // does not move them.
        var barrier = C<BoxCollider>(name).gameObject;
        C<Rigidbody>(name + "A", barrier).isKinematic = true;
        C<Rigidbody>(name + "B", barrier).isKinematic = true;
        return barrier;
    }

    /// <summary>The older HUD flow: the Vehicle and Level prefs pick the vehicle and the level (1 to 10).</summary>
    static void Gameplay()
    {
        var hud = C<HudCameraScript>("HudCamera");
        hud.gameObject.AddComponent<AudioSource>();
        // Two inactive vehicles tagged Player, each with a VehicleNBody child.
        hud.BicycleList = Enumerable.Range(1, 2).Select(i =>
        {
            var vehicle = Tagged("Vehicle" + i, "Player");
            vehicle.activeSelf = false;
            G("Vehicle" + i + "Body", vehicle);
            vehicle.AddComponent<Rigidbody>();
            vehicle.AddComponent<VehicleNitro>();
            vehicle.AddComponent<GetPoints>();
            return vehicle;
        }).ToArray();
        hud.loaderspawnobj = G("Spawnpoints");
        hud.levels = Enumerable.Range(1, 10).Select(i =>
        {
            // SpawnN holds a SpawnNPose child placed at x = N × 100: Spawn3Pose at (300, 0, 0).
            var pose = G("Spawn" + i + "Pose", G("Spawn" + i, G("Spawnpoints")));
            pose.transform.position = new Vector3(i * 100, 0, 0);
            var end = G("Level" + i + "End");
            end.activeSelf = false;
            var endPoint = Tagged("EndPoint" + i, "EndPoint", end);
            G("Level" + i + "Intro", end);
            // Level time grows by 40 seconds a level: level 1 gets 50, level 10 gets 410.
            return new LevelInfo { levelno = "" + i, startPoint = pose.transform, EndPoint = endPoint.transform, levelTime = 10 + 40 * i };
        }).ToArray();
        Tagged("FailCube", "failcube");
        G("MainCamera").tag = "MainCamera";
        Fill(hud);
        Hide("pauseMenu", "OutSideCamera", "Loading");
    }

    static void GameOver()
    {
        // The three texts are passed as their GameObjects before Fill, so Fill only supplies the
        // other fields.
        var over = C<FinalGameOver>("GameOver");
        over.gameObject.AddComponent<AudioSource>();
        over.earningTxt = C<Text>("earningTxt").gameObject;
        over.totalEarningTxt = C<Text>("totalEarningTxt").gameObject;
        over.timeTxt = C<Text>("timeTxt").gameObject;
        Fill(over);
        Hide("crash", "timeUp", "levelComplete", "loading", "dialog");
    }
}
