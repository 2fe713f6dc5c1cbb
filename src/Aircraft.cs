using UnityEngine;

/// <summary>
/// The player's aircraft and its flight model (plain but real). Each fixed step: the thrust
/// comes from the engines (EnginesManager; no fuel, no thrust), the drag grows with the
/// square of the speed by CoefficienteAerodinamica (plus gear and airbrake), the
/// maximum lift by (speed / StallSpeed)^2 and CoefficientePortanzaFlap; below the
/// stall speed the lift does not hold the weight and the nose drops. The wheels (Wheel) call
/// Atterraggio on contact; the hook (Hook) calls AgganciatoCavo. Speeds in m/s, angles in
/// degrees, Altitude is the height above sea level (y).
/// </summary>
public class Aircraft : ReplayObject
{
	const float g = 9.81f;
	/// <summary>
	/// Drag per unit of coefficient: at 330 m/s a coefficient of 2.8 slows by 12 m/s^2.
	/// </summary>
	const float dragScale = 0.00004f;
	/// <summary>
	/// Layers of the terrain, the runway and the deck (13 and 15), as in the rest of the game.
	/// </summary>
	const int groundLayers = 1 << 13 | 1 << 15;
	/// <summary>
	/// Wind speed at full strength (Level.SettingsWind 1), m/s.
	/// </summary>
	const float maxWind = 20;

	#region Aircraft parameters (prefab)
	/// <summary>
	/// Thrust acceleration at full power, m/s^2.
	/// </summary>
	public float MaxThrust = 12;
	public float StallSpeed = 80;
	public float CoefficienteAerodinamica = 2.8f;
	public float CoefficientePortanzaFlap;
	public float GearDrag = 1;
	public float AirbrakeDrag = 6;
	/// <summary>
	/// Deceleration of the wheel brakes (on the ground the airbrake also brakes the wheels), m/s^2.
	/// </summary>
	public float WheelBrake = 8;
	public float InitialFuel = 4000;
	/// <summary>
	/// Fuel burnt per second at full power.
	/// </summary>
	public float FuelConsumption = 6;
	/// <summary>
	/// Maximum sink rate at touchdown, m/s; beyond it the landing is a hard one.
	/// </summary>
	public float MaxLandingVerticalSpeed = 5;
	/// <summary>
	/// Deceleration of the arresting wire, m/s^2.
	/// </summary>
	public float ArrestDeceleration = 25;
	public float PitchRate = 30;
	public float RollRate = 90;
	public bool ExponentialThrottle = true;
	public bool HookEnabled;
	/// <summary>
	/// Point of the hook where the wire catches.
	/// </summary>
	public Transform Wire;
	#endregion

	#region State
	public eAereoState Stato = eAereoState.INVOLO;
	public eGearState LandingGearState = eGearState.DOWN;
	public float FuelLeft;
	public float Potenza;
	public float Airbrake;
	public float Flaps;
	public bool Vertical;
	public float Velocita;
	public Vector3 Velocity;
	public float Altitude;
	public bool Stallo;
	public bool Agganciato;
	public int WireNumber;
	/// <summary>
	/// The stick taken from the InputManager: AsseH roll (right +), AsseV pitch (nose up +).
	/// </summary>
	public float AsseH;
	public float AsseV;
	public GameObject goCarrierShip;
	public EnginesManager goEngineManager;
	#endregion

	float roll;
	float gearHeight;
	bool onGround;
	bool sea;
	bool started;
	bool frozen;
	bool onCatapult;
	float touchdownSink;
	float catapultSpeed;
	float catapultAcceleration;
	float cleanStallSpeed;
	float cleanDrag;
	Vector3 lastReplayPosition;
	float lastReplayTime;

	void Awake()
	{
		goEngineManager = GetComponentInChildren<EnginesManager>();
		goCarrierShip = GameObject.Find("Carrier");
		FuelLeft = InitialFuel;
		cleanStallSpeed = StallSpeed;
		cleanDrag = CoefficienteAerodinamica;

		// The resting height of the root above the ground is set by the lowest wheel.
		foreach (WheelCollider wheel in GetComponentsInChildren<WheelCollider>())
			gearHeight = Mathf.Max(gearHeight, wheel.radius - transform.InverseTransformPoint(wheel.transform.position).y);
	}

	protected override void Start()
	{
		base.Start();
		SetFlaps(0);
		if (!HookEnabled)
			MeshHelper.HideMesh(Wire);
	}

