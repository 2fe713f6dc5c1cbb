using UnityEngine;

/// <summary>
/// What the HUD shows, refreshed every frame from the active aircraft and the current step's
/// target. Lengths in metres, speeds in metres per second, angles in degrees.
/// On a remote client nothing is refreshed here: the network writes these fields (and calls
/// SetTargetName) from the server's state.
/// </summary>
public class StateManager : MonoBehaviour
{
	public static StateManager ActiveStateManager;

	public Vector3 AircraftPosition;
	public Vector3 AircraftEulerAngles;
	public float Speed;
	public float Altitude;
	public float VerticalSpeed;
	/// <summary>
	/// Speed trend: the speed gained (negative: lost) in the next 10 seconds at the current
	/// acceleration.
	/// </summary>
	public float DeltaSpeed;
	/// <summary>
	/// Fuel left as a fraction of the initial fuel, 1 full, 0 empty.
	/// </summary>
	public float FuelLeft = 1;
	public bool Vertical;
	public float LevelTime;
	/// <summary>
	/// Full controls (flaps, gear and the rest on screen) or the reduced set in which the flaps
	/// follow the gear; the menu's choice until the level sets the one it plays with.
	/// </summary>
	public bool ControlModeFull;

	/// <summary>
	/// Name of the current target as shown to the pilot; empty when there is no target.
	/// </summary>
	public string TargetName = string.Empty;
	public Vector3 TargetPosition;
	public Vector3 TargetEulerAngles;
	public float TargetAlt;
	public float TargetSpeed;

	/// <summary>
	/// Instrument landing on an airbase landing step: 0 outside the approach, then 1 below, 2 on
	/// and 3 above the glide slope.
	/// </summary>
	public int ILSState;
	/// <summary>
	/// Carrier landing lights: -2 when the target is no carrier, -1 outside the approach, then 0
	/// low, 1 on and 2 high on the glide slope.
	/// </summary>
	public int IflolsState = -2;

	private const float AirbaseGlideSlope = 3f;
	private const float AirbaseApproachDistance = 15000f;
	private const float CarrierGlideSlope = 3.5f;
	private const float CarrierApproachDistance = 5000f;
	// Degrees either side of the glide slope that still count as on it.
	private const float GlideTolerance = 0.75f;
	// Half width of the approach cone: this many metres aside per metre before the touchdown point.
	private const float ApproachConeWidth = 0.2f;
	// Headings further than this from the runway's are no approach.
	private const float ApproachHeading = 45f;

	private LevelStep targetStep;
	private GameObject stepTargetGO;
	private GameObject targetObject;
	private string targetStepName;
	private TargetTag radarWaypoint;
	private Vector3 lastTargetPosition;
	private bool targetTracked;
	private float lastSpeed;
	private bool speedTracked;

	private void Awake()
	{
		ActiveStateManager = this;
		ControlModeFull = Master.ControlModeFull;
	}

	private void Update()
	{
		if (Network.isClient)
			return;

		Aircraft aircraft = Level.ActiveLevel.ActiveAircraft;
		AircraftPosition = aircraft.transform.position;
		AircraftEulerAngles = aircraft.transform.eulerAngles;
		Speed = aircraft.Velocita;
		Altitude = aircraft.Altitude;
		VerticalSpeed = aircraft.Velocity.y;
		FuelLeft = aircraft.FuelLeft / aircraft.InitialFuel;
		Vertical = aircraft.Vertical;
		LevelTime = Level.ActiveLevel.LevelTime;

		LevelStep step = Level.ActiveLevel.CurrentStep;
		string stepTargetName = step != null ? step.TargetName : string.Empty;
		GameObject stepTarget = step != null ? step.TargetGO : null;
		TargetTag waypoint = Level.ActiveLevel.RadarCurrentWaypoint;
		bool stepChanged = step != targetStep || stepTarget != stepTargetGO || stepTargetName != targetStepName;
		if (stepChanged)
		{
			targetStep = step;
			targetStepName = stepTargetName;
			stepTargetGO = stepTarget;
			SetTargetName(stepTargetName);
		}
		else if (waypoint != radarWaypoint && waypoint != null)
		{
			// The waypoint the radar button selects becomes the target the radar and HUD show.
			SetTargetName(waypoint.Name);
			targetObject = waypoint.gameObject;
		}
		if (stepChanged || waypoint != radarWaypoint)
		{
			radarWaypoint = waypoint;
			// The HUD's target mark follows the radar waypoint (a step without one hides it).
			if (waypoint != null)
			{
				foreach (GUITargetMark mark in Level.ActiveLevel.Gui.GetComponentsInChildren<GUITargetMark>(true))
					mark.SetTargetTag(waypoint);
			}
		}

		if (targetObject != null)
		{
			TargetPosition = targetObject.transform.position;
			TargetEulerAngles = targetObject.transform.eulerAngles;
			TargetAlt = TargetPosition.y;
		}
		else
		{
			TargetPosition = Vector3.zero;
			TargetEulerAngles = Vector3.zero;
			TargetAlt = 0;
			TargetSpeed = 0;
		}

		// A carrier is the target of a carrier landing step or one tagged with landing lights.
		TargetTag tag = targetObject != null ? targetObject.GetComponent<TargetTag>() : null;
		bool carrier = targetObject != null && (step is LevelStep_LandingCarrier || (tag != null && tag.HasIflols));
		IflolsState = carrier ? Approach(Touchdown(), CarrierGlideSlope, CarrierApproachDistance) - 1 : -2;
		ILSState = !carrier && targetObject != null && step is LevelStep_LandingAirbase ? Approach(RunwayTouchdown(), AirbaseGlideSlope, AirbaseApproachDistance) : 0;
	}

