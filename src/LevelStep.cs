using UnityEngine;

/// <summary>
/// One objective of a level. The level shows Message and plays AudioClipName when the step
/// starts, points the radar at TargetGO under TargetName, checks the step's rule every fixed
/// step and moves on when it is met. A plain LevelStep never ends by itself. Exceeding AltLimit
/// (when above 0) ends the level in game over.
/// </summary>
public class LevelStep
{
	public string TargetName = string.Empty;
	public GameObject TargetGO;
	public float Distance;
	public float AltLimit;
	public TextMessageEntity Message;
	public string MessageBriefing = string.Empty;
	public string AudioClipName = string.Empty;
	public bool Accomplished;

	public LevelStep() {}

	/// <summary>
	/// The tutorial form: the target is the scene object named targetName.
	/// </summary>
	public LevelStep(TextMessageEntity message, string targetName)
	{
		Message = message;
		TargetName = targetName;
		TargetGO = GameObject.Find(targetName);
	}

	protected Aircraft Aircraft
	{
		get { return Level.ActiveLevel.ActiveAircraft; }
	}

	protected float TargetDistance
	{
		get { return Vector3.Distance(Aircraft.transform.position, TargetGO.transform.position); }
	}

	/// <summary>Called by Level.SetStep when the step becomes current.</summary>
	public virtual void Begin() {}

	/// <summary>The step's rule, checked every fixed step while it is current.</summary>
	public virtual bool IsCompleted()
	{
		return false;
	}

	/// <summary>The localization key of the reason the level is lost, or null while it is not.</summary>
	public virtual string FailureMessage()
	{
		if (AltLimit > 0 && Aircraft.Altitude > AltLimit)
			return "msg_altitudelimit";
		return null;
	}

	public virtual bool IsLanding
	{
		get { return false; }
	}
}

/// <summary>
/// Airbase take-off: ends once airborne and Distance away from where the step began. As the
/// first step it gives the aircraft's start (StartPosition, yaw StartAngle).
/// </summary>
public class LevelStep_TakeOff : LevelStep
{
	public Vector3 StartPosition;
	public float StartAngle;
	protected Vector3 stepStart;

	public override void Begin()
	{
		stepStart = Aircraft.transform.position;
	}

	public override bool IsCompleted()
	{
		return Aircraft.Stato == eAereoState.INVOLO && Vector3.Distance(Aircraft.transform.position, stepStart) > Distance;
	}
}

/// <summary>
/// Catapult take-off: as the first step the aircraft starts on the carrier's TakeoffTag; ends
/// once airborne and Distance away from the start.
/// </summary>
public class LevelStep_TakeOffCarrier : LevelStep_TakeOff
{
}

/// <summary>
/// Places the aircraft on the carrier like LevelStep_TakeOffCarrier, then ends when its message
/// has been shown (delay + duration).
/// </summary>
public class LevelStep_TakeOffCarrierSetup : LevelStep_Message
{
}

/// <summary>Catapult launch: ends once airborne and Distance away from where the step began.</summary>
public class LevelStep_Launch : LevelStep_TakeOff
{
}

/// <summary>Ends when the aircraft is within Distance of the target.</summary>
public class LevelStep_FlyTo : LevelStep
{
	public LevelStep_FlyTo() {}

	public LevelStep_FlyTo(TextMessageEntity message, string targetName) : base(message, targetName) {}

	public override bool IsCompleted()
	{
		return TargetDistance < Distance;
	}
}

/// <summary>
/// Low flight under the radars: ends after timeLeft seconds; meanwhile exceeding AltLimit ends
/// the level, as on any step.
/// </summary>
public class LevelStep_FlyUnder : LevelStep
{
	public float timeLeft = 30f;

	public override bool IsCompleted()
	{
		timeLeft -= Time.deltaTime;
		return timeLeft <= 0;
	}
}

/// <summary>
/// Ends when Complete() is called (a trajectory trigger sends "FollowCompleted" to the level);
/// the level is lost if the aircraft falls more than Distance behind the leader.
/// </summary>
public class LevelStep_Follow : LevelStep
{
	protected bool completed;

	public void Complete()
	{
		completed = true;
	}

	public override bool IsCompleted()
	{
		return completed;
	}

	public override string FailureMessage()
	{
		if (Distance > 0 && TargetDistance > Distance)
			return "msg_targetlost";
		return base.FailureMessage();
	}
}

/// <summary>Never ends by itself; leaving through the pause view counts as a win.</summary>
public class LevelStep_FreeFlight : LevelStep
{
}

