/*
 * Sets up a HAR mission at night from ARP1 with a random wind direction. Awake appends three steps
 * to Steps: take off from ARP1, fly to BRD2, then land near JP1. The take-off position and heading
 * come from the TakeoffTag object found under ARP1.
 */
using UnityEngine;
using System;

public class Level2_Mission04 : Level_Mission
{	
	public override string AircraftModel {
		get { return "HAR"; }
	}
	
	protected override void LoadWeatherSet()
	{
		string id = "WeatherSets/NIGHT";
		
		SettingsWind = 0.2f;
		// Random.Range with int arguments yields 0 to 258, because the maximum is excluded.
		SettingsWindDirection = UnityEngine.Random.Range(0,259);
		
		SettingsClouds = 0.0f;
		
		SettingsFog = 0.1f;
		SettingsStorm = false;
		SettingsRain = false;
		
		Instantiate(Resources.Load(id));
	}
	
	protected override void Awake()
	{
		base.Awake();
		
		BriefingText = Localization.Get("msg_level2mission04_00");

		// ARP1 must contain a TakeoffTag object, because takeOffGO.transform is read without a
		// null check.
		GameObject takeOffGO = Level.FindGO(GameObject.Find ("ARP1"), "TakeoffTag");

		LevelStep_TakeOff step2 = new LevelStep_TakeOff();
		step2.TargetName = ("ARP1");
		step2.TargetGO = GameObject.Find("ARP1");
		step2.MessageBriefing = Localization.Get("msg_takeoffairbase");
		step2.Message = TextMessageEntity.CreateLocalized("msg_takeoffairbase", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		step2.StartPosition = takeOffGO.transform.position;
		step2.StartAngle = takeOffGO.transform.eulerAngles.y;
		step2.AudioClipName = "takeoffairbase";
		step2.Distance = 1000.0f;
		Steps.Add(step2);
		
		LevelStep_FlyTo step3 = new LevelStep_FlyTo();
		step3.TargetGO = GameObject.Find("BRD2");
		step3.TargetName = ("BRD2");
		step3.MessageBriefing = Localization.Get("msg_level2mission04_01");
		step3.Message = TextMessageEntity.CreateLocalized("msg_level2mission04_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		// At 6000, this is the largest Distance given to any step in these missions.
		step3.Distance = 6000.0f;
		step3.AudioClipName = "flytotarget";
		Steps.Add(step3);
		
		// JP1 is the target with a Distance of 200, and one localized key serves as both the
		// briefing and the message.
		LevelStep_LandingNear step4 = new LevelStep_LandingNear();
		step4.TargetGO = GameObject.Find("JP1");
		step4.TargetName = ("JP1");
		step4.Distance = 200.0f;
		step4.MessageBriefing = Localization.Get("msg_level2mission04_03");
		step4.Message = TextMessageEntity.CreateLocalized("msg_level2mission04_03", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		Steps.Add(step4);
	}
}
