/*
 * Daytime mission with light wind from a random direction, moderate cloud and some fog. Three
 * steps are appended in order: take off from ARP1's TakeoffTag pose, fly to the Carrier object
 * within 3000, and land on it. No scripted aircraft or timed calls are involved.
 */
using UnityEngine;

public class Level1_Mission03 : Level_Mission
{
    public override string AircraftModel
    {
        get { return "F18"; }
    }

    protected override void LoadWeatherSet()
    {
        string weatherName = "WeatherSets/DAY";

        SettingsWind = .2f;
        // The integer overload of Random.Range excludes its upper bound, so the direction is a
        // whole number from 0 to 258.
        SettingsWindDirection = Random.Range(0, 259);
        SettingsClouds = .6f;
        SettingsFog = .2f;
        SettingsStorm = false;
        SettingsRain = false;

        Instantiate(Resources.Load(weatherName));
    }
    
    protected override void Awake()
    {
        base.Awake();
        BriefingText = Localization.Get("msg_level1mission03_00");
        // The takeoff step copies this object's world position and Y angle; if FindGO returns
        // null, the .transform reads below throw.
        GameObject target = FindGO(GameObject.Find("ARP1"), "TakeoffTag");

        LevelStep_TakeOff STO = new LevelStep_TakeOff();
        STO.TargetName = "ARP1";
        STO.TargetGO = GameObject.Find("ARP1");
        STO.MessageBriefing = Localization.Get("msg_takeoffairbase");
        STO.Message = TextMessageEntity.CreateLocalized("msg_takeoffairbase", TextMessageEntity.Expression.Normal1,
                                                        TextMessageEntity.MessageUrgency.Normal
                                                        , 1f, -1f);

        STO.StartPosition = target.transform.position;
        STO.StartAngle = target.transform.eulerAngles.y;
        STO.Distance = 1000f;
        STO.AudioClipName = "takeoffairbase";
        Steps.Add(STO);
        LevelStep_FlyTo FTS = new LevelStep_FlyTo();
        FTS.TargetGO = GameObject.Find("Carrier");
        // TargetName is the short label CAR while TargetGO is looked up by the object name
        // Carrier; the landing step uses the same pair.
        FTS.TargetName = "CAR";
        FTS.MessageBriefing = Localization.Get("msg_flytocarrier");
        FTS.Message = TextMessageEntity.CreateLocalized("msg_flytocarrier", TextMessageEntity.Expression.Normal1,
                                                        TextMessageEntity.MessageUrgency.Normal
                                                        , 1f, -1f);
        FTS.Distance = 3000;
        FTS.AudioClipName = "flycarrier";
        Steps.Add(FTS);

        LevelStep_LandingCarrier LLS = new LevelStep_LandingCarrier();
        LLS.TargetGO = GameObject.Find("Carrier");
        LLS.TargetName = "CAR";
        LLS.MessageBriefing = Localization.Get("msg_landoncarrier");
        LLS.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1,
                                                        TextMessageEntity.MessageUrgency.Normal
                                                        , 1f, -1f);
        LLS.AudioClipName = "landcarrier";
        Steps.Add(LLS);
    }
}