	/// <summary>
	/// Where a carrier's hook touches down: amid its arresting wires, at deck height (the target
	/// itself for one without wires).
	/// </summary>
	private Vector3 Touchdown()
	{
		CarrierWire[] wires = targetObject.GetComponentsInChildren<CarrierWire>();
		Vector3 sum = Vector3.zero;
		foreach (CarrierWire wire in wires)
			sum += wire.transform.position;
		return wires.Length > 0 ? sum / wires.Length : TargetPosition;
	}

	/// <summary>
	/// Where an airbase's glide slope meets its runway: the take-off point near the approach end
	/// (the target itself for one without).
	/// </summary>
	private Vector3 RunwayTouchdown()
	{
		GameObject takeoff = Level.FindGO(targetObject, "TakeoffTag");
		return takeoff != null ? takeoff.transform.position : TargetPosition;
	}

	/// <summary>
	/// Speeds are measured over physics steps, the steps the aircraft and the targets move in.
	/// </summary>
	private void FixedUpdate()
	{
		if (Network.isClient)
			return;

		float speed = Level.ActiveLevel.ActiveAircraft.Velocita;
		if (speedTracked)
		{
			DeltaSpeed = (speed - lastSpeed) / Time.deltaTime * 10f;
		}
		lastSpeed = speed;
		speedTracked = true;

		if (targetObject != null)
		{
			Vector3 position = targetObject.transform.position;
			if (targetTracked)
			{
				TargetSpeed = Vector3.Distance(position, lastTargetPosition) / Time.deltaTime;
			}
			lastTargetPosition = position;
			targetTracked = true;
		}
	}

	/// <summary>
	/// Makes name the current target: the current step's target object, or for a step that gives
	/// only a name, the scene object of that name. Its speed is measured anew, and the HUD's target
	/// labels (those marked with GUILabelTarget) show the name.
	/// </summary>
	public void SetTargetName(string name)
	{
		TargetName = name;
		LevelStep step = Level.ActiveLevel.CurrentStep;
		foreach (GUILabelTarget label in Level.ActiveLevel.Gui.GetComponentsInChildren<GUILabelTarget>(true))
			label.GetComponent<UILabel>().text = name;
		if (string.IsNullOrEmpty(name))
		{
			targetObject = null;
		}
		else if (step != null && step.TargetGO != null)
		{
			targetObject = step.TargetGO;
		}
		else
		{
			targetObject = GameObject.Find(name);
		}
		targetTracked = false;
		TargetSpeed = 0;
	}

	/// <summary>
	/// Where the aircraft is on the approach to the touchdown point, the target's heading being the
	/// landing direction: 0 outside the approach (behind the point, too far, aside or heading
	/// elsewhere), else 1 below, 2 on and 3 above the glide slope.
	/// </summary>
	private int Approach(Vector3 touchdown, float glideSlope, float approachDistance)
	{
		Vector3 offset = AircraftPosition - touchdown;
		float heading = TargetEulerAngles.y * Mathf.Deg2Rad;
		Vector3 landing = new Vector3(Mathf.Sin(heading), 0, Mathf.Cos(heading));
		Vector3 side = new Vector3(landing.z, 0, -landing.x);

		float before = -Vector3.Dot(offset, landing);
		if (before <= 0 || before > approachDistance)
			return 0;
		if (Mathf.Abs(Vector3.Dot(offset, side)) > before * ApproachConeWidth)
			return 0;
		if (Mathf.Abs(Mathf.DeltaAngle(AircraftEulerAngles.y, TargetEulerAngles.y)) > ApproachHeading)
			return 0;

		float angle = Mathf.Atan2(offset.y, before) * Mathf.Rad2Deg;
		if (angle < glideSlope - GlideTolerance)
			return 1;
		if (angle > glideSlope + GlideTolerance)
			return 3;
		return 2;
	}
}
