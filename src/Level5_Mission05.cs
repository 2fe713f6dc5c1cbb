/*
 * Builds an M29 mission in stormy overcast with a cut fuel load. The player launches from the
 * carrier alongside F182 ("RED2"), follows it, runs a reconnaissance pass on "SAM", flies to
 * "ARP1" and lands. Awake places F182 on the carrier deck, appends the steps in play order, and
 * schedules startF182 six seconds later. Start schedules a one-second-delayed fuel override. The
 * follow, reconnaissance and fly-to steps share an AltLimit of 165; the final landing sets none.
 * FollowCompleted lets code elsewhere end the follow step.
 */
using UnityEngine;

public class Level5_Mission05 : Level_Mission
{
	/// <summary>
	/// Set through the Unity Inspector; Awake places it and startF182 launches it, while the steps
	/// look it up by the scene name "F182".
	/// </summary>
	public GameObject F182;

	public override string AircraftModel
	{
		get
		{
			return "M29";
		}
	}
	
	protected override void LoadWeatherSet ()
	{
		string sWeatherSet = "WeatherSets/OVERCAST";
		SettingsWind = 1f;
		SettingsWindDirection = Random.Range(0, 259);
		SettingsClouds = 1f;
		SettingsFog = 0.7f;
		// This is the only mission here that turns SettingsStorm on, while it leaves rain off.
		SettingsStorm = true;
		SettingsRain = false;
		Instantiate(Resources.Load(sWeatherSet));
	}

	protected override void Awake()
	{
		base.Awake();
		
		BriefingText = Localization.Get("msg_level5mission05_00");

		// Uses ActiveAircraft.goCarrierShip right after base.Awake, so both must already be set by
		// then. F182 is placed at a fixed offset and rotation relative to the carrier transform.
		F182.GetComponent<TrajectoryControllerAircraft>().SetPosition(ActiveAircraft.goCarrierShip.transform, new Vector3(15.61F, 22.47F, 70.0F), new Vector3(0F, -5f, 0F));
		
		Steps.Add(new LevelStep_TakeOffCarrier());
		Steps[Steps.Count - 1].TargetName = "RED2";
		// The launch step's target is F182 itself, named "RED2", rather than the carrier.
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("F182");
		Steps[Steps.Count - 1].Distance = 1000;
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level5mission05_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		Steps[Steps.Count - 1].AudioClipName = "takeoffcarrier";
		
		Steps.Add(new LevelStep_Follow());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("F182");
		Steps[Steps.Count - 1].TargetName = "RED2";
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_followred2");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level5mission05_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		Steps[Steps.Count - 1].Distance = 3000;
		// AltLimit 165 is repeated on each later step except the landing. A change here has to be
		// repeated there to stay consistent.
		Steps[Steps.Count - 1].AltLimit = 165;


		LevelStep step2 = new LevelStep_Recoinssance();
		step2.TargetName = "SAM";
		step2.TargetGO = GameObject.Find("SAM");
		step2.Distance = 2000;
		step2.AltLimit = 165;
		step2.MessageBriefing = Localization.Get("msg_level5mission05_03");
		step2.Message = TextMessageEntity.CreateLocalized("msg_approachrecord", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		step2.AudioClipName = "approachrecord";
		Steps.Add(step2);

		LevelStep step3 = new LevelStep_FlyTo();
		step3.TargetGO = GameObject.Find("ARP1");
		step3.TargetName = "ARP1";
		step3.Message = TextMessageEntity.CreateLocalized("msg_flytoairbase", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		step3.Distance = 5000;
		step3.AltLimit = 165;
		step3.AudioClipName = "flyairbase";
		Steps.Add(step3);
		
		// Configured through Steps[Steps.Count-1], which is the landing step just appended.
		Steps.Add(new LevelStep_LandingAirbase());
		Steps[Steps.Count-1].TargetGO = GameObject.Find("ARP1");
		Steps[Steps.Count-1].TargetName = "ARP1";
		Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_landonairbase");
		Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1, false, null, string.Empty);
		Steps[Steps.Count-1].AudioClipName = "landairbase";

		// Invoke runs startF182 six seconds after Awake, so F182 stays on the deck at first.
		Invoke("startF182", 6);
	}

	protected override void Start()
    {
		base.Start();
		// Runs set one second after Start, once the base start-up has run.
		Invoke("set", 1);
	}
	private void set()
	{
		Level.ActiveLevel.ActiveAircraft.FuelLeft = 4000;
		// Fuel is stored as a share of the initial load: 4000 divided by
		// ActiveAircraft.InitialFuel.
		StateManager.ActiveStateManager.FuelLeft = ActiveAircraft.FuelLeft/ActiveAircraft.InitialFuel;
		foreach (GUIFuel g in Gui.GetComponentsInChildren<GUIFuel>())
			g.UpdateImmediate();
	}

	private void FollowCompleted()
	{
		// Completes the follow step only while it is current; at any other step this does nothing.
		if (CurrentStep is LevelStep_Follow)
		{
			(CurrentStep as LevelStep_Follow).Complete();
		}
	}

	private void startF182()
	{
		F182.GetComponent<TrajectoryControllerAircraft>().SetNextTarget(0);
		// Points F182 at trajectory target 0 and launches it through SetLaunch(100), where
		// Level5_Mission03 calls SetTargetSpeed instead.
		F182.GetComponent<TrajectoryControllerAircraft>().SetLaunch(100);
	}
}
