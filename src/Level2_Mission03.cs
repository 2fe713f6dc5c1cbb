/*
 * Sets up an F14 mission in overcast weather with storm, rain and a random wind direction. Awake
 * reads the take-off point from ARP2 and appends five steps in order: take off from ARP2, fly to
 * WP1, reconnaissance of the CHP object, fly to the object named Carrier, and land on it. No
 * aircraft are scripted and nothing is scheduled, so this mission's own work is done entirely in
 * LoadWeatherSet and Awake.
 */
using UnityEngine;
using System;

public class Level2_Mission03 : Level_Mission
{
	
	public override string AircraftModel {
		get { return "F14"; }
	}
	
	protected override void LoadWeatherSet()
	{
		string id = "WeatherSets/OVERCAST";
		
		SettingsWind = 0.3f;
		// With int arguments, Random.Range excludes its maximum, so the direction is a whole
		// number from 0 to 258, then stored as a float.
		SettingsWindDirection = UnityEngine.Random.Range(0,259);
		
		SettingsClouds = 1.0f;
		
		SettingsFog = 0.6f;
		SettingsStorm = true;
		SettingsRain = true;
		
		Instantiate(Resources.Load(id));
	}
	
	protected override void Awake()
	{
		base.Awake();
		
		BriefingText = Localization.Get("msg_level2mission03_00");
		
		// ARP2 must be present and yield a TakeoffTag object, since its transform is read below
		// without a check.
		GameObject takeOffGO = Level.FindGO(GameObject.Find ("ARP2"), "TakeoffTag");
				
		LevelStep_TakeOff step2 = new LevelStep_TakeOff();
		step2.TargetName = ("ARP2");
		step2.TargetGO = GameObject.Find("ARP2");
		step2.MessageBriefing = Localization.Get("msg_takeoffairbase");
		step2.Message = TextMessageEntity.CreateLocalized("msg_takeoffairbase", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		step2.StartPosition = takeOffGO.transform.position;
		step2.StartAngle = takeOffGO.transform.eulerAngles.y;
		step2.AudioClipName = "takeoffairbase";
		step2.Distance = 1000.0f;
		Steps.Add(step2);
		
		LevelStep_FlyTo step101 = new LevelStep_FlyTo();
		step101.TargetGO = GameObject.Find("WP1");
		step101.TargetName = ("WP1");
		step101.Message = TextMessageEntity.CreateLocalized("msg_level2mission03_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		step101.Distance = 5000.0f;
		step101.AudioClipName = "flynextwaypoint";
		Steps.Add(step101);
		
		LevelStep_Recoinssance step201 = new LevelStep_Recoinssance();
		// TargetName is left empty while TargetGO still points at CHP, so this step has an object
		// but no name string.
		step201.TargetName = String.Empty;
		step201.TargetGO = GameObject.Find("CHP");
		step201.Distance = 1000.0f;
		// The same localized key supplies both the briefing text and the message.
		step201.MessageBriefing = Localization.Get("msg_level2mission03_02");
		step201.Message = TextMessageEntity.CreateLocalized("msg_level2mission03_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		step201.AudioClipName = "approachrecord";
		Steps.Add(step201);
		
		LevelStep_FlyTo step301 = new LevelStep_FlyTo();
		step301.TargetGO = GameObject.Find("Carrier");
		// The object is found by the scene name Carrier but labelled CAR; the fly-to step and the
		// landing step use the same pair.
		step301.TargetName = ("CAR");
		step301.Message = TextMessageEntity.CreateLocalized("msg_flytocarrier", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		step301.Distance = 3000.0f;
		step301.AudioClipName = "flycarrier";
		Steps.Add(step301);
		
		LevelStep_LandingCarrier step401 = new LevelStep_LandingCarrier();
		step401.TargetGO = GameObject.Find("Carrier");
		step401.TargetName = ("CAR");
		step401.MessageBriefing = Localization.Get("msg_landoncarrier");
		step401.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		step401.AudioClipName = "landcarrier";
		Steps.Add(step401);		
	}
}
