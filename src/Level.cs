using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Base of every level: sets up weather, the player's aircraft, cameras, GUI and controls, runs
/// the Steps in order (message, radio clip and radar target on each), keeps the flight statistics
/// and ends the level in Win or GameOver.
/// The scene must hold "CameraGroup" with "MainCamera" below it, "CockpitCamera",
/// "AircraftCamera" (each with a Camera), and for carrier starts "Carrier" with a "TakeoffTag".
/// The HUD (with GUIMessage and AudioRadio), shadow and controls come from Resources/Level.
/// </summary>
public class Level : MonoBehaviour
{
	public static Level ActiveLevel;

	/// <summary>Start of a level whose first step is no take-off (set by the scene or before base.Awake).</summary>
	public float StartX;
	public float StartZ;
	public float StartRotationY;

	public string BriefingText = string.Empty;
	public bool IsTutorial;
	public string NextLevel = string.Empty;
	public string EndMessage = string.Empty;

	public float SettingsWind;
	public float SettingsWindDirection;
	public float SettingsClouds;
	public float SettingsFog;
	public bool SettingsStorm;
	public bool SettingsRain;
	public bool SettingsSnow;

	public List<LevelStep> Steps = new List<LevelStep>();
	public LevelStep CurrentStep;

	public Aircraft ActiveAircraft;
	public AircraftItem AircraftItem;
	public GameObject ActiveCarrier;
	public GameObject MainCamera;
	public GameObject CockpitCamera;
	public GameObject AircraftCamera;
	public GameObject CameraGroup;
	public GameObject Shadow;
	public GameObject Gui;
	public GUIMessage GUIMessage;
	public AudioRadio Radio;
	public GameObject Controls;
	public int CameraView;

	public Dictionary<string, SingleControlManager> SingleControls = new Dictionary<string, SingleControlManager>();
	public List<TargetTag> TargetTags = new List<TargetTag>();
	public TargetTag RadarCurrentWaypoint;
	public List<GameObject> ReplayObjectList = new List<GameObject>();
	public List<string> AchievementsUnlocked = new List<string>();

	public float LevelTime;
	public float SpeedMax;
	public float SpeedAvg;
	public float AltitudeAvg;
	public float LandingSpeed;
	public float LandingVerticalSpeed;
	public bool NewRecord;

	protected int statSamples;
	protected bool wasFlying;
	protected float lastVerticalSpeed;

	/// <summary>The model loaded from Resources/Aircrafts; free flight flies the one chosen in the menu.</summary>
	public virtual string AircraftModel
	{
		get { return Master.Aircraft; }
	}

	protected virtual void Awake()
	{
		ActiveLevel = this;
		Master.GameState = eGameState.INTRO;
		IsTutorial = Master.SelectedLevelName.StartsWith("Tutorial");
		NextLevel = GetNextLevelName(Master.SelectedLevelName);

		LoadWeatherSet();

		// The level's own objects (trajectories, tags...) when a prefab of that name exists.
		Object levelObjects = Resources.Load(Master.SelectedLevelName);
		if (levelObjects != null)
			Instantiate(levelObjects);

		ActiveCarrier = GameObject.Find("Carrier");
		ActiveAircraft = ((GameObject)Instantiate(Resources.Load("Aircrafts/" + AircraftModel))).GetComponent<Aircraft>();
		AircraftItem = Master.Aircrafts.FirstOrDefault(a => a.ID == AircraftModel);

		MainCamera = GameObject.Find("MainCamera");
		CockpitCamera = GameObject.Find("CockpitCamera");
		AircraftCamera = GameObject.Find("AircraftCamera");
		CameraGroup = GameObject.Find("CameraGroup");

		Gui = (GameObject)Instantiate(Resources.Load("Level/Gui"));
		GUIMessage = Gui.GetComponentInChildren<GUIMessage>();
		// The radio is kept inactive in the prefab until its background clip is assigned.
		Radio = Gui.GetComponentsInChildren<AudioRadio>(true)[0];
		Radio.BackgroundRadio.clip = (AudioClip)Resources.Load("Audio/radiobackground");
		Radio.gameObject.SetActive(true);
		Shadow = (GameObject)Instantiate(Resources.Load("Level/Shadow"));

		foreach (TargetTag tag in FindObjectsOfType(typeof(TargetTag)))
		{
			if (tag.IsWaypoint)
				TargetTags.Add(tag);
		}
	}

