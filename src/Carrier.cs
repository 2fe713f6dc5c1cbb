using UnityEngine;

/// <summary>
/// La portaerei: due catapulte. Launch lancia l'aereo del giocatore fermo sul ponte (il livello lo
/// mette sulla catapulta 1, il TakeoffTag) nella direzione del muso; Launch2 spara la catapulta 2,
/// quella del gregario (la velocità gliela dà il suo TrajectoryControllerAircraft).
/// </summary>
public class Carrier : MonoBehaviour
{
	/// <summary>
	/// La catapulta 2; il suo vapore (ParticleSystem) parte a ogni lancio.
	/// </summary>
	public GameObject Catapult2;
	/// <summary>
	/// Accelerazione della catapulta in m/s^2.
	/// </summary>
	public float LaunchAcceleration = 25;
	/// <summary>
	/// Velocità di fine corsa rispetto alla velocità di stallo dell'aereo.
	/// </summary>
	public float LaunchSpeedFactor = 1.25f;

	/// <summary>
	/// Lancia l'aereo attivo se è sul ponte quasi fermo; altrimenti non fa nulla.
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
