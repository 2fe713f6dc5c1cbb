/*
 * Builds a five-step F4E mission at dawn: take off from airbase "ARP1", fly to "VLG", run a
 * reconnaissance pass over the same object, fly to "Carrier", then land on the carrier.
 * LoadWeatherSet only sets the light wind, cloud and fog values and spawns the dawn prefab. Unlike
 * the other steps here, Awake does not set its own fog distances. Awake appends the steps to Steps
 * in the order they are played. Each step pairs a localized briefing or radio message with a
 * GameObject found by name in the scene.
 */
using UnityEngine;

public class Level5_Mission01 : Level_Mission
{
	public override string AircraftModel
	{
		get
		{
			return "F4E";
		}
	}
	
	protected override void LoadWeatherSet ()
	{
		string sWeatherSet = "WeatherSets/DAWN";
		SettingsWind = 0.2f;
		// The int overload of Random.Range excludes 259, so the direction ranges from 0 to 258.
		SettingsWindDirection = Random.Range(0, 259);
		SettingsClouds = 0.3f;
		SettingsFog = 0.2f;
		SettingsStorm = false;
		SettingsRain = false;
		Instantiate(Resources.Load(sWeatherSet));
	}

	protected override void Awake()
	{
		base.Awake();
		
		BriefingText = Localization.Get("msg_level5mission01_00");

		// The "TakeoffTag" child of airbase "ARP1" fixes the start position and heading of step1.
		GameObject takeoffTag = FindGO(GameObject.Find("ARP1"), "TakeoffTag");

		LevelStep_TakeOff step1 = new LevelStep_TakeOff();
		step1.TargetName = "ARP1";
		step1.TargetGO = GameObject.Find("ARP1");
		step1.MessageBriefing = Localization.Get("msg_takeoffairbase");
		step1.Message = TextMessageEntity.CreateLocalized("msg_takeoffairbase", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		step1.StartPosition = takeoffTag.transform.position;
		step1.StartAngle = takeoffTag.transform.eulerAngles.y;
		step1.Distance = 1000;
		step1.AudioClipName = "takeoffairbase";
		Steps.Add(step1);

		// step2 is declared as the base LevelStep so the same variable can later hold a
		// LevelStep_Recoinssance. Rebinding it below creates a new object and leaves this fly-to
		// step already stored in Steps.
		LevelStep step2 = new LevelStep_FlyTo();
		step2.TargetName = "VLG";
		step2.TargetGO = GameObject.Find("VLG");
		step2.Distance = 3000;
		step2.Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		step2.AudioClipName = "flytotarget";
		Steps.Add(step2);

		// This step uses the same target, "VLG", as the fly-to step before it. It gets a smaller
		// Distance, a briefing text and its own "approachrecord" message and audio.
		step2 = new LevelStep_Recoinssance();
		step2.TargetName = "VLG";
		step2.TargetGO = GameObject.Find("VLG");
		step2.Distance = 2000;
		step2.MessageBriefing = Localization.Get("msg_level5mission01_01");
		step2.Message = TextMessageEntity.CreateLocalized("msg_approachrecord", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		step2.AudioClipName = "approachrecord";
		Steps.Add(step2);

		LevelStep_FlyTo step3 = new LevelStep_FlyTo();
		step3.TargetGO = GameObject.Find("Carrier");
		step3.TargetName = "CAR";
		step3.Message = TextMessageEntity.CreateLocalized("msg_flytocarrier", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		// This leg has the largest Distance in this mission, 5000 against 3000 for the earlier
		// fly-to step.
		step3.Distance = 5000;
		step3.AudioClipName = "flycarrier";
		Steps.Add(step3);

		// The last step reuses the "Carrier" object looked up for step3, finding it by name again.
		LevelStep_LandingCarrier step4 = new LevelStep_LandingCarrier();
		step4.TargetGO = GameObject.Find("Carrier");
		step4.TargetName = "CAR";
		step4.MessageBriefing = Localization.Get("msg_landoncarrier");
		step4.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		step4.AudioClipName = "landcarrier";
		Steps.Add(step4);
	}
}
