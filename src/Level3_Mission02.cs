/*
 * Sets up a C2A mission from ARP1 to ARP2 in overcast weather with snow. LoadWeatherSet also
 * enables SettingsSnow and switches the scene to linear fog. Awake appends three steps: take off
 * from ARP1, fly to ARP2, and land at ARP2.
 */
using UnityEngine;
using System;

public class Level3_Mission02 : Level_Mission
{
	
	public override string AircraftModel {
		get { return "C2A"; }
	}
	
	protected override void LoadWeatherSet()
	{
		string id = "WeatherSets/OVERCAST";
		
		SettingsWind = 0.6f;
		SettingsWindDirection = UnityEngine.Random.Range(0,259);
		
		SettingsClouds = 1.0f;
		
		SettingsFog = 0.4f;
		SettingsStorm = false;
		SettingsRain = false;
		// Among these missions, only this one sets SettingsSnow.
		SettingsSnow = true;
		
		Instantiate(Resources.Load(id));
		
		// These are set after the weather prefab is instantiated, so they replace any fog values
		// it applied while being cloned. With linear fog from 0 to 2000, an object 1000 units away
		// is half fogged.
		RenderSettings.fogMode = FogMode.Linear;
		RenderSettings.fogStartDistance = 0.0f;
		RenderSettings.fogEndDistance = 2000.0f;
	}
	
	protected override void Awake()
	{
		base.Awake();
		BriefingText = Localization.Get("msg_level3mission02_00");
		
		// ARP1 must yield a TakeoffTag object, because its transform is read below without a
		// check.
		GameObject takeOffGO = Level.FindGO(GameObject.Find ("ARP1"), "TakeoffTag");
				
		LevelStep_TakeOff step2 = new LevelStep_TakeOff();
		step2.TargetName = ("ARP1");
		step2.TargetGO = GameObject.Find("ARP1");
		step2.MessageBriefing = Localization.Get("msg_takeoffairbase");
		step2.Message = TextMessageEntity.CreateLocalized("msg_level3mission02_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		step2.StartPosition = takeOffGO.transform.position;
		step2.StartAngle = takeOffGO.transform.eulerAngles.y;
		step2.AudioClipName = "takeoffairbase";
		step2.Distance = 1000.0f;
		Steps.Add(step2);
		
		LevelStep_FlyTo step01 = new LevelStep_FlyTo();
		step01.TargetName = ("ARP2");
		step01.TargetGO = GameObject.Find("ARP2");
		step01.Distance = 3000.0f;	
		step01.Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		step01.AudioClipName = "flytotarget";
		Steps.Add(step01);
		
		LevelStep_LandingAirbase step02 = new LevelStep_LandingAirbase();
		step02.TargetGO = GameObject.Find("ARP2");
		step02.TargetName = ("ARP2");
		// Uses a mission-specific briefing key instead of the shared landing briefing used by the
		// other airbase landings.
		step02.MessageBriefing = Localization.Get("msg_level3mission02_02");
		step02.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		step02.AudioClipName = "landairbase";
		Steps.Add(step02);
	}
}
