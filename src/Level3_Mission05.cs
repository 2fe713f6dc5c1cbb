/*
 * Builds a daytime F18 patrol mission in which the player launches from the carrier together with
 * a second aircraft held in F182, follows it, then flies to ARP2 and lands there. Awake places
 * F182 relative to the carrier, appends four steps, and schedules startF182 six seconds later to
 * start F182's trajectory and launch. FollowCompleted completes the follow step when that step is
 * current. Each step is configured through Steps[Steps.Count - 1], so every block of property
 * assignments must come directly after its own Add call.
 */
using System;
using UnityEngine;

public class Level3_Mission05 : Level_Mission
{
    // objects
    public GameObject F182;

    #region public properties

    public override string AircraftModel
    {
        get { return "F18"; }
    }

    #endregion

    #region private methods

    protected override void LoadWeatherSet()
    {
        string weatherset = "WeatherSets/DAY";

        // settings
        SettingsWind = 0.2f;
        // Wind direction is fixed at 0 here rather than randomised.
        SettingsWindDirection = 0f;
        SettingsClouds = 0.6f;
        SettingsFog = 0.5f;
        SettingsStorm = false;
        SettingsRain = false;

        UnityEngine.Object.Instantiate(Resources.Load(weatherset));
    }

    protected override void Awake()
    {
        base.Awake();

        BriefingText = Localization.Get("msg_level3mission05_00");

        // PATROL
        F182.GetComponent<TrajectoryControllerAircraft>().SetPosition(ActiveAircraft.goCarrierShip.transform, new Vector3(15.61f, 22.47f, 70f), new Vector3(0f, -5f, 0f));

        // TAKEOFF CARRIER
        Steps.Add(new LevelStep_TakeOffCarrier());
        // This take-off step points at F182, labelled RED2, instead of at the carrier.
        Steps[Steps.Count - 1].TargetName = "RED2";
        Steps[Steps.Count - 1].TargetGO = GameObject.Find("F182");
        Steps[Steps.Count - 1].Distance = 1000f;
        Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
        Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level3mission05_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        Steps[Steps.Count - 1].AudioClipName = "takeoffcarrier";

        // FOLLOW PATROL
        Steps.Add(new LevelStep_Follow());
        Steps[Steps.Count - 1].TargetGO = GameObject.Find("F182");
        Steps[Steps.Count - 1].TargetName = "RED2";
        Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_followred2");
        Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level3mission05_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        Steps[Steps.Count - 1].Distance = 3000f;
        // AltLimit is set only on this follow step.
        Steps[Steps.Count - 1].AltLimit = 165f;

        LevelStep fto = new LevelStep_FlyTo();
        fto.TargetGO = GameObject.Find("ARP2");
        fto.TargetName = "ARP2";
        fto.Message = TextMessageEntity.CreateLocalized("msg_flytoairbase", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        fto.Distance = 5000f;
        fto.AudioClipName = "flyairbase";

        Steps.Add(fto);

        // LANDING AIRBASE
        Steps.Add(new LevelStep_LandingAirbase());
        Steps[Steps.Count - 1].TargetGO = GameObject.Find("ARP2");
        Steps[Steps.Count - 1].TargetName = "ARP2";
        Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_landonairbase");
        Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        Steps[Steps.Count - 1].AudioClipName = "landairbase";

        // Invoke calls startF182 by name after six seconds. If the method is renamed without
        // updating this string, it is never called.
        base.Invoke("startF182", 6f);
    }


    #endregion

    #region private methods

    /// <summary>
    /// Completes the current step only when it is a LevelStep_Follow; during any other step nothing
    /// happens. The is check ensures the as cast is not null.
    /// </summary>
    private void FollowCompleted()
    {
        // rejoin the follower
        if (CurrentStep is LevelStep_Follow)
        {
            (CurrentStep as LevelStep_Follow).Complete();
        }
    }

    private void startF182()
    {
        // Both calls fetch TrajectoryControllerAircraft through GetComponent. If F182 has no such
        // component, GetComponent returns null and the call throws.
        F182.GetComponent<TrajectoryControllerAircraft>().SetNextTarget(0);
        F182.GetComponent<TrajectoryControllerAircraft>().SetLaunch(100f);
    }

    #endregion
}
