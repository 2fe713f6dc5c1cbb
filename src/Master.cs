using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The game's settings and session state, all static. Settings come from PlayerPrefs when the
/// class is first used and again on every `new Master()`; the ones views assign are saved at once.
/// </summary>
public class Master
{
    // Platform: the Mac standalone build (keyboard, no tablet), sold on the Mac store.
    public static eMarket Market = eMarket.MAC;
    public static bool IsStandalone = true;
    public static bool InputKeyboard = true;
    public static bool IsTablet = false;
    public static string MarketUrl = "http://www.flightstudio.example/rate";
    public static string ProductName = "Carrier Flight";
    public static string Version = "1.0";
    public static IFormatProvider AppCulture = CultureInfo.InvariantCulture;
    public static string CurrentLanguage = "english";

    // Licence: the lite version until the full version is bought. Purchases go only through
    // StoreManager, which never confirms one, so Load keeps it lite.
    public static bool LiteVersion = true;

    public static bool Ads
    {
        get { return LiteVersion; }
    }

    // Session state
    public static eGameState GameState = eGameState.INTRO;
    public static bool Paused;
    public static bool Replay;
    public static bool RemoteControlled;
    public static string SelectedLevelName = string.Empty;
    public static string SelectedSceneName = string.Empty;
    public static string ActiveMenu = string.Empty;
    public static Texture LoadingTexture;

    // Catalogue
    public static List<AircraftItem> Aircrafts;
    public static List<ScenarioItem> Scenarios;
    /// <summary>
    /// What may be played: the free scenario plus the packs bought. Tutorials (Training) are not
    /// a scenario of this list; they play in level1.
    /// </summary>
    public static List<ScenarioItem> ScenariosAvailable;

    /// <summary>
    /// The aircraft that come free (no StoreItemID) or with an available scenario pack.
    /// </summary>
    public static List<AircraftItem> AircraftsAvailable
    {
        get
        {
            return Aircrafts.Where(a => string.IsNullOrEmpty(a.StoreItemID) || ScenariosAvailable.Any(s => s.ID == a.StoreItemID)).ToList();
        }
    }

    // Settings, saved when assigned
    private static string username;
    private static bool soundOn;
    private static bool musicEnabled;
    private static float musicVolume;
    private static bool audioRadioEnabled;
    private static float sensitivity;
    private static string aircraft;
    private static string weatherEngine;
    private static bool controlModeFull;
    private static bool controlModeSimulation;
    private static int cameraView;

    public static string Username
    {
        get { return username; }
        set { username = value; PlayerPrefs.SetString("Username", value); }
    }

    public static bool SoundOn
    {
        get { return soundOn; }
        set { soundOn = value; AudioListener.volume = value ? 1f : 0f; PlayerPrefs.SetInt("SoundOn", value ? 1 : 0); }
    }

    public static bool MusicEnabled
    {
        get { return musicEnabled; }
        set { musicEnabled = value; PlayerPrefs.SetInt("MusicEnabled", value ? 1 : 0); }
    }

    public static float MusicVolume
    {
        get { return musicVolume; }
        set { musicVolume = value; PlayerPrefs.SetFloat("MusicVolume", value); }
    }

    /// <summary>
    /// Kept as text "1"/"0", the form MenuViewSettings also writes under the same key.
    /// </summary>
    public static bool AudioRadioEnabled
    {
        get { return audioRadioEnabled; }
        set { audioRadioEnabled = value; PlayerPrefs.SetString("AudioRadioEnabled", value ? "1" : "0"); }
    }

    public static float Sensitivity
    {
        get { return sensitivity; }
        set { sensitivity = value; PlayerPrefs.SetFloat("Sensitivity", value); }
    }

    /// <summary>
    /// The selected aircraft ID, e.g. "F18".
    /// </summary>
    public static string Aircraft
    {
        get { return aircraft; }
        set { aircraft = value; PlayerPrefs.SetString("Aircraft", value); }
    }

    /// <summary>
    /// "random" or "settings", under the key MenuViewMeteo also writes.
    /// </summary>
    public static string WeatherEngine
    {
        get { return weatherEngine; }
        set { weatherEngine = value; PlayerPrefs.SetString("weatherengine", value); }
    }

    public static bool ControlModeFull
    {
        get { return controlModeFull; }
        set { controlModeFull = value; PlayerPrefs.SetInt("ControlModeFull", value ? 1 : 0); }
    }

    public static bool ControlModeSimulation
    {
        get { return controlModeSimulation; }
        set { controlModeSimulation = value; PlayerPrefs.SetInt("ControlModeSimulation", value ? 1 : 0); }
    }

    public static int CameraView
    {
        get { return cameraView; }
        set { cameraView = value; PlayerPrefs.SetInt("CameraView", value); }
    }

    static Master()
    {
        Load();
    }

    /// <summary>
    /// Reloads the settings and the catalogue.
    /// </summary>
    public Master()
    {
        Load();
    }

