/*
 * Sets up a clear-day carrier mission with a scripted aircraft, F182, posed against the carrier's
 * transform. Three steps are appended in order: carrier takeoff, following RED2 within 4000, and
 * landing at ARP1. Awake also forces camera view 1 and schedules two calls by name: the player's
 * view returns after 4 seconds, and F182 starts its trajectory after 6.
 */
using UnityEngine;

public class Level1_Mission01 : Level_Mission
{
    public override string AircraftModel
    {
        get { return "F18"; }
    }

    protected override void LoadWeatherSet()
    {
        string weatherName = "WeatherSets/DAY";

        SettingsWind = 0;
        SettingsWindDirection = 0;
        SettingsClouds = .4f;
        SettingsFog = 0;
        SettingsStorm = false;
        SettingsRain = false;

        Instantiate(Resources.Load(weatherName));
    }

    public GameObject F182;

    int cameraView;

    // Use this for initialization
    protected override void Awake()
    {
        base.Awake();
        BriefingText = Localization.Get("msg_level1mission01_00");

        // F182's start pose is given against the carrier of ActiveAircraft, as a fixed position
        // and a -5 degree turn about Y.
        F182.GetComponent<TrajectoryControllerAircraft>()
            .SetPosition(ActiveAircraft.goCarrierShip.transform, new Vector3(15.61f, 22.47f, 70f),
                new Vector3(0, -5, 0));
        // Example: with a saved view of 3, the opening runs in view 1 for 4 seconds, then
        // ripristinacamera puts back 3.
        cameraView = Master.CameraView;
        Master.CameraView = 1;

        Steps.Add(new LevelStep_TakeOffCarrier());
        // Each new step is configured through Steps[Steps.Count - 1], which is the element just
        // added.
        Steps[Steps.Count-1].TargetName = "RED2";
        Steps[Steps.Count - 1].TargetGO = GameObject.Find("F182");
        Steps[Steps.Count-1].Distance = 1000;
        Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level1mission01_01",
            TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal
            , 1f, -1f);
        Steps[Steps.Count - 1].AudioClipName = "takeoffcarrier";
        

        Steps.Add(new LevelStep_Follow());
        Steps[Steps.Count - 1].TargetGO = GameObject.Find("F182");
        Steps[Steps.Count - 1].TargetName = "RED2";
        Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_followred2");
        Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level1mission01_02",
            TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal
            , 1f, -1f);

        Steps[Steps.Count-1].Distance = 4000;

        Steps.Add(new LevelStep_LandingAirbase());
        Steps[Steps.Count - 1].TargetGO = GameObject.Find("ARP1");
        Steps[Steps.Count - 1].TargetName = "ARP1";
        Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_landonairbase");
        Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level1mission01_03", 
            TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal
            , 1f, -1f);
        Steps[Steps.Count - 1].AudioClipName = "landairbase";

        // Invoke finds methods by name, so renaming ripristinacamera or startF182 breaks these
        // calls without a compile error. Both delays run on scaled time, so the view is restored
        // before F182 launches.
        Invoke("ripristinacamera", 4);

        Invoke("startF182", 6);

    }


	void ripristinacamera ()
	{
         Master.CameraView = cameraView;
         CameraView = cameraView;
         SetView(CameraView);
	    SetGUIEnabled(true);
    }

    /// <summary>
    /// Completes the current step only if it is a follow step; during any other step the call does
    /// nothing.
    /// </summary>
    void FollowCompleted()
    {
        if(CurrentStep is LevelStep_Follow)
        (CurrentStep as LevelStep_Follow).Complete();
    }

    void startF182()
    {
        F182.GetComponent<TrajectoryControllerAircraft>().SetNextTarget(0);
        F182.GetComponent<TrajectoryControllerAircraft>().SetLaunch(100);
    }
}
