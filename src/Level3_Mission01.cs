/*
 * Sets up an A6 mission in overcast weather with strong wind from a random direction. Awake
 * appends five steps in order: take off from the object named Carrier, fly to ARP2, reconnaissance
 * of ARP2, fly to ARP1, and land at ARP1. Each target is looked up by scene name with
 * GameObject.Find as the steps are built, so every named object must be present and active when
 * Awake runs.
 */
using UnityEngine;
using System;

public class Level3_Mission01 : Level_Mission
{
	
	public override string AircraftModel {
		get { return "A6"; }
	}
	
	protected override void LoadWeatherSet()
	{
		string id = "WeatherSets/OVERCAST";
		
		SettingsWind = 0.7f;
		// The int overload of Random.Range gives a whole number from 0 to 258.
		SettingsWindDirection = UnityEngine.Random.Range(0,259);
		
		SettingsClouds = 0.8f;
		
		SettingsFog = 0.6f;
		SettingsStorm = false;
		SettingsRain = false;
		
		Instantiate(Resources.Load(id));
	}
	
	protected override void Awake()
	{
		base.Awake();
		
		BriefingText = Localization.Get("msg_level3mission01_00");
		
		// The carrier take-off step is configured through Steps[Steps.Count-1], the entry just
		// appended; the later steps are configured in local variables before they are added.
		Steps.Add(new LevelStep_TakeOffCarrier());
		Steps[Steps.Count-1].TargetName = ("CAR");
		Steps[Steps.Count-1].TargetGO = GameObject.Find("Carrier");
		Steps[Steps.Count-1].Distance = 1000.0f;
		Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
		Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_clearedtakeoff", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		Steps[Steps.Count-1].AudioClipName = "takeoffcarrier";
		
		LevelStep_FlyTo step01 = new LevelStep_FlyTo();
		step01.TargetName = ("ARP2");
		step01.TargetGO = GameObject.Find("ARP2");
		// ARP2 is the target of two steps in a row: this fly-to with Distance 3000, then a
		// reconnaissance with Distance 2000.
		step01.Distance = 3000.0f;	
		step01.Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		step01.AudioClipName = "flytotarget";
		Steps.Add(step01);

		LevelStep_Recoinssance step02 = new LevelStep_Recoinssance();
		step02.TargetName = ("ARP2");
		step02.TargetGO = GameObject.Find("ARP2");
		step02.Distance = 2000.0f;
		step02.MessageBriefing = Localization.Get("msg_level3mission01_01");
		step02.Message = TextMessageEntity.CreateLocalized("msg_approachrecord", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		step02.AudioClipName = "approachrecord";
		Steps.Add(step02);

		LevelStep_FlyTo step03 = new LevelStep_FlyTo();
		step03.TargetGO = GameObject.Find("ARP1");
		step03.TargetName = "ARP1";
		step03.Message = TextMessageEntity.CreateLocalized("msg_flytoairbase", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		step03.Distance = 5000.0f;
		step03.AudioClipName = "flyairbase";
		Steps.Add(step03);

		// The last step lands on the same ARP1 object that the fly-to step before it targets.
		LevelStep_LandingAirbase step04 = new LevelStep_LandingAirbase();
		step04.TargetGO = GameObject.Find("ARP1");
		step04.TargetName = ("ARP1");
		step04.MessageBriefing = Localization.Get("msg_landonairbase");
		step04.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, String.Empty);
		step04.AudioClipName = "landairbase";
		Steps.Add(step04);
	}
}