	/// <summary>
	/// Stores the flaps; the aircraft types then set the stall speed, drag and lift of their
	/// band. Here a generic rule for the types without a class: 40 degrees lower the stall speed by
	/// 10%, triple the drag and add 0.2 of lift.
	/// </summary>
	public virtual void SetFlaps(float Value)
	{
		Flaps = Value;
		StallSpeed = cleanStallSpeed * (1 - Value / 400f);
		CoefficienteAerodinamica = cleanDrag * (1 + Value / 20f);
		CoefficientePortanzaFlap = Value / 200f;
	}

	protected virtual void FixedUpdate()
	{
		if (Master.Replay || Stato == eAereoState.ESPLOSO || Stato == eAereoState.COLLISIONETERRA)
			return;

		// Outside play the aircraft holds still and keeps its speed for when play resumes.
		if (Master.GameState != eGameState.PLAYING)
		{
			if (!frozen)
			{
				Velocity = rigidbody.velocity;
				rigidbody.velocity = Vector3.zero;
				frozen = true;
			}
			return;
		}
		if (frozen)
		{
			rigidbody.velocity = Velocity;
			frozen = false;
		}

		float dt = Time.deltaTime;
		float groundY = GroundHeight();

		if (!started)
			StartFlight(groundY);

		ReadControls();

		// Joints and the catapult act on the body between steps, so the step starts from it.
		Velocity = rigidbody.velocity;

		EnginesManager.EnginePowerResult power = goEngineManager.getPowerFactor();
		float thrust = MaxThrust * power.powerFactor;
		if (FuelLeft > 0)
			FuelLeft -= FuelConsumption * power.powerFactor * dt;

		Attitude(dt);
		Vector3 fwd = transform.forward;
		Vector3 up = transform.up;
		Vector3 right = transform.right;
		float f = Vector3.Dot(Velocity, fwd);
		float u = Vector3.Dot(Velocity, up);
		float s = Vector3.Dot(Velocity, right);

		float coefficient = CoefficienteAerodinamica + AirbrakeDrag * Airbrake;
		if (LandingGearState != eGearState.UP)
			coefficient += GearDrag;
		float drag = dragScale * coefficient * f * Mathf.Abs(f);

		float liftMax = Mathf.Min(g * (f / StallSpeed) * (f / StallSpeed) * (1 + CoefficientePortanzaFlap), 7 * g);
		// The wing gives what keeps the path on the nose, as far as the speed allows.
		float lift = Mathf.Clamp(g * up.y - 2 * u, -liftMax, liftMax);
		Stallo = !onGround && f < StallSpeed;

		// Hovering, the thrust points up and the air slows the aircraft down.
		Vector3 acceleration = Vertical
			? new Vector3(0, -g, 0) + up * thrust - Velocity * 0.5f
			: new Vector3(0, -g, 0) + fwd * (thrust - drag) + up * lift - right * (2 * s);
		Velocity += acceleration * dt;

		// A banked wing turns the flight path.
		if (!onGround && f > 20)
			transform.Rotate(0, Mathf.Rad2Deg * lift * Mathf.Sin(roll * Mathf.Deg2Rad) / f * dt, 0, Space.World);
		// In the air the level's wind carries the aircraft along the wind's heading.
		if (!onGround)
			transform.position += Quaternion.Euler(0, Level.ActiveLevel.SettingsWindDirection, 0) * Vector3.forward * (Level.ActiveLevel.SettingsWind * maxWind * dt);

		Ground(groundY, dt);

		Velocita = Velocity.magnitude;
		Altitude = transform.position.y;
		rigidbody.velocity = Velocity;
	}

	/// <summary>
	/// Before the first step of play: an aircraft whose wheels touch stays on the ground (on the
	/// carrier's deck the catapult holds it until the launch), one in the air starts at one and a half
	/// times the stall speed.
	/// </summary>
	void StartFlight(float groundY)
	{
		started = true;
		WheelHit hit;
		foreach (WheelCollider wheel in GetComponentsInChildren<WheelCollider>())
		{
			if (wheel.GetGroundHit(out hit))
			{
				onGround = true;
				Atterraggio(hit.collider);
				onCatapult = Stato == eAereoState.INPONTE;
				break;
			}
		}
		if (onGround)
			transform.position = new Vector3(transform.position.x, groundY + gearHeight, transform.position.z);
		else
		{
			Stato = eAereoState.INVOLO;
			rigidbody.velocity = transform.forward * StallSpeed * 1.5f;
		}
	}

	void ReadControls()
	{
		InputManager input = InputManager.ActiveInputManager;
		Potenza = input.Potenza;
		Airbrake = input.Airbrake;
		LandingGearState = input.StatoLandingGear;
		if (input.Flaps != Flaps)
			SetFlaps(input.Flaps);
		goEngineManager.setAveragePowerRequested(Potenza);

		AsseH = input.AsseH;
		AsseV = input.AsseV;
	}

