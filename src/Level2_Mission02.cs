/*
 * Sets up an F16 mission from airbase ARP1 in a day weather set. Awake places F182 without a
 * reference transform and reads the take-off point from a TakeoffTag under ARP1. It appends four
 * steps: take off while targeting RED2, follow RED2, fly to ARP2, and land at ARP2. Six seconds
 * after Awake, Unity's Invoke calls startF182 to set the F182 moving. StartAltitude and
 * FollowCompleted both act only while CurrentStep is a LevelStep_Follow.
 */
using UnityEngine;
using System;

public class Level2_Mission02 : Level_Mission
{
	public GameObject F182;
	
	public override string AircraftModel {
		get { return "F16"; }
	}
	
	protected override void LoadWeatherSet()
	{
		string id = "WeatherSets/DAY";
		
		SettingsWind = 0.4f;
		SettingsWindDirection = 90.0f;
		
		SettingsClouds = 0.4f;
		
		SettingsFog = 0.2f;
		SettingsStorm = false;
		SettingsRain = false;
		
		Instantiate(Resources.Load(id));
	}
	
	protected override void Awake()
	{
		base.Awake();
	
		
		BriefingText = Localization.Get("msg_level2mission02_00");
		
		// Unlike the carrier-relative placement in Level2_Mission01, null is passed where that
		// mission passes a transform.
		F182.GetComponent<TrajectoryControllerAircraft>().SetPosition(null, new Vector3(-3890.643f,96.100f,19026.770f), new Vector3(0.0f, 180.0f, 0.0f));
		
		// ARP1 must exist in the scene and yield a TakeoffTag object, because takeOffGO.transform
		// is read below without a null check.
		GameObject takeOffGO = Level.FindGO(GameObject.Find ("ARP1"), "TakeoffTag");
				
		LevelStep_TakeOff step2 = new LevelStep_TakeOff();
		step2.TargetName = ("RED2");
		step2.TargetGO = GameObject.Find("F182");
		step2.MessageBriefing = Localization.Get("msg_takeoffairbase");
		step2.Message = TextMessageEntity.CreateLocalized("msg_level2mission02_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		step2.StartPosition = takeOffGO.transform.position;
		// Only the tag's yaw is kept, as eulerAngles.y in degrees from 0 up to 360.
		step2.StartAngle = takeOffGO.transform.eulerAngles.y;
		step2.Distance = 1000.0f;
		Steps.Add(step2);
		
		Steps.Add(new LevelStep_Follow());
		Steps[Steps.Count-1].TargetGO = GameObject.Find("F182");
		Steps[Steps.Count-1].TargetName = ("RED2");
		Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_followred2");
		Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level2mission02_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		// This Follow step gets no AltLimit when it is built; StartAltitude sets one later.
		Steps[Steps.Count-1].Distance = 3000.0f;
		
		LevelStep_FlyTo step04 = new LevelStep_FlyTo();
		step04.TargetGO = GameObject.Find("ARP2");
		step04.TargetName = "ARP2";
		step04.Message = TextMessageEntity.CreateLocalized("msg_flytoairbase", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		step04.Distance = 5000.0f;
		step04.AudioClipName = "flyairbase";
		Steps.Add(step04);
		
		Steps.Add(new LevelStep_LandingAirbase());
		Steps[Steps.Count-1].TargetGO = GameObject.Find("ARP2");
		Steps[Steps.Count-1].TargetName = "ARP2";
		Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_landonairbase");
		Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		Steps[Steps.Count-1].AudioClipName = "landairbase";
		// startF182 is called through its string name, so the method must keep that name.
		Invoke("startF182", 6.0f);		
	}

	/// <summary>
	/// Shows a localized message for 8 seconds and sets AltLimit 165 on the current step. The
	/// follow step therefore gets its altitude limit only when this runs, and only if a Follow step
	/// is current at that moment.
	/// </summary>
	private void StartAltitude()
	{
		if(CurrentStep is LevelStep_Follow)
		{
			Level.ActiveLevel.GUIMessage.DisplayMessage(Localization.Get("msg_level2mission02_03"), 8.0f);
			CurrentStep.AltLimit = 165.0f;
		}
	}
	
	private void FollowCompleted()
	{
		if(CurrentStep is LevelStep_Follow)
			(CurrentStep as LevelStep_Follow).Complete();
	}
	
	/// <summary>
	/// Unlike Level2_Mission01, this start calls SetBurnsOn on the Aircraft2 component and sets a
	/// target speed of 60 instead of calling SetLaunch.
	/// </summary>
	private void startF182()
	{
		F182.GetComponent<Aircraft2>().SetBurnsOn();
		F182.GetComponent<TrajectoryControllerAircraft>().SetNextTarget(0);
		F182.GetComponent<TrajectoryControllerAircraft>().SetTargetSpeed(60);
	}
}