	/// <summary>
	/// Places the aircraft and sets the camera view; the game stays frozen while the Start view
	/// (MenuMaster.FirstView in a level scene) is up, until MenuViewStart.StartLevel resumes it.
	/// </summary>
	protected virtual void Start()
	{
		PlaceAircraft();
		SetView(Master.CameraView);
		SetGUIEnabled(false);
		Time.timeScale = 0;
	}

	/// <summary>
	/// The first step decides the start: an airbase take-off at its StartPosition, a carrier
	/// take-off on the carrier's TakeoffTag, anything else 1000 m up at StartX/StartZ (the
	/// aircraft then starts flying by itself).
	/// </summary>
	protected void PlaceAircraft()
	{
		Transform aircraft = ActiveAircraft.transform;
		LevelStep first = Steps[0];
		if (first is LevelStep_TakeOffCarrier || first is LevelStep_TakeOffCarrierSetup)
		{
			Transform tag = FindGO(ActiveCarrier, "TakeoffTag").transform;
			aircraft.position = tag.position;
			aircraft.eulerAngles = new Vector3(0, tag.eulerAngles.y, 0);
		}
		else if (first is LevelStep_TakeOff)
		{
			aircraft.position = ((LevelStep_TakeOff)first).StartPosition;
			aircraft.eulerAngles = new Vector3(0, ((LevelStep_TakeOff)first).StartAngle, 0);
		}
		else
		{
			aircraft.position = new Vector3(StartX, 1000f, StartZ);
			aircraft.eulerAngles = new Vector3(0, StartRotationY, 0);
		}
	}

	/// <summary>
	/// "levelNMission0M" leads to mission M+1 and "TutorialN" to tutorial N+1 when the game has
	/// that level; other levels have no next level.
	/// </summary>
	protected static string GetNextLevelName(string levelName)
	{
		int i = levelName.IndexOf("Mission");
		string next = levelName.StartsWith("Tutorial") ? "Tutorial" + (int.Parse(levelName.Substring(8)) + 1)
			: i >= 0 ? levelName.Substring(0, i + 7) + (int.Parse(levelName.Substring(i + 7)) + 1).ToString("00")
			: null;
		return next != null && LevelClass(next) != null ? next : string.Empty;
	}

	/// <summary>
	/// The class that plays a level: "levelNMission0M" is LevelN_Mission0M, any other name X
	/// Level_X; null when the game has no such class.
	/// </summary>
	public static System.Type LevelClass(string levelName)
	{
		string name = levelName.StartsWith("level") ? "L" + levelName.Substring(1).Replace("Mission", "_Mission") : "Level_" + levelName;
		return typeof(Level).Assembly.GetType(name);
	}

	/// <summary>
	/// Weather from the Meteo view: fixed settings, or a random time of day and random values.
	/// Missions override it with their own weather.
	/// </summary>
	protected virtual void LoadWeatherSet()
	{
		string weatherSet;
		if (Master.WeatherEngine == "settings")
		{
			weatherSet = PlayerPrefs.GetString("weathertime", "day").ToUpper();
			SettingsClouds = PlayerPrefs.GetFloat("weatherclouds", 0.4f);
			SettingsFog = PlayerPrefs.GetFloat("weatherfog", 0);
			SettingsWind = PlayerPrefs.GetFloat("weatherwind", 0);
		}
		else
		{
			string[] sets = { "DAY", "DAWN", "NIGHT", "OVERCAST" };
			weatherSet = sets[Random.Range(0, sets.Length)];
			SettingsClouds = Random.Range(0f, 1f);
			SettingsFog = Random.Range(0f, 0.5f);
			SettingsWind = Random.Range(0f, 1f);
			SettingsRain = weatherSet == "OVERCAST" && Random.value > 0.5f;
		}
		SettingsWindDirection = Random.Range(0, 259);
		Instantiate(Resources.Load("WeatherSets/" + weatherSet));
	}

	/// <summary>
	/// Builds the controls for the mode chosen in the Start view, registers every
	/// SingleControlManager in SingleControls under its object's name and wires the launch and radar buttons.
	/// </summary>
	public virtual void InitMission()
	{
		StateManager.ActiveStateManager.ControlModeFull = Master.ControlModeFull;
		InstantiateControls();
		foreach (SingleControlManager control in Controls.GetComponentsInChildren<SingleControlManager>(true))
			SingleControls.Add(control.name, control);
		// The launch button fires the carrier's catapult.
		if (ActiveCarrier != null)
			FindGO(Controls, "LaunchButton").GetComponentsInChildren<UIButton>(true)[0].onClick.Add(new EventDelegate(ActiveCarrier.GetComponent<Carrier>(), "Launch"));
		// The radar button selects the next waypoint.
		FindGO(Controls, "RadarButton").GetComponentsInChildren<UIButton>(true)[0].onClick.Add(new EventDelegate(this, "NextWaypoint"));
	}