	/// <summary>
	/// Pitch and roll from the controls. On the ground there is no roll, the nose rises only near the
	/// stall speed and AsseH steers the nose wheel. Stalled, the nose drops.
	/// </summary>
	void Attitude(float dt)
	{
		// The attitude is taken from the transform, so whoever places the aircraft turns it too.
		Vector3 angles = transform.eulerAngles;
		float pitch = -Mathf.DeltaAngle(0, angles.x);
		float heading = angles.y;
		roll = -Mathf.DeltaAngle(0, angles.z);
		float f = Vector3.Dot(Velocity, transform.forward);
		if (onGround)
		{
			roll = 0;
			if (f > StallSpeed * 0.8f)
				pitch += AsseV * PitchRate * dt;
			pitch = Mathf.Clamp(pitch, 0, 15);
			heading += AsseH * 20 * dt * Mathf.Clamp01(f / 10);
		}
		else
		{
			pitch = Mathf.Clamp(pitch + AsseV * PitchRate * dt, -89, 89);
			roll = Mathf.Clamp(roll + AsseH * RollRate * dt, -85, 85);
			// Stalled, the nose drops until it is 10 degrees below the flight path.
			if (Stallo && pitch > Mathf.Asin(Mathf.Clamp(Velocity.y / Mathf.Max(Velocity.magnitude, 1), -1, 1)) * Mathf.Rad2Deg - 10)
				pitch -= 15 * dt;
		}
		transform.eulerAngles = new Vector3(-pitch, heading, -roll);
	}

	/// <summary>
	/// Contact with the ground. The sea at any contact is a collision; at the first contact also gear not down, a wing or the nose
	/// touching, or inside the terrain (a slope hit head-on) is a collision; the last sink
	/// rate is kept for Atterraggio. On the ground the aircraft rests on its wheels, rolls, brakes and stops on the wire.
	/// </summary>
	void Ground(float groundY, float dt)
	{
		float bottom = transform.position.y - gearHeight;
		if (bottom > groundY + 0.05f)
		{
			// The wheels may reach the ground before the body does: they take this sink rate.
			touchdownSink = -Velocity.y;
			onGround = false;
			catapultSpeed = 0;
			if (Stato != eAereoState.INVOLO && bottom > groundY + 3)
			{
				Stato = eAereoState.INVOLO;
				Agganciato = false;
			}
			return;
		}
		if (Velocity.y > 0.5f && bottom > groundY - 0.05f)
		{
			onGround = false;
			return;
		}

		if (!onGround || sea)
		{
			touchdownSink = -Velocity.y;
			if (sea || LandingGearState != eGearState.DOWN || Mathf.Abs(roll) > 25 || Mathf.DeltaAngle(0, transform.eulerAngles.x) > 10 || groundY - bottom > 2)
			{
				crash(eAereoState.COLLISIONETERRA, "msg_crash");
				return;
			}
			onGround = true;
		}

		transform.position = new Vector3(transform.position.x, groundY + gearHeight, transform.position.z);
		// The wheels keep the aircraft rolling along its heading.
		Vector3 flat = new Vector3(transform.forward.x, 0, transform.forward.z).normalized;
		float f = Vector3.Dot(Velocity, flat);
		float rise = Mathf.Max(Velocity.y, 0);

		float slowing = 0.3f + WheelBrake * Airbrake;
		if (Agganciato)
			slowing += ArrestDeceleration;
		if (catapultSpeed > 0)
		{
			slowing = 0;
			f += catapultAcceleration * dt;
			if (f >= catapultSpeed)
				catapultSpeed = 0;
		}
		f = f > 0 ? Mathf.Max(f - slowing * dt, 0) : Mathf.Min(f + slowing * dt, 0);
		if (onCatapult)
			f = 0;

		Velocity = flat * f + new Vector3(0, rise, 0);

		// Stopped on the deck without a wire, it has landed on wire 0.
		if ((Agganciato || Stato == eAereoState.INPONTE && !onCatapult && catapultSpeed == 0) && f < 0.5f)
		{
			Velocity = Vector3.zero;
			Stato = eAereoState.APPONTATO;
		}
	}

	float GroundHeight()
	{
		RaycastHit hit;
		sea = !Physics.Raycast(new Ray(transform.position + Vector3.up * 5, Vector3.down), out hit, 5000, groundLayers);
		// Nothing below: the sea, at height 0.
		return sea ? 0 : hit.point.y;
	}

