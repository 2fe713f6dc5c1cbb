/*
 * Carrier tutorial level flown in the F18. It fixes a calm daytime weather set, starts the control
 * setup in reduced mode, hides the view button and locks the radar button. It then queues thirteen
 * steps, all with target name "ARP1", leading from the catapult launch through gear and radar
 * prompts and a flight to the target to a landing.
 */
using UnityEngine;
using System;



public class Level_Tutorial0 : Level_Tutorial
{
	public override string AircraftModel
	{
		get
		{
			return "F18";
		}
	}
	
	public override void InitMission()
	{
		base.InitMission();
		
		// The view button is registered in SingleControls under "View" so it can be reached by
		// key, then hidden; "RadarButton" must already be registered for the lookup that follows.
		MenuViewInGame viewInGame = MenuMaster.instance.GetView("InGame") as MenuViewInGame;
		SingleControls.Add("View", viewInGame.BtnView);
		SingleControls["View"].gameObject.SetActive(false);
		SingleControls["RadarButton"].ControlsDisabled = true;
	}
	
	protected override void LoadWeatherSet()
	{
		string weatherpath = "WeatherSets/DAY";
		// Fixed values: no wind, clouds at 0.2, no fog, storm or rain.
		SettingsWind = 0.0f;
		SettingsWindDirection = 0.0f;
		SettingsClouds = 0.2f;
		SettingsFog = 0.0f;
		SettingsStorm = false;
		SettingsRain = false;
		UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(weatherpath));
	}
	
	protected override void InstantiateControls()
	{
		// Set before base.InstantiateControls so the base call runs with the full control mode
		// switched off.
		StateManager.ActiveStateManager.ControlModeFull = false;
		
		base.InstantiateControls();
	}
	
	protected override void Awake()
	{
		base.Awake();
	
		Master.CameraView = 0;
		BriefingText = Localization.Get("msg_tutorial00_00");
		
		LevelStep_TakeOffCarrierSetup step0 = new LevelStep_TakeOffCarrierSetup();
		step0.TargetName = "ARP1";
		step0.TargetGO = GameObject.Find("CAR");
		step0.Distance = 1000f;
		step0.Message = TextMessageEntity.CreateLocalized("msg_tutorial00_10", 0f, 8f);
		Steps.Add(step0);
		
		Steps.Add(new LevelStep_ThrottleMax());
		// Steps[Steps.Count-1] is the step added just above, so these lines configure it in place.
		Steps[Steps.Count-1].TargetName = "ARP1";
		Steps[Steps.Count-1].TargetGO = GameObject.Find("CAR");
		Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_tutorial00_20", 1f, 2000f, "Throttle", "up");
		Steps[Steps.Count-1].AudioClipName = "takeoffcarrier";
		
		LevelStep_Launch step2 = new LevelStep_Launch();
		step2.TargetName = "ARP1";
		step2.TargetGO = GameObject.Find("CAR");
		step2.Distance = 500;
		step2.Message = TextMessageEntity.CreateLocalized("msg_tutorial00_30", 1f, 2000f, "Launch", "Background");
		Steps.Add(step2);
		
		Steps.Add(new LevelStep_GearUp(TextMessageEntity.CreateLocalized("msg_tutorial00_50", 1f, 2000f, "Gear", "gear"), "ARP1"));
		
		Steps.Add(new LevelStep_Message(TextMessageEntity.CreateLocalized("msg_tutorial00_60", 1f, 8f, "Radar", "Radar"), "ARP1"));
		
		Steps.Add(new LevelStep_Message(TextMessageEntity.CreateLocalized("msg_tutorial00_70", 1f, 10f, "Radar", "PointTo"), "ARP1"));
		
		// Built with an empty message key; its audio clip and Distance of 12000 are set on it
		// after it is added.
		Steps.Add(new LevelStep_FlyTo(TextMessageEntity.CreateLocalized(string.Empty, "Radar", "PointTo"), "ARP1"));
		Steps[Steps.Count-1].AudioClipName = "flyairbase";
		Steps[Steps.Count-1].Distance = 12000;
		
		Steps.Add(new LevelStep_ThrottleLow(TextMessageEntity.CreateLocalized("msg_tutorial00_80", 1f, 2000f, "Throttle", "down"), "ARP1"));
		
		Steps.Add(new LevelStep_GearDown(TextMessageEntity.CreateLocalized("msg_tutorial00_90", 1f, 2000f, "Gear", "gear"), "ARP1"));
		
		Steps.Add(new LevelStep_Message(TextMessageEntity.CreateLocalized("msg_tutorial00_100", 1f, 10f, "Throttle", "slider"), "ARP1"));
		
		Steps.Add(new LevelStep_Message(TextMessageEntity.CreateLocalized("msg_tutorial00_110", 1f, 10f), "ARP1"));
		
		Steps.Add(new LevelStep_Message(TextMessageEntity.CreateLocalized("msg_tutorial00_120", 1f, 10f), "ARP1"));
		
		Steps.Add(new LevelStep_LandingAirbase(TextMessageEntity.CreateLocalized("msg_tutorial00_130", 1f, 10f), "ARP1"));
		Steps[Steps.Count-1].AudioClipName = "landairbase";
	}
}
