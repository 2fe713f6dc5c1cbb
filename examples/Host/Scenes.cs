// The host's stand-in for the game's scene files: the named objects each scene holds.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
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
            Level(root.transform, LevelType(Master.SelectedLevelName));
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
    }

    static void Menu(Transform root)
    {
        Music();
        SceneBuilder.Add<StoreManager>(root, "StoreManager");
        if (NetworkManager.ActiveNetworkManager == null)
        {
            // It keeps itself across scenes, so it is a scene root like the music.
            new GameObject("NetworkManager").AddComponent<NetworkManager>();
        }
        MenuMaster master = SceneBuilder.Views(root, "Home", MenuViews);
        master.Loading = SceneBuilder.Child(root, "Loading");
        SceneBuilder.Child(master.GetView("Home").Main.transform, "Sun").AddComponent<Light>();

        // Campaign and free flight: one slide per scenario, six mission boxes on each.
        foreach (string view in new[] { "Campaign", "FreeFlight" })
        {
            Transform main = master.GetView(view).Main.transform;
            SlideScenario slide = view == "Campaign" ? main.gameObject.AddComponent<SlideCampaign>() : main.gameObject.AddComponent<SlideFreeFlight>();
            slide.Scenarios = new[] { "Training" }.Concat(Master.Scenarios.Select(a => a.ID)).Select(id =>
            {
                var menu = SceneBuilder.Add<ScenarioMenu>(main, id);
                menu.ScenarioID = id;
                string level = id == "Training" ? "Tutorial" : Master.Scenarios.First(a => a.ID == id).Level + "Mission0";
                for (int i = 1; i <= 6; i++)
                {
                    var button = (GameObject)typeof(ScenarioMenu).GetField("Btn" + i).GetValue(menu);
                    button.AddComponent<UIButton>();
                    var box = button.AddComponent<MissionBox>();
                    SceneBuilder.Wire(box, 0);
                    box.MissionID = level + i;
                }
                return menu;
            }).ToArray();
        }

        // The aircraft view turns the selected model, one object per aircraft ID.
        var aircraft = (MenuViewAircraft)master.GetView("Aircraft");
        var turntable = SceneBuilder.Add<RotateAR1>(aircraft.Main.transform, "Models");
        aircraft.Aircrafts = Master.Aircrafts.Select(a => SceneBuilder.Child(turntable.transform, a.ID)).ToArray();

        var settings = (MenuViewSettings)master.GetView("Settings");
        settings.Panels = Panels(settings.Main.transform, "Profile", "System", "Controls", "Audio", "Info");
        settings.CrossFade.Target = settings.gameObject;
        settings.CrossFade.gameObject.AddComponent<UIPanel>();

        var more = (MenuViewMore)master.GetView("More");
        more.Panels = Panels(more.Main.transform, "Store", "Moregames");
        more.CrossFade.Target = more.gameObject;
        more.CrossFade.gameObject.AddComponent<UIPanel>();
        foreach (GameObject button in new[] { more.BtnStore, more.BtnMore, more.BtnBack })
        {
            button.AddComponent<UIButtonKeysE>();
        }
        foreach (GameObject grid in new[] { more.grid, more.grid1, ((MenuViewMoregames)master.GetView("Moregames")).grid })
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
    /// The level class a level name's prefab carries: "levelNMission0M" is LevelN_Mission0M,
    /// "FlyOver_X" Level_FlyOver, the landing competitions the carrier landing, and a name with no
    /// class of its own the scenario's free flight.
    /// </summary>
    public static Type LevelType(string levelName)
    {
        string name = levelName.StartsWith("level") ? "L" + levelName.Substring(1).Replace("Mission", "_Mission")
            : levelName.Contains("LandingCompetition") ? "Level_CarrierLanding"
            : levelName.StartsWith("FlyOver_") ? "Level_FlyOver"
            : "Level_" + levelName;
        return SceneBuilder.Game.GetType(name) ?? typeof(Level_Scenario);
    }

    /// <summary>
    /// A level scene: the managers, sun, cameras, airbases, carrier, wingman and targets the
    /// levels look up by name, the level object and the in-level views.
    /// </summary>
    static void Level(Transform root, Type levelType)
    {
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
        var replayCamera = SceneBuilder.Child(root, "ReplayCamera1").AddComponent<ReplayCamera>();
        replayCamera.Important = true;
        replayCamera.transform.position = new Vector3(200, 50, 200);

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
        }
        GameObject wingman = Wingman(root, "F182", new Vector3(300, 500, 0));

        // The level's object, as its prefab holds it, with its own trajectory.
        GameObject levelObject = SceneBuilder.Child(root, Master.SelectedLevelName + "(Clone)");
        Trajectory(SceneBuilder.Child(levelObject.transform, "Trajectory").transform, "TRJ260", new Vector3(0, 500, 2000));
        SceneBuilder.Child(levelObject.transform, "TakeoffTag");
        var level = (Level)levelObject.AddComponent(levelType);
        FieldInfoSet(level, "F182", wingman);
        FieldInfoSet(level, "TargetName", Master.SelectedLevelName.Replace("FlyOver_", ""));

        MenuMaster views = SceneBuilder.Views(root, "Start", LevelViews);
        ((MenuViewStart)views.GetView("Start")).Background.gameObject.AddComponent<ScreenBlurInGame>().enabled = false;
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
        SceneBuilder.Child(airbase.transform, "TakeoffTag").transform.position = position + new Vector3(0, 0, -1400);
    }

    /// <summary>
    /// The carrier: its deck (CAR) 20 m above the sea, the catapult start at the bow end, four
    /// arresting wires across the stern.
    /// </summary>
    static void CarrierShip(Transform root, Vector3 position)
    {
        GameObject ship = SceneBuilder.Child(root, "Carrier");
        ship.transform.position = position;
        ship.AddComponent<TargetTag>().Name = "CAR";
        ship.GetComponent<TargetTag>().HasIflols = true;
        GameObject deck = Ground(ship.transform, "CAR", position + new Vector3(0, 19, 0), new Vector3(70, 2, 330), 15);
        SceneBuilder.Child(deck.transform, "TRJCAR").transform.position = position + new Vector3(0, 20, 200);
        SceneBuilder.Child(ship.transform, "TakeoffTag").transform.position = position + new Vector3(0, 20, 60);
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
    /// An AI aircraft that flies its trajectory: a body, the trigger collider its trajectory's
    /// points react to, and the trajectory itself.
    /// </summary>
    static GameObject Wingman(Transform root, string name, Vector3 position)
    {
        GameObject wingman = SceneBuilder.Child(root, name);
        wingman.transform.position = position;
        wingman.AddComponent<Rigidbody>().useGravity = false;
        SceneBuilder.Child(wingman.transform, "Body");
        GameObject sensor = SceneBuilder.Child(wingman.transform, "Trigger");
        sensor.AddComponent<BoxCollider>().isTrigger = true;
        var controller = wingman.AddComponent<TrajectoryControllerAircraft>();
        controller.Trajectory = Trajectory(root, name + "Trajectory", position);
        return wingman;
    }

    /// <summary>
    /// A closed loop of four points, each sending the aircraft on to the next.
    /// </summary>
    static GameObject Trajectory(Transform parent, string name, Vector3 start)
    {
        GameObject trajectory = SceneBuilder.Child(parent, name);
        var points = Enumerable.Range(0, 4).Select(i => SceneBuilder.Child(trajectory.transform, "P" + i)).ToArray();
        for (int i = 0; i < points.Length; i++)
        {
            points[i].transform.position = start + new Vector3(i % 2 * 3000, 0, i / 2 * 3000);
            points[i].AddComponent<BoxCollider>().size = new Vector3(200, 200, 200);
            points[i].GetComponent<BoxCollider>().isTrigger = true;
            var trigger = points[i].AddComponent<TrajectoryTrigger>();
            trigger.TriggerColliderName = "Trigger";
            trigger.NextTarget = points[(i + 1) % points.Length].transform;
        }
        return trajectory;
    }
}
