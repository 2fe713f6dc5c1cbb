/*
 * Storm mission under overcast skies, with rain, strong wind from a random direction, heavy cloud
 * and fog. Six steps are appended in order: a carrier takeoff toward OIL, a fly-under step, flying
 * to OIL within 2500, reconnaissance within 2000, flying to ARP1 within 5000, and landing at ARP1.
 * The four steps between takeoff and landing all set AltLimit 165 on their OIL or ARP1 targets.
 */
using UnityEngine;

public class Level1_Mission04 : Level_Mission
{
    public override string AircraftModel
    {
        get { return "F18"; }
    }

    protected override void LoadWeatherSet()
    {
        string weatherName = "WeatherSets/OVERCAST";

        SettingsWind = .5f;
        // Integer overload, so the direction is from 0 to 258 inclusive.
        SettingsWindDirection = Random.Range(0, 259);
        SettingsClouds = .9f;
        SettingsFog = .4f;
        SettingsStorm = true;
        SettingsRain = true;

        Instantiate(Resources.Load(weatherName));
    }

    // Use this for initialization
    protected override void Awake()
    {
        base.Awake();
        BriefingText = Localization.Get("msg_level1mission04_00");
        // As with the carrier takeoff in the first mission, no StartPosition or StartAngle is set
        // here; the step gets only its target, distance and messages.
        LevelStep_TakeOffCarrier STO = new LevelStep_TakeOffCarrier();
        STO.TargetName = "OIL";
        STO.TargetGO = GameObject.Find("OIL");
        STO.Distance = 1000;
        STO.MessageBriefing = Localization.Get("msg_takeoffcarrier");
        STO.Message = TextMessageEntity.CreateLocalized("msg_clearedtakeoff", TextMessageEntity.Expression.Normal1,
                                                        TextMessageEntity.MessageUrgency.Normal
                                                        , 1f, -1f);
        STO.AudioClipName = "takeoffcarrier";
        Steps.Add(STO);

        // FU is reused for several step types.
        LevelStep FU = new LevelStep_FlyUnder();
        // FU is typed as the base LevelStep, so every property set through it (AltLimit, Distance,
        // MessageBriefing, AudioClipName) must be declared on LevelStep itself.
        FU.TargetName = "OIL";
        FU.TargetGO = GameObject.Find("OIL");
        // The fly-under step sets no Distance. Its AltLimit of 165 is repeated on the next three
        // steps, so changing the limit means editing each of them.
        FU.AltLimit = 165;
        FU.Message = TextMessageEntity.CreateLocalized("msg_flyunder500", TextMessageEntity.Expression.Normal1,
                                                       TextMessageEntity.MessageUrgency.Normal
                                                       , 1f, -1f);
        FU.AudioClipName = "avoidradars500";
        Steps.Add(FU);


        FU = new LevelStep_FlyTo();
        FU.TargetName = "OIL";
        FU.TargetGO = GameObject.Find("OIL");
        FU.AltLimit = 165;
        FU.Distance = 2500;
        FU.Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1,
                                                       TextMessageEntity.MessageUrgency.Normal
                                                       , 1f, -1f);
        FU.AudioClipName = "flytotarget";
        Steps.Add(FU);

        FU = new LevelStep_Recoinssance();
        FU.TargetName = "OIL";
        FU.TargetGO = GameObject.Find("OIL");
        FU.AltLimit = 165;
        FU.Distance = 2000;
        // The briefing key is specific to this mission, while the message and audio keys are
        // shared with the reconnaissance step of the night mission.
        FU.MessageBriefing = Localization.Get("msg_level1mission04_01");
        FU.Message = TextMessageEntity.CreateLocalized("msg_approachrecord", TextMessageEntity.Expression.Normal1,
                                                       TextMessageEntity.MessageUrgency.Normal
                                                       , 1f, -1f);
        FU.AudioClipName = "approachrecord";
        Steps.Add(FU);


        // The return leg to ARP1 keeps AltLimit 165; the landing step after it sets no AltLimit at
        // all.
        LevelStep FTA = new LevelStep_FlyTo();
        FTA.TargetGO = GameObject.Find("ARP1");
        FTA.AltLimit = 165;
        FTA.TargetName = "ARP1";
        FTA.Message = TextMessageEntity.CreateLocalized("msg_flytoairbase", TextMessageEntity.Expression.Normal1,
                                                        TextMessageEntity.MessageUrgency.Normal
                                                        , 1f, -1f);
        FTA.Distance = 5000f;
        FTA.AudioClipName = "flyairbase";
        Steps.Add(FTA);

        
        LevelStep LTA = new LevelStep_LandingAirbase();
        LTA.TargetGO = GameObject.Find("ARP1");
        LTA.TargetName = "ARP1";
        LTA.MessageBriefing = Localization.Get("msg_landonairbase");
        LTA.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1,
                                                        TextMessageEntity.MessageUrgency.Normal
                                                        , 1f, -1f);
        LTA.AudioClipName = "landairbase";
        Steps.Add(LTA);
    }
}
