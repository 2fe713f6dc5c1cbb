using UnityEngine;

/// <summary>
/// The pilot's requests, set by the on-screen controls, the keys and the tilt: throttle
/// (Potenza), flaps, airbrake, gear, stick and vertical mode. The active aircraft takes them over
/// at each of its physics steps; the vertical mode is handed to it at once. It also moves the
/// gear and the folding wings through their travel, pauses and resumes the game, and switches the
/// camera views.
/// </summary>
public class InputManager : MonoBehaviour
{
	public static InputManager ActiveInputManager;

	/// <summary>
	/// Throttle, 0 idle to 1 full power.
	/// </summary>
	public float Potenza;
	/// <summary>
	/// Flap angle in degrees: 0, 10, 15, 25 or 40.
	/// </summary>
	public float Flaps;
	/// <summary>
	/// Airbrake, 0 closed to 1 fully out.
	/// </summary>
	public float Airbrake;
	/// <summary>
	/// Stick across (roll), -1 full left to 1 full right.
	/// </summary>
	public float AsseH;
	/// <summary>
	/// Stick along (pitch), 1 pulled full back (nose up) to -1 pushed full forward (nose down).
	/// </summary>
	public float AsseV;

	public eGearState StatoLandingGear = eGearState.DOWN;
	/// <summary>
	/// Folding wings: DOWN spread for flight, UP folded.
	/// </summary>
	public eGearState StatoWings = eGearState.DOWN;
	/// <summary>
	/// The aircraft itself: UP in flight, DOWN on the ground or a deck (the gear may move only in
	/// flight).
	/// </summary>
	public eGearState StatoAereo
	{
		get { return Level.ActiveLevel.ActiveAircraft.Stato == eAereoState.INVOLO ? eGearState.UP : eGearState.DOWN; }
	}

	// Seconds the gear and the wings take from one end to the other.
	private const float GearTime = 5f;
	private const float WingsTime = 3f;
	// Keyboard stick: how fast it moves toward the held key and back to centre, per second.
	private const float StickRate = 3f;
	// Tilt (in g) from the calibrated neutral that gives full stick at sensitivity 0.
	private const float FullTilt = 0.5f;
	// Camera views: 0 outside, 1 and 2 in the cockpit.
	private const int ViewCount = 3;

	// 0 gear up to 1 gear down; 0 wings folded to 1 spread.
	private float gearPosition = 1;
	private float wingsPosition = 1;
	private Vector3 calibration;

	private void Awake()
	{
		ActiveInputManager = this;
	}

	private void Start()
	{
		Aircraft aircraft = Level.ActiveLevel.ActiveAircraft;
		Potenza = aircraft.Potenza;
		StatoLandingGear = aircraft.LandingGearState;
		gearPosition = StatoLandingGear == eGearState.DOWN || StatoLandingGear == eGearState.TOUP ? 1 : 0;
	}

	private void Update()
	{
		if (Master.Paused)
			return;

		if (Master.InputKeyboard)
		{
			AsseH = Mathf.MoveTowards(AsseH, KeyAxis(InputKeys.KeyStickLeft, InputKeys.KeyStickRight), StickRate * Time.deltaTime);
			AsseV = Mathf.MoveTowards(AsseV, KeyAxis(InputKeys.KeyStickForward, InputKeys.KeyStickBack), StickRate * Time.deltaTime);
		}
		else
		{
			// Device axes: x to the right and y up the screen, so rolling the device right raises
			// x and tipping its top away (stick forward) raises y. Sensitivity 1 halves the tilt
			// for full stick.
			Vector3 tilt = Input.acceleration - calibration;
			float scale = (1f + Master.Sensitivity) / FullTilt;
			AsseH = Mathf.Clamp(tilt.x * scale, -1f, 1f);
			AsseV = Mathf.Clamp(-tilt.y * scale, -1f, 1f);
		}

		StatoLandingGear = Travel(StatoLandingGear, ref gearPosition, GearTime);
		StatoWings = Travel(StatoWings, ref wingsPosition, WingsTime);
	}

	private static float KeyAxis(KeyCode negative, KeyCode positive)
	{
		float value = 0;
		if (Input.GetKey(negative))
			value -= 1;
		if (Input.GetKey(positive))
			value += 1;
		return value;
	}

	/// <summary>
	/// Moves a part travelling down or up by one frame; it arrives DOWN (position 1) or UP
	/// (position 0). A part reversed halfway goes back from where it is.
	/// </summary>
	private static eGearState Travel(eGearState state, ref float position, float time)
	{
		if (state == eGearState.TODOWN)
		{
			position = Mathf.MoveTowards(position, 1, Time.deltaTime / time);
			if (position >= 1)
				return eGearState.DOWN;
		}
		else if (state == eGearState.TOUP)
		{
			position = Mathf.MoveTowards(position, 0, Time.deltaTime / time);
			if (position <= 0)
				return eGearState.UP;
		}
		return state;
	}

	public void AnimLandingGearDown()
	{
		StatoLandingGear = eGearState.TODOWN;
		FlapsFollowGear(40);
	}

	public void AnimLandingGearUp()
	{
		StatoLandingGear = eGearState.TOUP;
		FlapsFollowGear(0);
	}

	/// <summary>
	/// The reduced controls have no flaps slider: the flaps follow the gear, 40 down and 0 up (as
	/// GUI_Gear_NGUI sets them at start).
	/// </summary>
	private void FlapsFollowGear(float flaps)
	{
		if (!StateManager.ActiveStateManager.ControlModeFull)
			Flaps = flaps;
	}

	public void AnimWingsDown()
	{
		StatoWings = eGearState.TODOWN;
	}

	public void AnimWingsUp()
	{
		StatoWings = eGearState.TOUP;
	}

	/// <summary>
	/// Vertical flight mode (hovering with the nozzles down) on or off.
	/// </summary>
	public void SetVertical(bool vertical)
	{
		Level.ActiveLevel.ActiveAircraft.Vertical = vertical;
	}

	/// <summary>
	/// The tilt the device has now becomes the neutral stick.
	/// </summary>
	public void SetCalibration()
	{
		calibration = Input.acceleration;
	}

	/// <summary>
	/// Stops the game's time and opens the Pause view.
	/// </summary>
	public void SetPaused()
	{
		Master.Paused = true;
		Time.timeScale = 0;
		MenuMaster.instance.LoadView("Pause");
	}

	/// <summary>
	/// Starts the game's time again and opens the InGame view.
	/// </summary>
	public void SetResumed()
	{
		Master.Paused = false;
		Time.timeScale = 1;
		MenuMaster.instance.LoadView("InGame");
	}

	/// <summary>
	/// The next camera view, after the last the first again.
	/// </summary>
	public void SetViewChanged()
	{
		SetView((Level.ActiveLevel.CameraView + 1) % ViewCount);
	}

	/// <summary>
	/// Back to the first camera view, the one outside.
	/// </summary>
	public void SetViewBase()
	{
		SetView(0);
	}

	private void SetView(int view)
	{
		Master.CameraView = view;
		Level.ActiveLevel.SetView(view);
	}

	/// <summary>
	/// Centres the camera that the player panned around the aircraft: with centre, the pan is
	/// dropped and the camera eases back to its rest pose.
	/// </summary>
	public void ResetView(bool centre)
	{
		if (centre)
		{
			Level.ActiveLevel.CameraGroup.GetComponent<CameraGroupReplayController>().SetPanAngle(Vector2.zero);
		}
	}
}
