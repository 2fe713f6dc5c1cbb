/*
 * Sets up a dawn mission in the A7: take off from the carrier, fly toward the aircraft in F182,
 * follow it, then fly to ARP2 and land there. F182 is not started on a timer. Instead, SetStep
 * starts it when step index 2, the follow step, is entered. That index depends on the order in
 * which Awake appends steps, so inserting a step before the follow step changes which step starts
 * F182.
 */
using System;
using UnityEngine;

public class Level4_Mission01 : Level_Mission
{
    #region public properties

    // objects
    public GameObject F182;

    public override string AircraftModel
    {
        get { return "A7"; }
    }

    #endregion

    #region private methods

    protected override void LoadWeatherSet()
    {
        string weatherset = "WeatherSets/DAWN";

        // settings
        SettingsWind = 0.2f;
        SettingsWindDirection = 0f;
        SettingsClouds = 0.6f;
        SettingsFog = 0.2f;
        SettingsStorm = false;
        SettingsRain = false;

        UnityEngine.Object.Instantiate(Resources.Load(weatherset));
    }

    protected override void Awake()
    {
        base.Awake();

        // Base setup has already run, so Steps can be appended to here.
        BriefingText = Localization.Get("msg_level4mission01_00");

        // Step index 0; the assignments that follow configure it through Steps.Count - 1.
        Steps.Add(new LevelStep_TakeOffCarrier());
        Steps[Steps.Count - 1].TargetName = "CAR";
        Steps[Steps.Count - 1].TargetGO = GameObject.Find("Carrier");
        Steps[Steps.Count - 1].Distance = 1000f;
        Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
        Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_clearedtakeoff", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        Steps[Steps.Count - 1].AudioClipName = "takeoffcarrier";

        // Index 1 flies toward F182 and labels it E767, the same label the follow step uses.
        LevelStep fto = new LevelStep_FlyTo();
        fto.TargetGO = GameObject.Find("F182");
        fto.TargetName = "E767";
        fto.MessageBriefing = Localization.Get("msg_level4mission01_01");
        fto.Message = TextMessageEntity.CreateLocalized("msg_level4mission01_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        fto.Distance = 3000f;
        fto.AudioClipName = "flytotarget";

        Steps.Add(fto);

        // Index 2, the step whose entry triggers startF182 in SetStep.
        Steps.Add(new LevelStep_Follow());
        Steps[Steps.Count - 1].TargetGO = GameObject.Find("F182");
        Steps[Steps.Count - 1].TargetName = "E767";
        Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_level4mission01_02");
        Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level4mission01_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        Steps[Steps.Count - 1].Distance = 3000f;

        // Index 3, the return leg to ARP2, with a Distance of 5000.
        LevelStep fto2 = new LevelStep_FlyTo();
        fto2.TargetGO = GameObject.Find("ARP2");
        fto2.TargetName = "ARP2";
        fto2.Message = TextMessageEntity.CreateLocalized("msg_flytoairbase", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        fto2.Distance = 5000f;
        fto2.AudioClipName = "flyairbase";

        Steps.Add(fto2);

        Steps.Add(new LevelStep_LandingAirbase());
        Steps[Steps.Count - 1].TargetGO = GameObject.Find("ARP2");
        Steps[Steps.Count - 1].TargetName = "ARP2";
        Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_landonairbase");
        Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false);
        Steps[Steps.Count - 1].AudioClipName = "landairbase";
    }
    /// <summary>
    /// For index 2, F182 is started before base.SetStep, so its trajectory is already running when
    /// the base class switches to the follow step. Every other index is simply forwarded to the
    /// base.
    /// </summary>
    public override void SetStep(int StepIndex)
    {
        if (StepIndex == 2)
        {
            startF182();
        }

        base.SetStep(StepIndex);
    }
    #endregion

    #region private methods

    /// <summary>
    /// Completes the current step only when it is a LevelStep_Follow, and does nothing otherwise.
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
        F182.GetComponent<TrajectoryControllerAircraft>().SetNextTarget(0);
        // Sets a target speed of 250 instead of calling SetLaunch. Both calls go through
        // GetComponent, which returns null if F182 has no TrajectoryControllerAircraft.
        F182.GetComponent<TrajectoryControllerAircraft>().SetTargetSpeed(250f);
    }
    #endregion
}
