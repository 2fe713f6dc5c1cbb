/*
 * Builds an F4E escort mission on a clear day with fixed wind direction and a cut fuel load. The
 * player flies to the "F182" object, shown under the name "E767", follows it, then flies to "ARP2"
 * and lands. Setting the second step starts F182 moving along its trajectory. Start schedules a
 * one-second-delayed fuel override that also refreshes the fuel gauges. FollowCompleted ends the
 * follow step and supplies the landing step's briefing only at that point.
 */
using UnityEngine;

public class Level5_Mission03 : Level_Mission
{
	/// <summary>
	/// Set through the Unity Inspector as a public field. startF182 drives it, while the steps find
	/// their target by the scene name "F182".
	/// </summary>
	public GameObject F182;

	public override string AircraftModel
	{
		get
		{
			return "F4E";
		}
	}
	
	protected override void LoadWeatherSet ()
	{
		string sWeatherSet = "WeatherSets/DAY";
		SettingsWind = 0.4f;
		// Unlike the other missions, the wind direction here is fixed at 0 rather than random.
		SettingsWindDirection = 0;
		SettingsClouds = 0.2f;
		SettingsFog = 0.1f;
		SettingsStorm = false;
		SettingsRain = false;
		Instantiate(Resources.Load(sWeatherSet));
	}

	/// <summary>
	/// Kept as a field so FollowCompleted can set its MessageBriefing after Awake; Awake never sets
	/// it.
	/// </summary>
	private LevelStep_LandingAirbase airbaseLanding;

	protected override void Awake()
    {
		base.Awake();
		
		BriefingText = Localization.Get("msg_level5mission03_00");

		LevelStep_FlyTo step1 = new LevelStep_FlyTo();
		step1.TargetGO = GameObject.Find("F182");
		step1.TargetName = "E767";
		step1.MessageBriefing = Localization.Get("msg_level5mission03_01");
		step1.Message = TextMessageEntity.CreateLocalized("msg_level5mission03_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		step1.Distance = 3000;
		step1.AudioClipName = "flytotarget";
		Steps.Add(step1);

		// The step is added first and then set up through Steps[Steps.Count - 1], which is the
		// entry just added.
		Steps.Add(new LevelStep_Follow());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("F182");
		Steps[Steps.Count - 1].TargetName = "E767";
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level5mission03_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		Steps[Steps.Count - 1].Distance = 3000;

		LevelStep_FlyTo step2 = new LevelStep_FlyTo();
		step2.TargetGO = GameObject.Find("ARP2");
		step2.TargetName = "ARP2";
		step2.Message = TextMessageEntity.CreateLocalized("msg_level5mission03_03", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		step2.Distance = 5000;
		step2.AudioClipName = "flyairbase";
		Steps.Add(step2);

		airbaseLanding = new LevelStep_LandingAirbase();
		airbaseLanding.TargetGO = GameObject.Find("ARP2");
		airbaseLanding.TargetName = "ARP2";
		airbaseLanding.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		airbaseLanding.AudioClipName = "landairbase";
		Steps.Add(airbaseLanding);
	}

	protected override void Start()
    {
		base.Start();
		// Invoke calls set by name after one second, so the fuel override lands after Start and
		// not within the same frame.
		Invoke("set", 1);
	}
	private void set()
	{
		Level.ActiveLevel.ActiveAircraft.FuelLeft = 2500;
		// The state manager stores fuel as a share of the initial load, so after the override it
		// holds 2500 divided by InitialFuel.
		StateManager.ActiveStateManager.FuelLeft = ActiveAircraft.FuelLeft/ActiveAircraft.InitialFuel;
		// Each GUIFuel under Gui is refreshed at once, so the gauges show the cut fuel without
		// waiting for their own update.
		foreach (GUIFuel g in Gui.GetComponentsInChildren<GUIFuel>())
			g.UpdateImmediate();
	}

	public override void SetStep(int StepIndex)
	{
		// If base.Awake leaves Steps empty, index 1 is the follow step. F182 is started before
		// base.SetStep runs.
		if (StepIndex == 1)
			startF182();
		base.SetStep(StepIndex);
	}
	
	private void FollowCompleted()
	{
		// The type check limits this to when the follow step is current. Calls at any other time
		// do nothing.
		if (CurrentStep is LevelStep_Follow)
		{
			airbaseLanding.MessageBriefing = Localization.Get("msg_landonairbase");
			(CurrentStep as LevelStep_Follow).Complete();
		}
	}

	private void startF182()
	{
		// Sends F182 toward trajectory target 0 and asks for speed 100 from its
		// TrajectoryControllerAircraft.
		F182.GetComponent<TrajectoryControllerAircraft>().SetNextTarget(0);
		F182.GetComponent<TrajectoryControllerAircraft>().SetTargetSpeed(100);
	}
}
