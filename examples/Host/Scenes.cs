// The host's stand-in for the game's scene files: the named objects each scene holds.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    public const string First = "intro";
    public const float IntroSeconds = 6f;

    public static readonly string[] MenuViews =
    {
        "Home", "Campaign", "FreeFlight", "Meteo", "Settings", "Keys", "Reset", "Server", "Remote",
        "Aircraft", "More", "Moregames", "Exit"
    };

    public static readonly string[] LevelViews =
    {
        "Start", "InGame", "Pause", "Map", "Win", "End", "Replay", "StartRemote", "PauseRemote",
        "WinRemote", "EndRemote", "ReplayRemote", "LoadingRemote"
    };

    public static void Build(string name)
    {
        GameObject root = SceneBuilder.Root(name);
        if (name == First)
        {
            Intro(root.transform);
        }
        else if (name == "menu")
        {
            Menu(root.transform);
        }
        else
        {
            Level(root.transform, name, LevelType(Master.SelectedLevelName));
        }
        root.SetActive(true);
    }

    static void Intro(Transform root)
    {
        Music();
        MenuMaster master = SceneBuilder.Views(root, "Intro", "Intro", "UICyvavanAds");
        GameObject intro = master.GetView("Intro").gameObject;
        intro.AddComponent<UIPanel>();
        // The intro jingle plays as the scene opens.
        AudioSource jingle = intro.AddComponent<AudioSource>();
        jingle.clip = new AudioClip("intro", 3f);
        jingle.Play();
        // The intro's typed message line and its typing sound.
        SceneBuilder.Add<GUIMessageIntro>(intro.transform, "Message").gameObject.AddComponent<AudioSource>();
    }

    static void Menu(Transform root)
    {
        Music();
        SceneBuilder.Add<StoreManager>(root, "StoreManager");
        if (NetworkManager.ActiveNetworkManager == null)
        {
            // It keeps itself across scenes, so it is a scene root like the music. Its port is
            // the GAME_SERVER_PORT setting when there is one.
            var network = new GameObject("NetworkManager").AddComponent<NetworkManager>();
            string port = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
            if (!string.IsNullOrEmpty(port))
            {
                network.Port = int.Parse(port);
            }
        }
        MenuMaster master = SceneBuilder.Views(root, "Home", MenuViews);
        master.Loading = SceneBuilder.Child(root, "Loading");
        SceneBuilder.Child(master.GetView("Home").Main.transform, "Sun").AddComponent<Light>();
        // The menus' typed message line; on Home, the full version's badge of the lite edition.
        SceneBuilder.Add<MenuMessage>(root, "MenuMessage").gameObject.AddComponent<AudioSource>();
        GameObject lite = SceneBuilder.Child(master.GetView("Home").Main.transform, "FullVersion");
        lite.AddComponent<LiteControl>();
        lite.AddComponent<UILabel>().text = Localization.Get("fullversion");

        // Campaign and free flight: one titled slide per scenario (the view's arrows press Next and
        // Previous), six buttons on each; the campaign adds Training, and its missions are boxes.
        foreach (string view in new[] { "Campaign", "FreeFlight" })
        {
            MenuView menuView = master.GetView(view);
            bool campaign = view == "Campaign";
            SlideScenario slide = campaign ? menuView.gameObject.AddComponent<SlideCampaign>() : menuView.gameObject.AddComponent<SlideFreeFlight>();
            slide.Scenarios = (campaign ? new[] { "Training" } : new string[0]).Concat(Master.Scenarios.Select(a => a.ID)).Select(id =>
            {
                var menu = SceneBuilder.Add<ScenarioMenu>(menuView.Main.transform, id);
                menu.ScenarioID = id;
                menu.gameObject.AddComponent<UILabel>().text = Localization.Get(id);
                for (int i = 1; i <= 6; i++)
                {
                    var button = (GameObject)typeof(ScenarioMenu).GetField("Btn" + i).GetValue(menu);
                    button.AddComponent<UIButton>();
                    if (campaign && id != "Training")
                    {
                        var box = button.AddComponent<MissionBox>();
                        SceneBuilder.Wire(box, 0);
                        box.MissionID = Master.Scenarios.First(a => a.ID == id).Level + "Mission0" + i;
                    }
                }
                return menu;
            }).ToArray();
        }

        // The aircraft view turns the selected model, one object per aircraft ID.
        var aircraft = (MenuViewAircraft)master.GetView("Aircraft");
        var turntable = SceneBuilder.Add<RotateAR1>(aircraft.Main.transform, "Models");
        aircraft.Aircrafts = Master.Aircrafts.Select(a => SceneBuilder.Child(turntable.transform, a.ID)).ToArray();

        // The Meteo view's mode and time sliders call its Mode and MeteoTime when moved.
        var meteo = (MenuViewMeteo)master.GetView("Meteo");
        meteo.SldMode.eventReceiver = meteo.SldTime.eventReceiver = meteo.gameObject;
        meteo.SldMode.functionName = "Mode";
        meteo.SldTime.functionName = "MeteoTime";

        var settings = (MenuViewSettings)master.GetView("Settings");
        settings.Panels = Panels(settings.Main.transform, "Profile", "System", "Controls", "Audio", "Info");
        settings.CrossFade.Target = settings.gameObject;
        settings.CrossFade.gameObject.AddComponent<UIPanel>();

        var more = (MenuViewMore)master.GetView("More");
        more.Panels = Panels(more.Main.transform, "Store", "Moregames");
        more.grid.transform.parent = more.Panels[0].transform;
        more.grid1.transform.parent = more.Panels[1].transform;
        more.CrossFade.Target = more.gameObject;
        more.CrossFade.gameObject.AddComponent<UIPanel>();
        var moregames = (MenuViewMoregames)master.GetView("Moregames");
        foreach (GameObject button in new[] { more.BtnStore, more.BtnMore, more.BtnBack, moregames.BtnBack })
        {
            button.AddComponent<UIButtonKeysE>();
        }
        foreach (GameObject grid in new[] { more.grid, more.grid1, moregames.grid })
        {
            grid.AddComponent<UIGrid>();
        }
    }

    static System.Collections.Generic.List<GameObject> Panels(Transform parent, params string[] names)
    {
        return names.Select(n => SceneBuilder.Child(parent, n)).ToList();
    }

    /// <summary>
    /// The music player that lives across scenes: a playlist of clips and its audio source.
    /// </summary>
    static void Music()
    {
        if (MenuMusic.instance != null)
        {
            return;
        }
        var music = new GameObject("MenuMusic");
        music.AddComponent<AudioSource>();
        music.AddComponent<MenuMusic>().AudioClips = Enumerable.Range(0, 4).Select(i => new AudioClip("music" + i, 60f)).ToArray();
    }

    /// <summary>
    /// The level class a level name's prefab carries: the game's class of that name
    /// (Level.LevelClass), "FlyOver_X" Level_FlyOver, the landing competitions the carrier
    /// landing, and a name with no class of its own free flight.
    /// </summary>
    public static Type LevelType(string levelName)
    {
        return levelName.Contains("LandingCompetition") ? typeof(Level_CarrierLanding)
            : levelName.StartsWith("FlyOver_") ? typeof(Level_FlyOver)
            : global::Level.LevelClass(levelName) ?? typeof(Level_FreeFlight);
    }

    /// <summary>
    /// A level scene: the managers, sun, cameras, airbases, carrier, wingman and targets the
    /// levels look up by name, the level object and the in-level views.
    /// </summary>
    static void Level(Transform root, string scene, Type levelType)
    {
        Music();
        GameObject managers = SceneBuilder.Child(root, "GameManager");
        managers.AddComponent<StateManager>();
        managers.AddComponent<InputManager>();
        SceneBuilder.Add<Manager>(root, "Manager");
        SceneBuilder.Child(root, "Sun1").AddComponent<Light>();

        GameObject group = SceneBuilder.Child(root, "CameraGroup");
        SceneBuilder.Child(group.transform, "MainCamera").AddComponent<Camera>().tag = "MainCamera";
        group.AddComponent<CameraGroupReplayController>();
        group.AddComponent<CameraSmooth>();
        group.AddComponent<RotateAR2>();
        SceneBuilder.Child(root, "CockpitCamera").AddComponent<Camera>().enabled = false;
        SceneBuilder.Child(root, "AircraftCamera").AddComponent<Camera>().enabled = false;
        // Replay cameras: the tower by the main airbase, taken first, and one by the carrier.
        ReplayCameraAt(root, "TOWER", new Vector3(200, 50, 200)).Important = true;
        ReplayCameraAt(root, "CARRIER", new Vector3(150, 40, 11900));

        Airbase(root, "ARP1", new Vector3(0, 0, 0));
        Airbase(root, "ARP2", new Vector3(8000, 0, 8000));
        Airbase(root, "ARP3", new Vector3(-8000, 0, 6000));
        Airbase(root, "Street", new Vector3(3000, 0, -6000));
        CarrierShip(root, new Vector3(0, 0, 12000));
        string[] targets = { "WP1", "PRT", "OIL", "LND", "SUB", "HAN", "VLG", "SHP", "SAM", "PLT", "JP1", "CHP", "BRD2", "BNK", "767", "ARC", "VLC" };
        for (int i = 0; i < targets.Length; i++)
        {
            float angle = i * Mathf.PI * 2 / targets.Length;
            GameObject target = SceneBuilder.Child(root, targets[i]);
            target.transform.position = new Vector3(Mathf.Cos(angle) * 6000, 0, Mathf.Sin(angle) * 6000);
            target.AddComponent<TargetTag>().Name = targets[i];
            // WP1, the airbases and the carrier are the waypoints the radar button steps through.
            target.GetComponent<TargetTag>().IsWaypoint = targets[i] == "WP1";
            if (targets[i] == "JP1" || targets[i] == "HAN")
            {
                // The field and the hangar the missions land near: a strip through the target.
                Ground(target.transform, "Strip", target.transform.position + new Vector3(0, -1, 0), new Vector3(60, 2, 3000), 13);
            }
        }
        // The wingman's loop lies north of the carrier, ahead of its catapults.
        GameObject wingman = Wingman(root, "F182", new Vector3(0, 150, 17000));
        // The airliner cruises straight on, high above its target tag's place.
        GameObject airliner = SceneBuilder.Child(root, "767");
        airliner.transform.position += new Vector3(0, 3000, 0);
        airliner.AddComponent<E767>();

        // The level's object, as its prefab holds it, with its own trajectory.
        GameObject levelObject = SceneBuilder.Child(root, Master.SelectedLevelName + "(Clone)");
        // After its loop the wingman passes the level's point TRJ260, south of the carrier in line
        // with its deck, which lowers its gear and sends it round again (Level1_Mission02 sends it
        // on to the carrier).
        Transform loop = wingman.GetComponent<TrajectoryControllerAircraft>().Trajectory.transform;
        loop.GetChild(3).GetComponent<TrajectoryTrigger>().NextTarget = Point<TrajectoryTriggerAircraft2>(SceneBuilder.Child(levelObject.transform, "Trajectory").transform,
            "TRJ260", new Vector3(0, 150, 6500), "GearDown", loop.GetChild(0)).transform;
        SceneBuilder.Child(levelObject.transform, "TakeoffTag");
        var level = (Level)levelObject.AddComponent(levelType);
        FieldInfoSet(level, "F182", wingman);
        FieldInfoSet(level, "TargetName", Master.SelectedLevelName.Replace("FlyOver_", ""));

        MenuMaster views = SceneBuilder.Views(root, "Start", LevelViews);
        // The replay view places its progress thumb in the UI root's units.
        views.gameObject.AddComponent<UIRoot>();
        ((MenuViewStart)views.GetView("Start")).Background.gameObject.AddComponent<ScreenBlurInGame>().enabled = false;
        ((MenuViewPause)views.GetView("Pause")).Background.gameObject.AddComponent<ScreenBlurInGame>();
        ((MenuViewPause)views.GetView("Pause")).Grid.gameObject.AddComponent<UIGrid>();
        // The Win and End summaries appear when their views have waited.
        var win = (MenuViewWin)views.GetView("Win");
        var end = (MenuViewEnd)views.GetView("End");
        foreach (GameObject hidden in new[] { win.SummaryGo, win.SummaryPanel.gameObject, win.Stats1, win.Stats2, end.SummaryGo, end.SummaryPanel.gameObject })
        {
            hidden.SetActive(false);
        }
        // The view button passes its press and release on to the InGame view.
        var inGame = (MenuViewInGame)views.GetView("InGame");
        inGame.BtnView.gameObject.AddComponent<UIEventListener>().onPress = (go, pressed) => inGame.OnViewPress(pressed);

        // The map camera looks straight down on a square view; its grid lines and tiled ground
        // come with it when the Map view opens.
        Transform mapCamera = ((MenuViewMap)views.GetView("Map")).MapCamera;
        mapCamera.parent = root;
        mapCamera.gameObject.SetActive(false);
        mapCamera.position = new Vector3(0, 5000, 0);
        mapCamera.eulerAngles = new Vector3(90, 0, 0);
        Camera map = mapCamera.gameObject.AddComponent<Camera>();
        map.orthographicSize = 40;
        mapCamera.gameObject.AddComponent<CameraAspect>();
        SceneBuilder.Child(mapCamera, "Lines").AddComponent<MapLines>().RefCamera = map;
        SceneBuilder.Child(mapCamera, "Ground").AddComponent<MeshRenderer>().gameObject.AddComponent<MaterialTilingAutoScale>().RefCamera = map;

        // The sea follows the aircraft in the material of the quality level; past Mach 1 a boom.
        GameObject sea = SceneBuilder.Child(root, "Ocean");
        sea.AddComponent<MeshRenderer>();
        sea.AddComponent<QualityMaterials>().MaterialPath = "Ocean";
        sea.AddComponent<OceanMove>();
        GameObject boom = SceneBuilder.Child(root, "SonicBoom");
        boom.AddComponent<AudioSource>().clip = new AudioClip("sonicboom", 3f);
        boom.AddComponent<SonicBoom>();
        // Landing lights, which weather sets without Lights switch off, and their blinking strobes.
        foreach (string place in new[] { "ARP1", "ARP2", "ARP3", "Carrier" })
        {
            GameObject lights = SceneBuilder.Child(SceneBuilder.Child(root, place).transform, "LandingLights");
            lights.tag = "LandingLights";
            lights.AddComponent<Light>();
            SceneBuilder.Child(SceneBuilder.Add<TimeLights>(lights.transform, "Strobe").transform, "Lamp").AddComponent<Light>();
        }
        // Each scenario's scene lays its world out where its missions' coordinates say.
        switch (scene)
        {
            case "level1": LayIslands(root); break;
            case "level2": LayCanyon(root); break;
            case "level3": LayArtic(root); break;
            case "level4": LayArc(root); break;
            case "level5": LayVulcano(root); break;
        }

        // Woods along both sides of the main runway: tree imposters come from the pool in view.
        Transform runway = SceneBuilder.Child(root, "ARP1").transform;
        var trees = SceneBuilder.Child(root, "Trees").AddComponent<RTreeManager>();
        trees.transform.position = runway.position;
        trees.ImposterPrefab = (GameObject)Resources.Load("Scene/TreeImposter");
        trees.Materials = new[] { (Material)Resources.Load("Materials/Tree") };
        trees.Trees = Enumerable.Range(0, 200).Select(i => new RTreeData { WorldPosition = runway.TransformPoint(new Vector3(i % 2 * 200 - 100, 1, i / 2 * 30 - 1500)), Material = trees.Materials[0] }).ToList();
    }

    static ReplayCamera ReplayCameraAt(Transform root, string name, Vector3 position)
    {
        var camera = SceneBuilder.Child(root, "ReplayCamera" + name).AddComponent<ReplayCamera>();
        camera.ReplayCameraName = name;
        camera.transform.position = position;
        return camera;
    }

    static void FieldInfoSet(Component c, string field, object value)
    {
        var f = c.GetType().GetField(field);
        if (f != null && f.FieldType.IsInstanceOfType(value))
        {
            f.SetValue(c, value);
        }
    }

    /// <summary>
    /// Ground the aircraft's wheels and radar see: a box collider on a ground layer.
    /// </summary>
    static GameObject Ground(Transform parent, string name, Vector3 position, Vector3 size, int layer)
    {
        GameObject go = SceneBuilder.Child(parent, name);
        go.transform.position = position;
        go.layer = layer;
        go.AddComponent<BoxCollider>().size = size;
        return go;
    }

    /// <summary>
    /// An airbase: a runway 3 km long along z, its take-off point at the southern end.
    /// </summary>
    static void Airbase(Transform root, string name, Vector3 position)
    {
        GameObject airbase = Ground(root, name, position + new Vector3(0, -1, 0), new Vector3(60, 2, 3000), 13);
        airbase.AddComponent<TargetTag>().Name = name;
        airbase.GetComponent<TargetTag>().IsWaypoint = true;
        SceneBuilder.Child(airbase.transform, "TakeoffTag").transform.position = position + new Vector3(0, 0, -1400);
    }

    /// <summary>
    /// The carrier: its deck (CAR) 20 m above the sea, the catapult start 225 m from the bow, four
    /// arresting wires across the stern.
    /// </summary>
    static void CarrierShip(Transform root, Vector3 position)
    {
        GameObject ship = SceneBuilder.Child(root, "Carrier");
        ship.transform.position = position;
        ship.AddComponent<TargetTag>().Name = "CAR";
        ship.GetComponent<TargetTag>().HasIflols = true;
        ship.GetComponent<TargetTag>().IsWaypoint = true;
        GameObject deck = Ground(ship.transform, "CAR", position + new Vector3(0, 19, 0), new Vector3(70, 2, 330), 15);
        // The wingman's landing point, its box reaching back to the stern: the level takes it on
        // board there (F182Carrier).
        Point<TrajectoryTrigger>(deck.transform, "TRJCAR", position + new Vector3(0, 21, -65), "F182Carrier");
        // The catapult start leaves the 225 m of deck a launch needs to reach flying speed.
        SceneBuilder.Child(ship.transform, "TakeoffTag").transform.position = position + new Vector3(0, 20, -60);
        var carrier = ship.AddComponent<Carrier>();
        carrier.Catapult2 = SceneBuilder.Child(ship.transform, "Catapult2");
        carrier.Catapult2.AddComponent<ParticleSystem>();
        for (int i = 1; i <= 4; i++)
        {
            GameObject wire = SceneBuilder.Child(ship.transform, "cavo" + i);
            wire.SetActive(false);
            wire.transform.position = position + new Vector3(0, 20, -140 + i * 12);
            wire.AddComponent<BoxCollider>().size = new Vector3(40, 1.5f, 1.5f);
            wire.GetComponent<BoxCollider>().isTrigger = true;
            wire.AddComponent<Rigidbody>().isKinematic = true;
            wire.AddComponent<LineRenderer>();
            var cable = wire.AddComponent<CarrierWire>();
            cable.WireNumber = i;
            cable.WireEndA = SceneBuilder.Child(wire.transform, "EndA").transform;
            cable.WireEndA.localPosition = new Vector3(-20, 0, 0);
            cable.WireEndB = SceneBuilder.Child(wire.transform, "EndB").transform;
            cable.WireEndB.localPosition = new Vector3(20, 0, 0);
            wire.SetActive(true);
        }
    }

    /// <summary>
    /// An AI aircraft that flies its trajectory: a body (child 0, the part that banks), the
    /// trigger collider its trajectory's points react to, its gear, smoke and afterburner flames,
    /// and the trajectory itself. It waits, gear down, until its level gives it a speed; a level
    /// that does not place it finds it at its loop's last point, facing the first it sends it to.
    /// </summary>
    static GameObject Wingman(Transform root, string name, Vector3 position)
    {
        GameObject wingman = SceneBuilder.Child(root, name);
        wingman.transform.position = position;
        wingman.AddComponent<Rigidbody>().useGravity = false;
        SceneBuilder.Child(wingman.transform, "Body");
        GameObject sensor = SceneBuilder.Child(wingman.transform, "Trigger");
        sensor.AddComponent<BoxCollider>().isTrigger = true;
        var aircraft = SceneBuilder.Add<Aircraft2>(root, name);
        aircraft.GearsGo = new[] { SceneBuilder.Child(wingman.transform, "Gear") };
        aircraft.LandingGearState = eGearState.DOWN;
        aircraft.Smoke.AddComponent<ParticleSystem>();
        aircraft.SetBurnsOff();
        var controller = wingman.AddComponent<TrajectoryControllerAircraft>();
        controller.TargetSpeed = 0;
        controller.StartFromPoint = 3;
        controller.Trajectory = Trajectory(root, name + "Trajectory", position).gameObject;
        return wingman;
    }

    /// <summary>
    /// The wingman's loop: 3 km north, 4 km west, 15 km south, each point sending it on to the next;
    /// its legs are long and its turns wide enough for the controller's turn radius of 1.4 km.
    /// At the first it raises its gear, at the second the missions that fly low get StartAltitude,
    /// at the last the follow is over (FollowCompleted); the level's trajectory takes it on from there.
    /// </summary>
    static Transform Trajectory(Transform parent, string name, Vector3 start)
    {
        Transform trajectory = SceneBuilder.Child(parent, name).transform;
        string[] messages = { "GearUp", "StartAltitude", string.Empty, "FollowCompleted" };
        Vector3[] corners = { Vector3.zero, new Vector3(0, 0, 3000), new Vector3(-4000, 0, 3000), new Vector3(-4000, 0, -12000) };
        for (int i = 0; i < messages.Length; i++)
        {
            Point<TrajectoryTrigger>(trajectory, "P" + i, start + corners[i], messages[i]);
        }
        for (int i = 1; i < messages.Length; i++)
        {
            trajectory.GetChild(i - 1).GetComponent<TrajectoryTrigger>().NextTarget = trajectory.GetChild(i);
        }
        return trajectory;
    }

    /// <summary>
    /// A trajectory point: a trigger box that sends an aircraft whose "Trigger" collider flies in
    /// on to next and gives message to the level and to the aircraft.
    /// </summary>
    static T Point<T>(Transform parent, string name, Vector3 position, string message, Transform next = null) where T : TrajectoryTrigger
    {
        GameObject point = SceneBuilder.Child(parent, name);
        point.transform.position = position;
        point.AddComponent<BoxCollider>().size = new Vector3(200, 200, 200);
        point.GetComponent<BoxCollider>().isTrigger = true;
        T trigger = point.AddComponent<T>();
        trigger.TriggerColliderName = "Trigger";
        trigger.Message = message;
        trigger.NextTarget = next;
        return trigger;
    }
}
