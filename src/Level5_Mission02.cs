/*
 * Builds a six-step C2A night mission in two legs: launch from "Carrier", fly to airbase "ARP3"
 * and land there, then take off from "ARP3", fly to "ARP1" and land. LoadWeatherSet sets the wind,
 * cloud and fog values and spawns the night prefab. Awake appends the steps in play order. It
 * reuses the locals step2 and step3 for the second leg, building a new object each time. Some
 * steps leave MessageBriefing or AudioClipName unset, and keep whatever default LevelStep gives
 * them.
 */
using UnityEngine;

public class Level5_Mission02 : Level_Mission
{
	public override string AircraftModel
	{
		get
		{
			return "C2A";
		}
	}
	
	protected override void LoadWeatherSet ()
	{
		string sWeatherSet = "WeatherSets/NIGHT";
		SettingsWind = 0.6f;
		SettingsWindDirection = Random.Range(0, 259);
		SettingsClouds = 0.3f;
		SettingsFog = 0.2f;
		SettingsStorm = false;
		SettingsRain = false;
		Instantiate(Resources.Load(sWeatherSet));
	}

	/// <summary>
	/// Holds the ARP3 takeoff step that opens the second leg; in the code shown it is only assigned
	/// and added to Steps in Awake.
	/// </summary>
	private LevelStep_TakeOff secondTakeOff;
	protected override void Awake()
	{
		base.Awake();
		
		BriefingText = Localization.Get("msg_level5mission02_00");
		
		// This carrier launch has no AudioClipName, unlike the fly-to steps that follow.
		LevelStep_TakeOffCarrier step0 = new LevelStep_TakeOffCarrier();
		step0.TargetName = "CAR";
		step0.TargetGO = GameObject.Find("Carrier");
		step0.Distance = 1000;
		step0.MessageBriefing = Localization.Get("msg_takeoffcarrier");
		step0.Message = TextMessageEntity.CreateLocalized("msg_takeoffcarrier", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		Steps.Add(step0);

		LevelStep step2 = new LevelStep_FlyTo();
		step2.TargetName = "ARP3";
		step2.TargetGO = GameObject.Find("ARP3");
		step2.Distance = 3000;
		step2.Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		step2.AudioClipName = "flytotarget";
		Steps.Add(step2);

		// step3 is typed as LevelStep_LandingAirbase, so its later reuse for ARP1 must also be a
		// landing step.
		LevelStep_LandingAirbase step3 = new LevelStep_LandingAirbase();
		step3.TargetGO = GameObject.Find("ARP3");
		step3.TargetName = "ARP3";
		step3.MessageBriefing = Localization.Get("msg_level3mission02_01");
		step3.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		Steps.Add(step3);
		
		secondTakeOff = new LevelStep_TakeOff();
		secondTakeOff.TargetName = "ARP3";
		secondTakeOff.TargetGO = GameObject.Find("ARP3");
		// This takeoff has no StartPosition or StartAngle, unlike the tag-based takeoffs in other
		// missions. Its only briefing-related text is this radio message.
		secondTakeOff.Message = TextMessageEntity.CreateLocalized("msg_level5mission02_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		secondTakeOff.Distance = 1000;
		Steps.Add(secondTakeOff);

		// A fresh object is assigned here. The ARP3 fly-to step stored earlier in Steps stays
		// unchanged.
		step2 = new LevelStep_FlyTo();
		step2.TargetName = "ARP1";
		step2.TargetGO = GameObject.Find("ARP1");
		step2.Distance = 3000;
		step2.Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		step2.AudioClipName = "flytotarget";
		Steps.Add(step2);

		// Same pattern for the final landing: a new instance for ARP1, which, unlike the ARP3
		// landing, also has an audio clip.
		step3 = new LevelStep_LandingAirbase();
		step3.TargetGO = GameObject.Find("ARP1");
		step3.TargetName = "ARP1";
		step3.MessageBriefing = Localization.Get("msg_landonairbase");
		step3.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		step3.AudioClipName = "landairbase";
		Steps.Add(step3);
    }
}
