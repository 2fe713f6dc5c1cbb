/*
 * Builds a night reconnaissance mission in the A6. LoadWeatherSet sets strong wind, full cloud and
 * heavy fog, then spawns the night prefab. Awake appends five steps in order: take off from ARP1,
 * fly to WP1, reconnoitre the object named SHP, fly to the carrier and land on it. Every target is
 * located with GameObject.Find by exact name while Awake runs, so those objects must already be
 * active in the scene when the mission object awakens.
 */
using System;
using UnityEngine;

public class Level3_Mission04 : Level_Mission
{
    #region public properties

    public override string AircraftModel
    {
        get { return "A6"; }
    }

    #endregion

    #region private methods

    protected override void LoadWeatherSet()
    {
        string weatherset = "WeatherSets/NIGHT";

        // settings
        SettingsWind = 0.7f;
        // Random.Range with int arguments never returns 259, so the direction is a whole number
        // from 0 to 258.
        SettingsWindDirection = UnityEngine.Random.Range(0, 259);
        SettingsClouds = 1f;
        SettingsFog = 0.7f;
        SettingsStorm = false;
        SettingsRain = false;

        // Spawns the night weather prefab; a wrong path makes Resources.Load return null and
        // Instantiate throw.
        UnityEngine.Object.Instantiate(Resources.Load(weatherset));
    }

    protected override void Awake()
    {
        // Base setup runs before any step is appended.
        base.Awake();

        BriefingText = Localization.Get("msg_level3mission04_00");

        // The take-off pose is read from the TakeoffTag object under ARP1: its position and its
        // yaw.
        GameObject tagarp = Level.FindGO(GameObject.Find("ARP1"), "TakeoffTag");
        LevelStep_TakeOff TakeOff = new LevelStep_TakeOff();
        TakeOff.TargetName = "ARP1";
        TakeOff.TargetGO = GameObject.Find("ARP1");
        TakeOff.MessageBriefing = Localization.Get("msg_takeoffairbase");
        TakeOff.Message = TextMessageEntity.CreateLocalized("msg_takeoff", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        TakeOff.StartPosition = tagarp.transform.position;
        TakeOff.StartAngle = tagarp.transform.eulerAngles.y;
        TakeOff.AudioClipName = "takeoffairbase";
        TakeOff.Distance = 1000f;

        Steps.Add(TakeOff);

        LevelStep fto = new LevelStep_FlyTo();
        fto.TargetGO = GameObject.Find("WP1");
        fto.TargetName = "WP1";
        fto.Message = TextMessageEntity.CreateLocalized("msg_level3mission04_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        // WP1 uses 5000, the widest Distance in this mission, against 1000 for take-off and
        // reconnaissance and 3000 for the carrier leg.
        fto.Distance = 5000f;
        fto.AudioClipName = "flynextwaypoint";

        Steps.Add(fto);

        LevelStep recon = new LevelStep_Recoinssance();
        recon.TargetName = string.Empty;
        // The reconnaissance target is the object named SHP.
        recon.TargetGO = GameObject.Find("SHP");
        recon.Distance = 1000f;
        recon.MessageBriefing = Localization.Get("msg_level3mission04_02");
        // The same localization key supplies both the briefing text and the on-screen message for
        // this step.
        recon.Message = TextMessageEntity.CreateLocalized("msg_level3mission04_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        recon.AudioClipName = "approachrecord";

        Steps.Add(recon);

        LevelStep_FlyTo flyTgt = new LevelStep_FlyTo();
        flyTgt.TargetGO = GameObject.Find("Carrier");
        flyTgt.TargetName = "CAR";
        flyTgt.Message = TextMessageEntity.CreateLocalized("msg_flytocarrier", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        flyTgt.Distance = 3000f;
        flyTgt.AudioClipName = "flycarrier";

        Steps.Add(flyTgt);

        LevelStep_LandingCarrier landc = new LevelStep_LandingCarrier();
        // The carrier is looked up again by name, so this step and the fly-to step both refer to
        // the same object.
        landc.TargetGO = GameObject.Find("Carrier");
        landc.TargetName = "CAR";
        landc.MessageBriefing = Localization.Get("msg_landoncarrier");
        landc.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        landc.AudioClipName = "landcarrier";

        Steps.Add(landc);
    }

    #endregion
}
