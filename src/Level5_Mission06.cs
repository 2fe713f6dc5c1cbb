/*
 * Configures a carrier-based mission flown in the C2A: a dawn weather preset with a random wind
 * direction, then an eight-step route appended to the inherited Steps list. The route leaves the
 * carrier, stays low on the way to LND, lands there, takes off again, stays low on the way to ARP3
 * and lands at ARP3. LoadWeatherSet and Awake are overrides, so Level_Mission decides when each
 * runs; this class only supplies the values.
 */
using UnityEngine;

public class Level5_Mission06 : Level_Mission {
    /// <summary>
    /// Keeps a direct reference to the takeoff step from LND, in addition to its entry in Steps.
    /// </summary>
    private LevelStep_TakeOff secondTakeOff;

    /// <summary>
    /// Fixed model string given to the base class for this mission.
    /// </summary>
    public override string AircraftModel => "C2A";

    protected override void LoadWeatherSet() {
        // Resource path, relative to a Resources folder, of the weather prefab instantiated at the
        // end of this method.
        string weatherSetName = "WeatherSets/DAWN";
        SettingsWind = 0.6f;
        // The integer overload of Random.Range excludes its upper bound, so the direction is a
        // whole number from 0 to 258.
        SettingsWindDirection = Random.Range(0, 259);
        SettingsClouds = 0.3f;
        SettingsFog = 0.2f;
        SettingsStorm = false;
        SettingsRain = false;
        // All Settings values are assigned before the prefab is instantiated; if no resource
        // matches the path, Resources.Load returns null and Instantiate throws.
        Instantiate(Resources.Load(weatherSetName));
    }


    protected override void Awake() {
        // Base setup runs first, so the steps below are appended after anything base.Awake leaves
        // in Steps.
        base.Awake();

        BriefingText = Localization.Get("msg_level5mission06_00");

        LevelStep_TakeOffCarrier step_TakeOffCarrier = new LevelStep_TakeOffCarrier();
        step_TakeOffCarrier.TargetName = "CAR";
        // GameObject.Find returns null when no active object has this exact name, so every
        // TargetGO in this method depends on the scene's object names.
        step_TakeOffCarrier.TargetGO = GameObject.Find("Carrier");
        step_TakeOffCarrier.Distance = 1000f;
        step_TakeOffCarrier.MessageBriefing = Localization.Get("msg_takeoffcarrier");
        step_TakeOffCarrier.Message = TextMessageEntity.CreateLocalized("msg_level5mission06_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false, null, string.Empty);
        Steps.Add(step_TakeOffCarrier);

        // Each low-level leg is a FlyUnder step followed by a FlyTo to the same target, and both
        // carry the same AltLimit of 165.
        LevelStep_FlyUnder flyUnder3 = new LevelStep_FlyUnder();
        flyUnder3.TargetName = "LND";
        flyUnder3.TargetGO = GameObject.Find("LND");
        flyUnder3.AltLimit = 165f;
        flyUnder3.Message = TextMessageEntity.CreateLocalized("msg_flyunder500", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false, null, string.Empty);
        flyUnder3.AudioClipName = "avoidradars500";
        Steps.Add(flyUnder3);

        LevelStep_FlyTo step_FlyTo2 = new LevelStep_FlyTo();
        step_FlyTo2.TargetName = "LND";
        step_FlyTo2.TargetGO = GameObject.Find("LND");
        step_FlyTo2.Distance = 4000f;
        step_FlyTo2.AltLimit = 165f;
        step_FlyTo2.Message = TextMessageEntity.CreateLocalized("msg_level5mission06_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false, null, string.Empty);
        step_FlyTo2.AudioClipName = "flytotarget";
        Steps.Add(step_FlyTo2);

        LevelStep_LandingAirbase step_LandingAirbase = new LevelStep_LandingAirbase();
        step_LandingAirbase.TargetGO = GameObject.Find("LND");
        step_LandingAirbase.TargetName = "LND";
        step_LandingAirbase.MessageBriefing = Localization.Get("msg_level5mission06_03");
        step_LandingAirbase.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false, null, string.Empty);
        Steps.Add(step_LandingAirbase);

        // Takeoff from LND right after landing there, using the same Distance of 1000 as the
        // carrier takeoff.
        secondTakeOff = new LevelStep_TakeOff();
        secondTakeOff.TargetName = "LND";
        secondTakeOff.TargetGO = GameObject.Find("LND");
        secondTakeOff.Message = TextMessageEntity.CreateLocalized("msg_level5mission06_04", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false, null, string.Empty);
        secondTakeOff.Distance = 1000f;
        Steps.Add(secondTakeOff);

        LevelStep_FlyUnder step_FlyUnder4 = new LevelStep_FlyUnder();
        step_FlyUnder4.TargetName = "ARP3";
        step_FlyUnder4.TargetGO = GameObject.Find("ARP3");
        step_FlyUnder4.AltLimit = 165f;
        step_FlyUnder4.Message = TextMessageEntity.CreateLocalized("msg_flyunder500", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false, null, string.Empty);
        step_FlyUnder4.AudioClipName = "avoidradars500";
        Steps.Add(step_FlyUnder4);

        LevelStep_FlyTo step_FlyTo3 = new LevelStep_FlyTo();
        step_FlyTo3.TargetName = "ARP3";
        step_FlyTo3.TargetGO = GameObject.Find("ARP3");
        step_FlyTo3.Distance = 3000f;
        step_FlyTo3.AltLimit = 165f;
        step_FlyTo3.Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false, null, string.Empty);
        step_FlyTo3.AudioClipName = "flytotarget";
        Steps.Add(step_FlyTo3);

        // Final step: landing at ARP3, the same target as the FlyUnder and FlyTo steps before it.
        LevelStep_LandingAirbase step_LandingAirbase2 = new LevelStep_LandingAirbase();
        step_LandingAirbase2.TargetGO = GameObject.Find("ARP3");
        step_LandingAirbase2.TargetName = "ARP3";
        step_LandingAirbase2.MessageBriefing = Localization.Get("msg_landonairbase");
        step_LandingAirbase2.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false, null, string.Empty);
        step_LandingAirbase2.AudioClipName = "landairbase";
        Steps.Add(step_LandingAirbase2);
    }
}
