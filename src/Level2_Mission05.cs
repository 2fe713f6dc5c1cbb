/*
 * Sets up a HAR mission at dawn with no wind. The take-off point is a TakeoffTag under this
 * mission's own GameObject rather than under an airbase. Awake appends four steps: take off, a
 * FlyUnder step tied to the Carrier with timeLeft 20, fly to the Carrier, and land on it. Both
 * middle steps are given AltLimit 165.
 */
using UnityEngine;
using System;

public class Level2_Mission05 : Level_Mission
{
	
	public override string AircraftModel {
		get { return "HAR"; }
	}
	
	protected override void LoadWeatherSet()
	{
		string id = "WeatherSets/DAWN";
		
		// Wind strength is 0, yet a random direction is still drawn and stored below.
		SettingsWind = 0.0f;
		SettingsWindDirection = UnityEngine.Random.Range(0,259);
		
		SettingsClouds = 0.4f;
		
		SettingsFog = 0.2f;
		SettingsStorm = false;
		SettingsRain = false;
		
		Instantiate(Resources.Load(id));
	}
	
	protected override void Awake()
	{
		base.Awake();
		BriefingText = Localization.Get("msg_level2mission05_00");
		
		//Define takeoff point of the helicopter
		GameObject takeOffGO = Level.FindGO(gameObject, "TakeoffTag");
		
		//Step01: Takeoff from airbase
		LevelStep_TakeOff step1 = new LevelStep_TakeOff();
		step1.TargetName = String.Empty;
		// The step targets the tag object itself with an empty TargetName, rather than an airbase
		// found by name; this mission's GameObject must hold a TakeoffTag, or the transform reads
		// below throw.
		step1.TargetGO = takeOffGO;
		step1.MessageBriefing = Localization.Get("msg_level2mission05_01");
		step1.Message = TextMessageEntity.CreateLocalized("msg_level2mission05_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		step1.StartPosition = takeOffGO.transform.position;
		step1.StartAngle = takeOffGO.transform.eulerAngles.y;
		step1.AudioClipName = "takeoffairbase";
		step1.Distance = 1000.0f;
		Steps.Add(step1);		
		
		LevelStep_FlyUnder step03 = new LevelStep_FlyUnder();
		step03.TargetName = ("CAR");
		step03.TargetGO = GameObject.Find("Carrier");
		step03.AltLimit = 165.0f;
		// timeLeft is set only on this step, to 20.
		step03.timeLeft = 20.0f;
		step03.Message = TextMessageEntity.CreateLocalized("msg_flyunder500", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		step03.AudioClipName = "avoidradars500";
		Steps.Add(step03);
		
		LevelStep_FlyTo step1c = new LevelStep_FlyTo();
		step1c.TargetGO = GameObject.Find("Carrier");
		step1c.TargetName = ("CAR");
		step1c.MessageBriefing = Localization.Get("msg_flytocarrier");
		step1c.Message = TextMessageEntity.CreateLocalized("msg_flytocarrier", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		step1c.Distance = 3000.0f;
		// Given the same AltLimit 165 as the FlyUnder step before it.
		step1c.AltLimit = 165.0f;
		step1c.AudioClipName = "flycarrier";
		Steps.Add(step1c);
		
		//Step06: End mission
		LevelStep_LandingCarrier step6 = new LevelStep_LandingCarrier();
		step6.TargetGO = GameObject.Find("Carrier");
		step6.TargetName = ("CAR");
		step6.MessageBriefing = Localization.Get("msg_landoncarrier");
		step6.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		step6.AudioClipName = "landcarrier";
		Steps.Add(step6);
	}
}