/// <summary>
/// Records the target: RecoinssanceTimeLeft counts down from 10 seconds while the aircraft is
/// within Distance; the step ends at 0.
/// </summary>
public class LevelStep_Recoinssance : LevelStep
{
	public float RecoinssanceTimeLeft;

	public override void Begin()
	{
		RecoinssanceTimeLeft = 10f;
	}

	public override bool IsCompleted()
	{
		if (TargetDistance < Distance)
			RecoinssanceTimeLeft = Mathf.Max(0f, RecoinssanceTimeLeft - Time.deltaTime);
		return RecoinssanceTimeLeft <= 0;
	}
}

/// <summary>Ends when the aircraft has stopped on the ground within Distance of the airbase.</summary>
public class LevelStep_LandingAirbase : LevelStep
{
	/// <summary>Below this speed (m/s) the aircraft counts as stopped.</summary>
	public const float StopSpeed = 3f;

	public LevelStep_LandingAirbase()
	{
		Distance = 3000f;
	}

	public LevelStep_LandingAirbase(TextMessageEntity message, string targetName) : base(message, targetName)
	{
		Distance = 3000f;
	}

	public override bool IsCompleted()
	{
		return Aircraft.Stato == eAereoState.ATERRA && Aircraft.Velocita < StopSpeed && TargetDistance < Distance;
	}

	public override bool IsLanding
	{
		get { return true; }
	}
}

/// <summary>Ends when the aircraft has stopped on the carrier deck (on a wire, or on none: wire 0).</summary>
public class LevelStep_LandingCarrier : LevelStep
{
	public override bool IsCompleted()
	{
		return Aircraft.Stato == eAereoState.APPONTATO;
	}

	public override bool IsLanding
	{
		get { return true; }
	}
}

/// <summary>Ends when the aircraft has stopped, on the ground or a deck, within Distance of the target.</summary>
public class LevelStep_LandingNear : LevelStep
{
	public override bool IsCompleted()
	{
		return (Aircraft.Stato == eAereoState.ATERRA || Aircraft.Stato == eAereoState.APPONTATO)
			&& Aircraft.Velocita < LevelStep_LandingAirbase.StopSpeed && TargetDistance < Distance;
	}

	public override bool IsLanding
	{
		get { return true; }
	}
}

/// <summary>Ends when the aircraft has stopped on the ground inside the hangar (within Distance of it).</summary>
public class LevelStep_LandingHangar : LevelStep_LandingNear
{
	public LevelStep_LandingHangar()
	{
		Distance = 50f;
	}
}

/// <summary>Ends when the aircraft passes the gate that is its TargetGO (Gate.cs calls Pass).</summary>
public class LevelStep_Gate : LevelStep
{
	protected bool passed;

	public void Pass()
	{
		passed = true;
	}

	public override bool IsCompleted()
	{
		return passed;
	}
}

/// <summary>Ends when its message has been shown (delay + duration seconds of game time).</summary>
public class LevelStep_Message : LevelStep
{
	protected float elapsed;

	public LevelStep_Message() {}

	public LevelStep_Message(TextMessageEntity message, string targetName) : base(message, targetName) {}

	public override void Begin()
	{
		elapsed = 0;
	}

	public override bool IsCompleted()
	{
		elapsed += Time.deltaTime;
		return elapsed >= Message.delay + Message.duration;
	}
}

/// <summary>Ends when the throttle is at full power.</summary>
public class LevelStep_ThrottleMax : LevelStep
{
	public override bool IsCompleted()
	{
		return InputManager.ActiveInputManager.Potenza >= 0.99f;
	}
}

/// <summary>Ends when the throttle is down to 0.3 or less.</summary>
public class LevelStep_ThrottleLow : LevelStep
{
	public LevelStep_ThrottleLow(TextMessageEntity message, string targetName) : base(message, targetName) {}

	public override bool IsCompleted()
	{
		return InputManager.ActiveInputManager.Potenza <= 0.3f;
	}
}

/// <summary>Ends when the landing gear is fully up.</summary>
public class LevelStep_GearUp : LevelStep
{
	public LevelStep_GearUp(TextMessageEntity message, string targetName) : base(message, targetName) {}

	public override bool IsCompleted()
	{
		return InputManager.ActiveInputManager.StatoLandingGear == eGearState.UP;
	}
}

/// <summary>Ends when the landing gear is fully down.</summary>
public class LevelStep_GearDown : LevelStep
{
	public LevelStep_GearDown(TextMessageEntity message, string targetName) : base(message, targetName) {}

	public override bool IsCompleted()
	{
		return InputManager.ActiveInputManager.StatoLandingGear == eGearState.DOWN;
	}
}