	/// <summary>Makes the waypoint after RadarCurrentWaypoint in TargetTags (the first after none or the last) the radar's; StateManager hands it to the radar and the target mark.</summary>
	public void NextWaypoint()
	{
		if (TargetTags.Count == 0)
			return;
		RadarCurrentWaypoint = TargetTags[(TargetTags.IndexOf(RadarCurrentWaypoint) + 1) % TargetTags.Count];
	}

	/// <summary>Full or reduced controls by StateManager.ControlModeFull; they stay hidden until the InGame view shows them.</summary>
	protected virtual void InstantiateControls()
	{
		Controls = (GameObject)Instantiate(Resources.Load(StateManager.ActiveStateManager.ControlModeFull ? "Level/ControlsFull" : "Level/ControlsSimple"));
	}

	public void StartMission()
	{
		InitMission();
		Master.GameState = eGameState.PLAYING;
		SetGUIEnabled(true);
		SetStep(0);
	}

	/// <summary>
	/// Makes Steps[StepIndex] current: its message and radio clip, and its target as the radar
	/// waypoint (StateManager follows CurrentStep by itself).
	/// </summary>
	public virtual void SetStep(int StepIndex)
	{
		CurrentStep = Steps[StepIndex];
		CurrentStep.Begin();

		if (CurrentStep.Message != null)
		{
			if (string.IsNullOrEmpty(CurrentStep.Message.text))
				GUIMessage.Stop();
			else
				GUIMessage.DisplayMessage(CurrentStep.Message.text, CurrentStep.Message.duration, CurrentStep.Message.delay);
		}
		if (!string.IsNullOrEmpty(CurrentStep.AudioClipName))
			Radio.AddAudioMessage(CurrentStep.AudioClipName);

		RadarCurrentWaypoint = CurrentStep.TargetGO != null ? CurrentStep.TargetGO.GetComponent<TargetTag>() : null;
		// The recon timer only shows (and only runs) on a reconnaissance step.
		foreach (GUITimeRec timer in Gui.GetComponentsInChildren<GUITimeRec>(true))
			timer.gameObject.SetActive(CurrentStep is LevelStep_Recoinssance);
	}

	protected virtual void FixedUpdate()
	{
		if (Master.GameState != eGameState.PLAYING)
			return;

		LevelTime += Time.deltaTime;
		UpdateStatistics();

		if (CurrentStep.IsCompleted())
		{
			CurrentStep.Accomplished = true;
			if (CurrentStep.IsLanding)
				AddLandingStatistic(true);
			Radio.AddAudioOkMessage();
			int next = Steps.IndexOf(CurrentStep) + 1;
			if (next == Steps.Count)
				Win();
			else
				SetStep(next);
			return;
		}

		string failure = CurrentStep.FailureMessage();
		// Without fuel the aircraft may still glide to the runway; it is lost once it stops elsewhere.
		if (failure == null && ActiveAircraft.FuelLeft <= 0 && ActiveAircraft.Velocita < LevelStep_LandingAirbase.StopSpeed)
			failure = "msg_fuelout";
		if (failure != null)
		{
			EndMessage = failure;
			GameOver();
		}
	}

	/// <summary>Max and average speed, average altitude, and the speeds at each touchdown.</summary>
	protected void UpdateStatistics()
	{
		statSamples++;
		SpeedMax = Mathf.Max(SpeedMax, ActiveAircraft.Velocita);
		SpeedAvg += (ActiveAircraft.Velocita - SpeedAvg) / statSamples;
		AltitudeAvg += (ActiveAircraft.Altitude - AltitudeAvg) / statSamples;

		bool flying = ActiveAircraft.Stato == eAereoState.INVOLO;
		if (wasFlying && !flying)
		{
			LandingSpeed = ActiveAircraft.Velocita;
			LandingVerticalSpeed = lastVerticalSpeed;
		}
		wasFlying = flying;
		lastVerticalSpeed = ActiveAircraft.Velocity.y;
	}