    private static void Load()
    {
        Scenarios = new List<ScenarioItem>
        {
            new ScenarioItem { ID = "Islands", Level = "level1" },
            new ScenarioItem { ID = "Canyon", Level = "level2" },
            new ScenarioItem { ID = "Artic", Level = "level3" },
            new ScenarioItem { ID = "Arc", Level = "level4" },
            new ScenarioItem { ID = "Vulcano", Level = "level5" },
        };

        // StoreItemID is the scenario pack an aircraft comes with; F18 is free.
        Aircrafts = new List<AircraftItem>
        {
            new AircraftItem { ID = "F18", Name = "F/A-18 Hornet", StoreItemID = string.Empty, Details = "Carrier-based multirole fighter\nCrew: 1\nEngines: 2 turbofans\nMax speed: Mach 1.8" },
            new AircraftItem { ID = "F14", Name = "F-14 Tomcat", StoreItemID = "Canyon", Details = "Carrier-based swing-wing interceptor\nCrew: 2\nEngines: 2 turbofans\nMax speed: Mach 2.3" },
            new AircraftItem { ID = "F16", Name = "F-16 Fighting Falcon", StoreItemID = "Canyon", Details = "Land-based multirole fighter\nCrew: 1\nEngines: 1 turbofan\nMax speed: Mach 2" },
            new AircraftItem { ID = "HAR", Name = "AV-8B Harrier II", StoreItemID = "Canyon", Details = "Vertical take-off attack aircraft\nCrew: 1\nEngines: 1 vectored turbofan\nMax speed: 1,080 km/h" },
            new AircraftItem { ID = "A6", Name = "A-6 Intruder", StoreItemID = "Artic", Details = "Carrier-based all-weather attack aircraft\nCrew: 2\nEngines: 2 turbojets\nMax speed: 1,040 km/h" },
            new AircraftItem { ID = "C2A", Name = "C-2A Greyhound", StoreItemID = "Artic", Details = "Carrier onboard delivery transport\nCrew: 4\nEngines: 2 turboprops\nMax speed: 635 km/h" },
            new AircraftItem { ID = "A7", Name = "A-7 Corsair II", StoreItemID = "Arc", Details = "Carrier-based light attack aircraft\nCrew: 1\nEngines: 1 turbofan\nMax speed: 1,110 km/h" },
            new AircraftItem { ID = "F35", Name = "F-35 Lightning II", StoreItemID = "Arc", Details = "Stealth multirole fighter\nCrew: 1\nEngines: 1 turbofan\nMax speed: Mach 1.6" },
            new AircraftItem { ID = "F4E", Name = "F-4E Phantom II", StoreItemID = "Vulcano", Details = "Land-based fighter-bomber\nCrew: 2\nEngines: 2 turbojets\nMax speed: Mach 2.2" },
            new AircraftItem { ID = "M29", Name = "MiG-29 Fulcrum", StoreItemID = "Vulcano", Details = "Air superiority fighter\nCrew: 1\nEngines: 2 turbofans\nMax speed: Mach 2.25" },
        };

        // Only Islands is free. A pack or the full version would be added here only on a
        // purchase confirmed by StoreManager, which answers unpaid.
        ScenariosAvailable = Scenarios.Where(s => s.ID == "Islands").ToList();
        LiteVersion = true;

        username = PlayerPrefs.GetString("Username", "Pilot");
        soundOn = PlayerPrefs.GetInt("SoundOn", 1) == 1;
        AudioListener.volume = soundOn ? 1f : 0f;
        musicEnabled = PlayerPrefs.GetInt("MusicEnabled", 1) == 1;
        musicVolume = PlayerPrefs.GetFloat("MusicVolume", 1f);
        audioRadioEnabled = PlayerPrefs.GetString("AudioRadioEnabled", "1") == "1";
        sensitivity = PlayerPrefs.GetFloat("Sensitivity", 0.5f);
        aircraft = PlayerPrefs.GetString("Aircraft", "F18");
        weatherEngine = PlayerPrefs.GetString("weatherengine", "random");
        controlModeFull = PlayerPrefs.GetInt("ControlModeFull", 1) == 1;
        controlModeSimulation = PlayerPrefs.GetInt("ControlModeSimulation", 0) == 1;
        cameraView = PlayerPrefs.GetInt("CameraView", 0);
    }

    /// <summary>
    /// Clears every stored preference and reloads the defaults.
    /// </summary>
    public static void ResetPrefs()
    {
        PlayerPrefs.DeleteAll();
        Load();
    }

    /// <summary>
    /// The ID of a random available aircraft.
    /// </summary>
    public static string GetRandomAircraft()
    {
        var available = AircraftsAvailable;
        return available[UnityEngine.Random.Range(0, available.Count)].ID;
    }

    /// <summary>
    /// Seconds as minutes:seconds.hundredths, e.g. 83.456 gives "01:23.45".
    /// </summary>
    public static string FormatTime(float time)
    {
        int hundredths = Mathf.FloorToInt(time * 100f);
        return string.Format(AppCulture, "{0:00}:{1:00}.{2:00}", hundredths / 6000, hundredths / 100 % 60, hundredths % 100);
    }

    /// <summary>
    /// The first object named name anywhere below parent (parent itself excluded), depth first.
    /// </summary>
    public static GameObject FindGO(Transform parent, string name)
    {
        Transform found = FindInChildrens(parent, name);
        return found != null ? found.gameObject : null;
    }

    public static Transform FindInChildrens(Transform parent, string name)
    {
        foreach (Transform child in parent)
        {
            if (child.name == name)
            {
                return child;
            }
            Transform found = FindInChildrens(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
