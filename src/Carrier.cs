using UnityEngine;

/// <summary>
/// The aircraft carrier: two catapults. Launch launches the player's aircraft standing on the deck (the level
/// puts it on catapult 1, the TakeoffTag) in the direction of the nose; Launch2 fires catapult 2,
/// the wingman's (its TrajectoryControllerAircraft gives it the speed).
/// </summary>
public class Carrier : MonoBehaviour
{
	/// <summary>
	/// Catapult 2; its steam (ParticleSystem) starts at every launch.
	/// </summary>
	public GameObject Catapult2;
	/// <summary>
	/// Acceleration of the catapult in m/s^2.
	/// </summary>
	public float LaunchAcceleration = 25;
	/// <summary>
	/// Speed at the end of the stroke relative to the aircraft's stall speed.
	/// </summary>
	public float LaunchSpeedFactor = 1.25f;

	/// <summary>
	/// Launches the active aircraft if it is on the deck and nearly still; otherwise does nothing.
	/// </summary>
	public void Launch()
	{
		Aircraft aircraft = Level.ActiveLevel.ActiveAircraft;
		if (aircraft.Stato != eAereoState.INPONTE || aircraft.Velocita > 5)
			return;
		aircraft.Catapulta(aircraft.StallSpeed * LaunchSpeedFactor, LaunchAcceleration);
	}

	public void Launch2()
	{
		Catapult2.particleSystem.Play();
	}
}
