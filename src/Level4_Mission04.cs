/*
 * Sets up a night F35 mission with three steps: take off from the carrier, fly to the object named
 * HAN, then land at it using LevelStep_LandingHangar. LoadWeatherSet sets light cloud, light fog
 * and a random wind direction, then spawns the night prefab.
 */
using System;
using UnityEngine;

public class Level4_Mission04 : Level_Mission
{



    #region public properties

    public override string AircraftModel
    {
        get { return "F35"; }
    }

    #endregion

    #region private methods

    protected override void LoadWeatherSet()
    {
        string weatherset = "WeatherSets/NIGHT";

        // settings
        SettingsWind = 0.2f;
        // Random.Range with ints yields 0 to 258, because the upper bound is excluded.
        SettingsWindDirection = UnityEngine.Random.Range(0, 259);
        SettingsClouds = 0.2f;
        SettingsFog = 0.2f;
        SettingsStorm = false;
        SettingsRain = false;

        // If the prefab path is wrong, Resources.Load returns null and Instantiate throws.
        UnityEngine.Object.Instantiate(Resources.Load(weatherset));
    }

    protected override void Awake()
    {
        base.Awake();

        BriefingText = Localization.Get("msg_level4mission04_00");

        // Step index 0, configured by the lines that follow through Steps.Count - 1.
        Steps.Add(new LevelStep_TakeOffCarrier());
        Steps[Steps.Count - 1].TargetName = "CAR";
        Steps[Steps.Count - 1].TargetGO = GameObject.Find("Carrier");
        Steps[Steps.Count - 1].Distance = 1000f;
        Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
        Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_clearedtakeoff", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        Steps[Steps.Count - 1].AudioClipName = "takeoffcarrier";

        LevelStep fto = new LevelStep_FlyTo();
        fto.TargetName = "HAN";
        fto.TargetGO = GameObject.Find("HAN");
        // A Distance of 6000, the largest of any fly-to step in these missions.
        fto.Distance = 6000f;
        fto.Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        fto.AudioClipName = "flytotarget";

        Steps.Add(fto);

        LevelStep_LandingHangar landHangar = new LevelStep_LandingHangar();
        // HAN is found again by name, so the fly-to and landing steps share one target object.
        landHangar.TargetGO = GameObject.Find("HAN");
        landHangar.TargetName = "HAN";
        // One localization key supplies both the briefing text and the on-screen message.
        landHangar.MessageBriefing = Localization.Get("msg_level4mission04_01");
        landHangar.Message = TextMessageEntity.CreateLocalized("msg_level4mission04_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);

        Steps.Add(landHangar);
    }

    #endregion
}
