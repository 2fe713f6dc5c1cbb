/*
 * Builds a five-step M29 mission at dawn: launch from "Carrier", fly to waypoint "WP1", run a
 * reconnaissance pass on the "767" object, fly to airbase "ARP1" and land. LoadWeatherSet sets
 * full cloud cover with moderate wind and spawns the dawn prefab. Awake appends the steps in play
 * order. It reuses the locals step1 for both fly-to legs, creating a new object each time.
 */
using UnityEngine;

public class Level5_Mission04 : Level_Mission
{
	public override string AircraftModel
	{
		get
		{
			return "M29";
		}
	}
	
	protected override void LoadWeatherSet ()
	{
		string sWeatherSet = "WeatherSets/DAWN";
		SettingsWind = 0.7f;
		// Whole-number direction from 0 to 258, since the int Random.Range excludes its upper
		// bound.
		SettingsWindDirection = Random.Range(0, 259);
		SettingsClouds = 1f;
		SettingsFog = 0.1f;
		SettingsStorm = false;
		SettingsRain = false;
		Instantiate(Resources.Load(sWeatherSet));
	}

	protected override void Awake()
	{
		base.Awake();
		
		BriefingText = Localization.Get("msg_level5mission04_00");
		
		// The carrier launch step has no AudioClipName, unlike every step after it.
		LevelStep_TakeOffCarrier step0 = new LevelStep_TakeOffCarrier();
		step0.TargetName = "CAR";
		step0.TargetGO = GameObject.Find("Carrier");
		step0.Distance = 1000;
		step0.MessageBriefing = Localization.Get("msg_takeoffcarrier");
		step0.Message = TextMessageEntity.CreateLocalized("msg_takeoffcarrier", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		Steps.Add(step0);

		LevelStep_FlyTo step1 = new LevelStep_FlyTo();
		step1.TargetGO = GameObject.Find("WP1");
		step1.TargetName = "WP1";
		step1.Message = TextMessageEntity.CreateLocalized("msg_level5mission04_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		step1.Distance = 5000;
		step1.AudioClipName = "flynextwaypoint";
		Steps.Add(step1);
		
		// TargetName is set to an empty string, so this step has a target object but no display
		// name. The other steps in this mission use codes such as "WP1" or "ARP1".
		LevelStep step2 = new LevelStep_Recoinssance();
		step2.TargetName = "";
		step2.TargetGO = GameObject.Find("767");
		// This pass uses Distance 1000, the smallest in this mission; both fly-to legs use 5000.
		step2.Distance = 1000;
		step2.MessageBriefing = Localization.Get("msg_level5mission04_02");
		step2.Message = TextMessageEntity.CreateLocalized("msg_level5mission04_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		step2.AudioClipName = "approachrecord";
		Steps.Add(step2);

		// A new LevelStep_FlyTo replaces step1, while the WP1 step stays in Steps. This one adds a
		// MessageBriefing that the WP1 leg lacks.
		step1 = new LevelStep_FlyTo();
		step1.TargetGO = GameObject.Find("ARP1");
		step1.TargetName = "ARP1";
		step1.MessageBriefing = Localization.Get("msg_flytoairbase");
		step1.Message = TextMessageEntity.CreateLocalized("msg_flytoairbase", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		step1.Distance = 5000;
		step1.AudioClipName = "flyairbase";
		Steps.Add(step1);
		
		// The landing targets the same "ARP1" object as the leg before it and closes the mission.
		LevelStep_LandingAirbase step3 = new LevelStep_LandingAirbase();
		step3.TargetGO = GameObject.Find("ARP1");
		step3.TargetName = "ARP1";
		step3.MessageBriefing = Localization.Get("msg_landonairbase");
		step3.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		step3.AudioClipName = "landairbase";
		Steps.Add(step3);
    }
}
