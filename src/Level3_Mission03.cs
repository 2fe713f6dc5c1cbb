/*
 * Sets up an overcast, snowy mission flown in the C2A. LoadWeatherSet fills the inherited weather
 * settings, spawns the overcast prefab and switches to linear fog. Awake appends three steps in
 * this order: take off from ARP2, fly to the carrier, land on it. Every target is found by exact
 * scene name with GameObject.Find, so renaming ARP2 or Carrier in the scene breaks this setup.
 */
using System;
using UnityEngine;

public class Level3_Mission03 : Level_Mission
{

    #region public properties

    public override string AircraftModel
    {
        get { return "C2A"; }
    }

    #endregion

    #region private methods

    protected override void LoadWeatherSet()
    {
        string weatherset = "WeatherSets/OVERCAST";

        // settings
        SettingsWind = 0.2f;
        // The int overload of Random.Range excludes its upper bound, so the wind direction is a
        // whole number from 0 to 258, drawn again each time the weather loads.
        SettingsWindDirection = UnityEngine.Random.Range(0, 259);
        SettingsClouds = 1f;
        SettingsFog = 0.4f;
        SettingsStorm = false;
        SettingsRain = false;
        SettingsSnow = true;

        // Resources.Load reads the asset at this path under a Resources folder, and Instantiate
        // places a copy in the scene; if the asset is missing, Load returns null and Instantiate
        // throws.
        UnityEngine.Object.Instantiate(Resources.Load(weatherset));

        // adjust fog settings
        RenderSettings.fogMode = FogMode.Linear;
        // With linear fog, density rises evenly from the camera to 2000 units, and beyond that
        // distance the scene is fully fogged.
        RenderSettings.fogStartDistance = 0f;
        RenderSettings.fogEndDistance = 2000f;
    }

    protected override void Awake()
    {
        // Runs the base setup first, before this mission adds its steps.
        base.Awake();

        BriefingText = Localization.Get("msg_level3mission03_00");

        // TAXI
        GameObject tag = Level.FindGO(GameObject.Find("ARP2"), "TakeoffTag");
        LevelStep_TakeOff TakeOff = new LevelStep_TakeOff();
        TakeOff.TargetName = "ARP2";
        TakeOff.TargetGO = GameObject.Find("ARP2");
        TakeOff.MessageBriefing = Localization.Get("msg_takeoffairbase");
        TakeOff.Message = TextMessageEntity.CreateLocalized("msg_level3mission03_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        // The player starts at the tag's position, facing along its yaw, which is the rotation
        // about the vertical axis.
        TakeOff.StartPosition = tag.transform.position;
        TakeOff.StartAngle = tag.transform.eulerAngles.y;
        TakeOff.Distance = 1000f;
        TakeOff.AudioClipName = "takeoffairbase";

        Steps.Add(TakeOff);


        // Declared as the base LevelStep type because only shared properties are set on it.
        LevelStep FlyToCarrier = new LevelStep_FlyTo();
        FlyToCarrier.TargetName = "CAR";
        FlyToCarrier.TargetGO = GameObject.Find("Carrier");
        FlyToCarrier.Distance = 3000f;
        FlyToCarrier.Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        FlyToCarrier.AudioClipName = "flycarrier";

        Steps.Add(FlyToCarrier);

        // LANDING CARRIER
        LevelStep_LandingCarrier landc = new LevelStep_LandingCarrier();
        landc.TargetGO = GameObject.Find("Carrier");
        landc.TargetName = "CAR";
        landc.MessageBriefing = Localization.Get("msg_landoncarrier");
        landc.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        landc.AudioClipName = "landcarrier";

        Steps.Add(landc);
    }

    #endregion
}
