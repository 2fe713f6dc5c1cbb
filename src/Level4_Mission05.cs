/*
 * Builds and runs a three-step F35 mission: take off from the "TakeoffTag" child of the "Street"
 * object, fly toward "Carrier", then land on it. LoadWeatherSet spawns the overcast weather prefab
 * and pins the scene fog to a fixed linear range. Awake fills Steps in the order they are played.
 * SetStep adds a storm prefab when play reaches the second step, then hands control to the base
 * class.
 */
using UnityEngine;

public class Level4_Mission05 : Level_Mission
{
	public override string AircraftModel
	{
		get
		{
			return "F35";
		}
	}
	
	protected override void LoadWeatherSet ()
	{
		string sWeatherSet = "WeatherSets/OVERCAST";
		SettingsWind = 0.8f;
		// The int overload of Random.Range excludes its upper bound, so the direction is a whole
		// number from 0 to 258.
		SettingsWindDirection = Random.Range(0, 259);
		SettingsClouds = 1f;
		SettingsFog = 1;
		SettingsStorm = false;
		SettingsRain = false;
		SettingsSnow = false;
		// Resources.Load looks the prefab up by path under a Resources folder, and Instantiate
		// clones it into the scene; a wrong path gives null and Instantiate then fails.
		Instantiate(Resources.Load(sWeatherSet));
		
		// In linear mode the fog starts at the camera and is at full strength at 3000 units, so
		// anything farther is hidden.
		RenderSettings.fogMode = FogMode.Linear;
		RenderSettings.fogStartDistance = 0;
		RenderSettings.fogEndDistance = 3000;
	}

	protected override void Awake()
	{
		base.Awake();

		BriefingText = Localization.Get("msg_level4mission05_00");

		// Looked up once and read twice by step1, for both the start position and the yaw used as
		// start heading.
		GameObject goTakeoffTag = Level.FindGO(GameObject.Find("Street"), "TakeoffTag");
		
		LevelStep_TakeOff step1 = new LevelStep_TakeOff();
		step1.TargetName = "HAN";
		step1.TargetGO = GameObject.Find("HAN");
		step1.MessageBriefing = Localization.Get("msg_level4mission05_01");
		step1.Message = TextMessageEntity.CreateLocalized("msg_level4mission05_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		step1.StartPosition = goTakeoffTag.transform.position;
		step1.StartAngle = goTakeoffTag.transform.eulerAngles.y;
		step1.Distance = 1000;
		step1.AudioClipName = "takeoffairbase";
		Steps.Add(step1);

		LevelStep_FlyTo step2 = new LevelStep_FlyTo();
		step2.TargetGO = GameObject.Find("Carrier");
		step2.TargetName = "CAR";
		step2.MessageBriefing = Localization.Get("msg_flytocarrier");
		step2.Message = TextMessageEntity.CreateLocalized("msg_flytocarrier", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		step2.Distance = 3000;
		step2.AudioClipName = "flycarrier";
		Steps.Add(step2);

		LevelStep_LandingCarrier step3 = new LevelStep_LandingCarrier();
		step3.TargetGO = GameObject.Find("Carrier");
		step3.TargetName = "CAR";
		step3.MessageBriefing = Localization.Get("msg_landoncarrier");
		step3.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		step3.AudioClipName = "landcarrier";
		Steps.Add(step3);
	}

	public override void SetStep (int StepIndex)
	{
		// If base.Awake leaves Steps empty, index 1 is the fly-to-carrier step; the storm is
		// spawned before base.SetStep runs.
		if (StepIndex == 1)
			Instantiate(Resources.Load("Scene/Storm"));
		base.SetStep (StepIndex);
	}
}