	/// <summary>Counts a landing for the Settings statistics: every attempt, and the successful ones per airbase or wire.</summary>
	protected void AddLandingStatistic(bool landed)
	{
		PlayerPrefs.SetInt("StatTotalLandings", PlayerPrefs.GetInt("StatTotalLandings", 0) + 1);
		if (!landed)
			return;
		string key = CurrentStep is LevelStep_LandingCarrier ? "StatLandingsWire" + ActiveAircraft.WireNumber : "StatLandingsAirbase";
		if (key != "StatLandingsWire0")
			PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + 1);
	}

	/// <summary>
	/// Ends the level won: unlocks the next level (MissionBox reads "locked_" + name), checks the
	/// achievements, stores the landing competition score, and opens the Win view.
	/// </summary>
	public virtual void Win()
	{
		if (Master.GameState != eGameState.PLAYING)
			return;
		Master.GameState = eGameState.WIN;

		if (!string.IsNullOrEmpty(NextLevel))
			PlayerPrefs.SetInt("locked_" + NextLevel, 1);
		CheckAchievements();
		if (Master.SelectedLevelName.Contains("LandingCompetition"))
			SaveCompetitionScore();

		Controls.SetActive(false);
		MenuMaster.instance.LoadView("Win");
	}

	/// <summary>
	/// Same score as the Win view: base points by wire (half in the fast competition) less 10 per
	/// second. The ten last scores are kept in LandScore1..10, the newest last.
	/// </summary>
	protected void SaveCompetitionScore()
	{
		int[] basePoints = { 3500, 5000, 7500, 10000, 5000 };
		int wire = ActiveAircraft.WireNumber;
		int points = wire < basePoints.Length ? basePoints[wire] : 0;
		if (Master.SelectedLevelName != "LandingCompetition")
			points /= 2;
		int score = Mathf.Max(0, points - Mathf.FloorToInt(LevelTime) * 10);

		int count = 0;
		while (count < 10 && PlayerPrefs.HasKey("LandScore" + (count + 1)))
			count++;
		if (count == 10)
		{
			for (int i = 1; i < 10; i++)
				PlayerPrefs.SetInt("LandScore" + i, PlayerPrefs.GetInt("LandScore" + (i + 1), 0));
			count = 9;
		}
		PlayerPrefs.SetInt("LandScore" + (count + 1), score);

		NewRecord = score > PlayerPrefs.GetInt("StatBestScore", 0);
		if (NewRecord)
			PlayerPrefs.SetInt("StatBestScore", score);
	}

	public virtual bool CheckAchievements()
	{
		return AchievementsUnlocked.Count > 0;
	}

	/// <summary>
	/// Ends the level lost (EndMessage tells why; a crash sets it from the aircraft) and opens the
	/// End view.
	/// </summary>
	public void GameOver()
	{
		if (Master.GameState != eGameState.PLAYING)
			return;
		Master.GameState = eGameState.GAMEOVER;
		if (CurrentStep.IsLanding)
			AddLandingStatistic(false);

		Controls.SetActive(false);
		MenuMaster.instance.LoadView("End");
	}

	/// <summary>Plays the next mission or tutorial in the same scene.</summary>
	public void LoadNextLevel()
	{
		Master.SelectedLevelName = NextLevel;
		MenuMaster.PlaySceneLevel(Application.loadedLevelName);
	}

	/// <summary>0 follows the aircraft from CameraGroup; 1 and 2 look from the aircraft's cockpit mount.</summary>
	public void SetView(int view)
	{
		CameraView = view;
		bool cockpit = view == 1 || view == 2;
		CockpitCamera.SetActive(cockpit);
		AircraftCamera.SetActive(cockpit);
		if (cockpit)
		{
			// The cockpit mount is part of the aircraft's prefab.
			ActiveAircraft.GetComponentInChildren<global::AircraftCamera>().Init();
		}
		else
		{
			MainCamera.transform.parent = CameraGroup.transform;
			MainCamera.transform.localPosition = Vector3.zero;
			MainCamera.transform.localEulerAngles = Vector3.zero;
		}
	}

	public void SetGUIEnabled(bool enabled)
	{
		Gui.SetActive(enabled);
	}

	/// <summary>The object named name anywhere below parent (inactive ones included).</summary>
	public static GameObject FindGO(GameObject parent, string name)
	{
		return Master.FindGO(parent.transform, name);
	}

	public virtual void InitReplay(int index) {}

	public virtual void StartReplay() {}

	public virtual void PlayPauseReplay() {}

	public virtual void StopReplay() {}

	public virtual void SetReplayCamera(int Index) {}

	public virtual void NextReplayCamera() {}
}
