/*
 * Sets up a rainy, overcast mission in the F14: take off from ARP1, fly to WP1, reconnoitre the
 * object named SUB, fly to the carrier and land on it. LoadWeatherSet spawns the overcast prefab
 * and sets linear fog that ends at 3000 units. SetStep adds one action: when index 2, the
 * reconnaissance step, is entered, SUB's TargetTag is marked as a waypoint and added to TargetTags
 * before the base class switches steps. Steps are appended in Awake in exactly that order.
 */
using System;
using UnityEngine;

public class Level4_Mission02 : Level_Mission
{
    #region public properties

    public override string AircraftModel
    {
        get { return "F14"; }
    }
    #endregion

    #region private methods

    protected override void LoadWeatherSet()
    {
        string weatherset = "WeatherSets/OVERCAST";

        // settings
        SettingsWind = 0.5f;
        // The int Random.Range excludes 259, giving a whole-number direction from 0 to 258.
        SettingsWindDirection = UnityEngine.Random.Range(0, 259);
        SettingsClouds = 1f;
        SettingsFog = 0.4f;
        SettingsStorm = false;
        SettingsRain = true;
        // Rain is on, and snow is explicitly off.
        SettingsSnow = false;

        UnityEngine.Object.Instantiate(Resources.Load(weatherset));

        // Linear fog thickens evenly from the camera to 3000 units and is complete beyond that.
        RenderSettings.fogMode = FogMode.Linear;
        RenderSettings.fogStartDistance = 0f;
        RenderSettings.fogEndDistance = 3000f;
    }
    protected override void Awake()
    {
        base.Awake();

        BriefingText = Localization.Get("msg_level4mission02_00");

        // The take-off position and yaw are read from the TakeoffTag object under ARP1.
        GameObject tagarp = Level.FindGO(GameObject.Find("ARP1"), "TakeoffTag");
        LevelStep_TakeOff TakeOff = new LevelStep_TakeOff();
        TakeOff.TargetName = "ARP1";
        TakeOff.TargetGO = GameObject.Find("ARP1");
        TakeOff.MessageBriefing = Localization.Get("msg_takeoffairbase");
        TakeOff.Message = TextMessageEntity.CreateLocalized("msg_level4mission02_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        TakeOff.StartPosition = tagarp.transform.position;
        TakeOff.StartAngle = tagarp.transform.eulerAngles.y;
        TakeOff.AudioClipName = "takeoffairbase";
        TakeOff.Distance = 1000f;

        // Index 0 in the step list.
        Steps.Add(TakeOff);
        LevelStep fto = new LevelStep_FlyTo();
        fto.TargetName = "WP1";
        fto.TargetGO = GameObject.Find("WP1");
        fto.Distance = 5000f;
        fto.Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        fto.AudioClipName = "flytotarget";

        // Index 1, the leg to WP1.
        Steps.Add(fto);
        // Index 2, the step that SetStep checks for.
        LevelStep recon = new LevelStep_Recoinssance();
        recon.TargetName = "SUB";
        recon.TargetGO = GameObject.Find("SUB");
        recon.Distance = 1000f;
        recon.MessageBriefing = Localization.Get("msg_level4mission02_02");
        recon.Message = TextMessageEntity.CreateLocalized("msg_level4mission02_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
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
        landc.TargetGO = GameObject.Find("Carrier");
        landc.TargetName = "CAR";
        landc.MessageBriefing = Localization.Get("msg_landoncarrier");
        landc.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        landc.AudioClipName = "landcarrier";

        Steps.Add(landc);
    }

    /// <summary>
    /// Only index 2 triggers extra work; every other index goes straight to the base.
    /// </summary>
    public override void SetStep(int StepIndex)
    {
        if (StepIndex == 2)
        {
            // GameObject.Find runs once for each line. If no active object is named SUB, or it
            // lacks a TargetTag, the call throws before base.SetStep runs. Every call with index 2
            // repeats both actions.
            GameObject.Find("SUB").GetComponent<TargetTag>().SetIsWaypoint();
            TargetTags.Add(GameObject.Find("SUB").GetComponent<TargetTag>());
        }

        // The base call comes last, so SUB's tag is already in TargetTags when the step becomes
        // current.
        base.SetStep(StepIndex);
    }
    #endregion
}