	/// <summary>
	/// Called by the wheels on every contact: the first time after flight it decides whether the contact is
	/// on the carrier's deck or on the ground, or whether the descent was too hard.
	/// </summary>
	public void Atterraggio(Collider other)
	{
		if (Stato != eAereoState.INVOLO)
			return;
		if (touchdownSink > MaxLandingVerticalSpeed)
		{
			crash(eAereoState.COLLISIONETERRA, "msg_hardlanding");
			return;
		}
		Stato = OnCarrier(other.transform) ? eAereoState.INPONTE : eAereoState.ATERRA;
	}

	bool OnCarrier(Transform t)
	{
		for (; t != null; t = t.parent)
			if (goCarrierShip != null && t == goCarrierShip.transform)
				return true;
		return false;
	}

	/// <summary>
	/// The hook caught wire wireNumber: the wire brakes the aircraft until it stops.
	/// </summary>
	public virtual void AgganciatoCavo(int wireNumber)
	{
		if (Agganciato)
			return;
		Agganciato = true;
		WireNumber = wireNumber;
	}

	/// <summary>
	/// The catapult releases the aircraft and pushes it along the nose up to the launch speed.
	/// </summary>
	public void Catapulta(float speed, float acceleration)
	{
		onCatapult = false;
		catapultSpeed = speed;
		catapultAcceleration = acceleration;
	}

	/// <summary>
	/// End of the flight (for example a nearby explosion); reason is the key of the end message.
	/// </summary>
	public void Collisione(string reason)
	{
		crash(eAereoState.ESPLOSO, reason);
	}

	void crash(eAereoState state, string reason)
	{
		if (Stato == eAereoState.ESPLOSO || Stato == eAereoState.COLLISIONETERRA)
			return;
		Stato = state;
		Velocity = Vector3.zero;
		Velocita = 0;
		rigidbody.velocity = Vector3.zero;
		rigidbody.isKinematic = true;
		AddPendingReplayEvents("explosion");
		Level.ActiveLevel.EndMessage = reason;
		Level.ActiveLevel.GameOver();
	}

	/// <summary>
	/// On pause the replay stops the aircraft's sounds; on resume it restarts them.
	/// </summary>
	public void ReplayPauseChanged(bool paused)
	{
		foreach (AudioSource source in GetComponentsInChildren<AudioSource>())
		{
			if (paused)
				source.Pause();
			else
				source.Play();
		}
	}

	public override ObjectFrame RecordReplayFrame()
	{
		ObjectFrameAircraft frame = new ObjectFrameAircraft();
		Record(frame);
		frame.StatoAereo = Stato;
		frame.AsseH = AsseH;
		frame.AsseV = AsseV;
		frame.Potenza = Potenza;
		frame.Airbrake = Airbrake;
		frame.Vertical = Vertical;
		frame.HookVisible = HookEnabled;
		frame.GearState = LandingGearState;
		frame.Agganciato = Agganciato;
		frame.Flaps = Flaps;
		return frame;
	}

	/// <summary>
	/// At the start of the replay the body becomes kinematic: only the frames move it.
	/// </summary>
	public override void InitReplay(ObjectFrame Frame)
	{
		rigidbody.velocity = Vector3.zero;
		rigidbody.isKinematic = true;
		Velocita = 0;
		Velocity = Vector3.zero;
		SetFrame(Frame as ObjectFrameAircraft);
	}

	public override void SetReplayFrame(ObjectFrame Frame)
	{
		// Speed comes from the distance between frames over the time between them.
		float elapsed = Time.timeSinceLevelLoad - lastReplayTime;
		if (elapsed > 0)
		{
			Velocity = (Frame.Position - lastReplayPosition) / elapsed;
			Velocita = Velocity.magnitude;
		}
		SetFrame(Frame as ObjectFrameAircraft);
	}

	void SetFrame(ObjectFrameAircraft frame)
	{
		base.SetReplayFrame(frame);
		lastReplayPosition = frame.Position;
		lastReplayTime = Time.timeSinceLevelLoad;
		Altitude = frame.Position.y;
		Stato = frame.StatoAereo;
		AsseH = frame.AsseH;
		AsseV = frame.AsseV;
		Potenza = frame.Potenza;
		Airbrake = frame.Airbrake;
		Vertical = frame.Vertical;
		LandingGearState = frame.GearState;
		Agganciato = frame.Agganciato;
		Flaps = frame.Flaps;
		if (frame.HookVisible)
			MeshHelper.ShowMesh(Wire);
		else
			MeshHelper.HideMesh(Wire);
		goEngineManager.setAveragePowerRequested(Potenza);
	}
}
