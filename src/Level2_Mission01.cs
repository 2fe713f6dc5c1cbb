/*
 * Sets up an F14 carrier mission in a dawn weather set. Awake places the F182 aircraft relative to
 * the carrier. It then appends five steps to Steps in this order: take off from the carrier,
 * follow RED2, reconnaissance at PLT, fly to ARP1, and land at ARP1. Awake also uses Unity's
 * Invoke to schedule startF182 six seconds later, which starts the F182's trajectory controller.
 * FollowCompleted acts on CurrentStep only while it is a LevelStep_Follow and does nothing
 * otherwise.
 */
using UnityEngine;
using System;

public class Level2_Mission01 : Level_Mission
{
	/// <summary>
	/// Must be assigned from outside this class, because Awake and startF182 read its
	/// TrajectoryControllerAircraft without assigning it; an unset field or a missing component
	/// makes those calls throw.
	/// </summary>
	public GameObject F182;
	
	public override string AircraftModel {
		get { return "F14"; }
	}
	
	/// <summary>
	/// Writes the wind, cloud, fog, storm and rain settings first, then clones the prefab loaded
	/// from the Resources path held in id.
	/// </summary>
	protected override void LoadWeatherSet()
	{
		string id = "WeatherSets/DAWN";
		
		SettingsWind = 0.300f;
		SettingsWindDirection = 90.0f;
		
		SettingsClouds = 0.000f;
		
		SettingsFog = 0.200f;
		SettingsStorm = false;
		SettingsRain = false;
		
		Instantiate(Resources.Load(id));
	}
	
	protected override void Awake()
	{
		base.Awake();
		
		
		BriefingText = Localization.Get("msg_level2mission01_00");
		
		// The F182 is placed from the carrier's transform with a fixed offset and rotation, so
		// ActiveAircraft.goCarrierShip must already be set when Awake runs, after base.Awake.
		F182.GetComponent<TrajectoryControllerAircraft>().SetPosition(ActiveAircraft.goCarrierShip.transform, new Vector3(15.610f,22.470f,70.000f), new Vector3(0.0f,-5.0f,0.0f));

		// Each Steps.Add is followed by writes to Steps[Steps.Count-1], which is the step just
		// appended; adding a step anywhere other than the end would send these writes to the wrong
		// step.
		Steps.Add(new LevelStep_TakeOffCarrier());
		Steps[Steps.Count-1].TargetName = "RED2";
		// The step is labelled RED2, but its object is found by the scene name F182;
		// GameObject.Find returns null if no active object has that name.
		Steps[Steps.Count-1].TargetGO = GameObject.Find("F182");
		Steps[Steps.Count-1].Distance = 1000.0f;
		Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
		Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level2mission01_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		Steps[Steps.Count-1].AudioClipName = "takeoffcarrier";

		Steps.Add(new LevelStep_Follow());
		Steps[Steps.Count-1].TargetGO = GameObject.Find("F182");
		Steps[Steps.Count-1].TargetName = "RED2";
		Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_followred2");
		Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level2mission01_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		Steps[Steps.Count-1].Distance = 3000.0f;
		Steps[Steps.Count-1].AltLimit = 165.0f;

		// From here on, steps are built in a local variable, configured, and only then added, so
		// their place in Steps is set by the order of the Add calls.
		LevelStep_Recoinssance step01 = new LevelStep_Recoinssance();
		step01.TargetName = "PLT";
		step01.TargetGO = GameObject.Find("PLT");
		step01.AltLimit = 165.0f;
		step01.Distance = 2000.0f;
		step01.MessageBriefing = Localization.Get("msg_level2mission01_03");
		step01.Message = TextMessageEntity.CreateLocalized("msg_approachrecord", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		step01.AudioClipName = "approachrecord";
		Steps.Add(step01);

		LevelStep_FlyTo step04 = new LevelStep_FlyTo();
		step04.TargetGO = GameObject.Find("ARP1");
		step04.TargetName = "ARP1";
		step04.Message = TextMessageEntity.CreateLocalized("msg_flytoairbase", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		step04.Distance = 5000.0f;
		step04.AudioClipName = "flyairbase";
		Steps.Add(step04);

		Steps.Add(new LevelStep_LandingAirbase());
		Steps[Steps.Count-1].TargetGO = GameObject.Find("ARP1");
		Steps[Steps.Count-1].TargetName = "ARP1";
		Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_landonairbase");
		Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		Steps[Steps.Count-1].AudioClipName = "landairbase";
		// Invoke finds startF182 by its string name after 6 seconds, so renaming that method
		// breaks the call without any compile error.
		Invoke("startF182", 6.0f);		
	}
	
	/// <summary>
	/// Uses an is check before the cast, so a call while any other step type is current changes
	/// nothing.
	/// </summary>
	private void FollowCompleted()
	{
		if(CurrentStep is LevelStep_Follow)
			(CurrentStep as LevelStep_Follow).Complete();
	}
	
	private void startF182()
	{
		// Selects target index 0 on the F182's controller before the launch call with 100.
		F182.GetComponent<TrajectoryControllerAircraft>().SetNextTarget(0);
		F182.GetComponent<TrajectoryControllerAircraft>().SetLaunch(100);
	}
}
