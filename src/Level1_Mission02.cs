/*
 * Builds a dawn mission in which aircraft F182 starts at a fixed world position, heading 180
 * degrees about Y, and the TRJ260 trajectory trigger is pointed at the carrier's TRJCAR transform.
 * Four steps are appended in order: takeoff from ARP1's TakeoffTag pose, following RED2 within
 * 4000, flying to ARP1 within 5000, and landing there. F182 is started 6 seconds after Awake by a
 * by-name Invoke, and FollowCompleted ends the follow step only while that step is current.
 */
using UnityEngine;

public class Level1_Mission02 : Level_Mission
{
    public override string AircraftModel
    {
        get { return "F18"; }
    }

    protected override void LoadWeatherSet()
    {
        string weatherName = "WeatherSets/DAwN";

        SettingsWind = 0;
        SettingsWindDirection = 0;
        SettingsClouds = .2f;
        SettingsFog = 0;
        SettingsStorm = false;
        SettingsRain = false;

        Instantiate(Resources.Load(weatherName));
    }

    public GameObject F182;

    // Use this for initialization
    protected override void Awake()
    {
        base.Awake();
        BriefingText = Localization.Get("msg_level1mission02_00");
        // No reference transform is passed here, unlike the carrier mission, so these numbers
        // stand on their own.
        F182.GetComponent<TrajectoryControllerAircraft>().SetPosition(null, new Vector3(1287, 156.7f, 14959), new Vector3(0, 180, 0));
        
        // The path lookup runs under the instantiated level clone. If either object is missing,
        // Find returns null and the chained GetComponent or .transform access throws
        // NullReferenceException.
        GameObject.Find("level1Mission02(Clone)/Trajectory/TRJ260").GetComponent<TrajectoryTriggerAircraft2>().NextTarget = GameObject.Find("Carrier/CAR/TRJCAR").transform;

        GameObject target = FindGO(GameObject.Find("ARP1"), "TakeoffTag");

        LevelStep_TakeOff STO = new LevelStep_TakeOff();
        STO.TargetName = "RED2";
        STO.TargetGO = GameObject.Find("F182");
        STO.MessageBriefing = Localization.Get("msg_takeoffairbase");
        STO.Message = TextMessageEntity.CreateLocalized("msg_level1mission02_01",
            TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal
            , 1f, -1f);

        // The takeoff step starts at the tag object's world position and takes only its Y rotation
        // as the heading.
        STO.StartPosition = target.transform.position;
        STO.StartAngle = target.transform.eulerAngles.y;
        STO.Distance = 1000f;

        Steps.Add(STO);

        LevelStep_Follow SF = new LevelStep_Follow();
        SF.TargetGO = GameObject.Find("F182");
        SF.TargetName = "RED2";
        SF.MessageBriefing = Localization.Get("msg_followred2");
        SF.Message = TextMessageEntity.CreateLocalized("msg_level1mission02_02",
            TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal
            , 1f, -1f);
        SF.Distance = 4000;
        Steps.Add(SF);

        LevelStep_FlyTo FTB = new LevelStep_FlyTo();
        FTB.TargetGO = GameObject.Find("ARP1");
        FTB.TargetName = "ARP1";
        FTB.Message = TextMessageEntity.CreateLocalized("msg_level1mission02_03",
            TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal
            , 1f, -1f);
        FTB.Distance = 5000;
        FTB.AudioClipName = "flyairbase";
        Steps.Add(FTB);

      
        LevelStep_LandingAirbase LLB = new LevelStep_LandingAirbase();
        LLB.TargetGO = GameObject.Find("ARP1");
        LLB.TargetName = "ARP1";
        LLB.MessageBriefing = Localization.Get("msg_landonairbase");
        LLB.Message = TextMessageEntity.CreateLocalized("msg_clearedland",
            TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal
            , 1f, -1f);
        LLB.AudioClipName = "landairbase";
        Steps.Add(LLB);

        Invoke("startF182", 6);
    }

    /// <summary>
    /// Parents F182 to the carrier and zeroes its local X and Z rotation, which keeps only its yaw
    /// relative to the ship. Making the rigidbody kinematic stops physics from moving it, so it
    /// rides along with the carrier.
    /// </summary>
    void F182Carrier()
    {
        F182.transform.parent = ActiveLevel.ActiveAircraft.goCarrierShip.transform;
                                                       F182.transform.localEulerAngles = new Vector3(0,F182.transform.localEulerAngles.y,0);
        F182.rigidbody.isKinematic = true;
    }

    void FollowCompleted()
    {
        if(CurrentStep is LevelStep_Follow)
            (CurrentStep as LevelStep_Follow).Complete();
    }

    /// <summary>
    /// Lights F182's burners, then sets trajectory target 0 and a target speed of 60, where the
    /// carrier mission uses SetLaunch instead.
    /// </summary>
    void startF182()
    {
        F182.GetComponent<Aircraft2>().SetBurnsOn();
        F182.GetComponent<TrajectoryControllerAircraft>().SetNextTarget(0);
        F182.GetComponent<TrajectoryControllerAircraft>().SetTargetSpeed(60);
    }
}
