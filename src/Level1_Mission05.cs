/*
 * Night mission with calm air and thin cloud. Six steps are appended in order: takeoff from ARP1's
 * TakeoffTag pose toward PRT, a fly-under step, flying to PRT within 2500, reconnaissance within
 * 2000, flying to the Carrier within 3000, and a carrier landing. Every step between takeoff and
 * landing sets AltLimit 165, and the mission ends on the carrier rather than at ARP1.
 */
using UnityEngine;

public class Level1_Mission05 : Level_Mission
{
    public override string AircraftModel
    {
        get { return "F18"; }
    }

    protected override void LoadWeatherSet()
    {
        string weatherName = "WeatherSets/NIGHT";

        SettingsWind = 0;
        SettingsWindDirection = 0;
        SettingsClouds = .1f;
        SettingsFog = 0;
        SettingsStorm = false;
        SettingsRain = false;

        Instantiate(Resources.Load(weatherName));
    }

    // Use this for initialization
    protected override void Awake()
    {
        base.Awake();
        BriefingText = Localization.Get("msg_level1mission05_00");
        // The start pose comes from ARP1 even though the takeoff step and the three after it
        // target PRT; only the position and Y angle of this object are copied.
        GameObject target = FindGO(GameObject.Find("ARP1"), "TakeoffTag");

        LevelStep_TakeOff STO = new LevelStep_TakeOff();
        STO.TargetName = "PRT";
        STO.TargetGO = GameObject.Find("PRT");
        STO.MessageBriefing = Localization.Get("msg_takeoffairbase");
        // This message key is shared with the carrier takeoff of the storm mission.
        STO.Message = TextMessageEntity.CreateLocalized("msg_clearedtakeoff", TextMessageEntity.Expression.Normal1,
                                                        TextMessageEntity.MessageUrgency.Normal
                                                        , 1f, -1f);

        STO.StartPosition = target.transform.position;
        STO.StartAngle = target.transform.eulerAngles.y;
        STO.AudioClipName = "takeoffairbase";
        STO.Distance = 1000f;
        Steps.Add(STO);

        // FU is declared as the base LevelStep so the same variable can hold the fly-to and
        // reconnaissance steps assigned below; everything set through it must be a LevelStep
        // member.
        LevelStep FU = new LevelStep_FlyUnder();
        FU.TargetName = "PRT";
        FU.TargetGO = GameObject.Find("PRT");
        FU.AltLimit = 165;
        FU.Message = TextMessageEntity.CreateLocalized("msg_flyunder500", TextMessageEntity.Expression.Normal1,
                                                       TextMessageEntity.MessageUrgency.Normal
                                                       , 1f, -1f);
        FU.AudioClipName = "avoidradars500";
        Steps.Add(FU);

        FU = new LevelStep_FlyTo();
         FU.TargetName = "PRT";
        FU.TargetGO = GameObject.Find("PRT");
        FU.AltLimit = 165;
        FU.Distance = 2500;
        FU.Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1,
                                                       TextMessageEntity.MessageUrgency.Normal
                                                       , 1f, -1f);
        FU.AudioClipName = "flytotarget";
        Steps.Add(FU);

        FU = new LevelStep_Recoinssance();
        FU.TargetName = "PRT";
        FU.TargetGO = GameObject.Find("PRT");
        FU.AltLimit = 165;
        // Same reconnaissance settings as the storm mission, apart from the PRT target and the
        // briefing key.
        FU.Distance = 2000;
        FU.MessageBriefing = Localization.Get("msg_level1mission05_01");
        FU.Message = TextMessageEntity.CreateLocalized("msg_approachrecord", TextMessageEntity.Expression.Normal1,
                                                       TextMessageEntity.MessageUrgency.Normal
                                                       , 1f, -1f);
        FU.AudioClipName = "approachrecord";
        Steps.Add(FU);

        // The return leg goes to the carrier with AltLimit 165 still set; the final landing step
        // sets no limit.
        LevelStep FTC = new LevelStep_FlyTo();
        FTC.TargetGO = GameObject.Find("Carrier");
        FTC.TargetName = "CAR";
        FTC.AltLimit = 165;
        FTC.Message = TextMessageEntity.CreateLocalized("msg_flytocarrier", TextMessageEntity.Expression.Normal1,
                                                        TextMessageEntity.MessageUrgency.Normal
                                                        , 1f, -1f);
        FTC.Distance = 3000;
        FTC.AudioClipName = "flycarrier";
        Steps.Add(FTC);

        LevelStep LTC = new LevelStep_LandingCarrier();
        LTC.TargetGO = GameObject.Find("Carrier");
        LTC.TargetName = "CAR";
        LTC.MessageBriefing = Localization.Get("msg_landoncarrier");
        LTC.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1,
                                                        TextMessageEntity.MessageUrgency.Normal
                                                        , 1f, -1f);
        LTC.AudioClipName = "landcarrier";
        Steps.Add(LTC);
    }
}
