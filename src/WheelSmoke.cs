/*
 * Gives a half-second burst of tyre smoke on touchdown. The wheel is armed when the aircraft
 * reaches APPONTATO and fires once, then disarms, when it reaches ATERRA. This works in play and
 * in replay.
 */
using UnityEngine;

public class WheelSmoke : MonoBehaviour {

	private WheelCollider wheelCollider;
	private ParticleEmitter smokeParticleEmitter;
	private float timeLeft;
	private bool armed;

	void Awake()
	{
		smokeParticleEmitter = transform.GetComponentInChildren<ParticleEmitter>();
		wheelCollider = transform.GetComponent<WheelCollider>();
	}

	void Update()
	{
		// The burst timer runs before the state check, so a burst still ends after play stops.
		if(smokeParticleEmitter.emit)
		{
			if(timeLeft<=0)
			{
				smokeParticleEmitter.emit = false;	
			}else{
				timeLeft -= Time.deltaTime;
			}
		}
		
		if(Master.GameState != eGameState.PLAYING && !Master.Replay)
		{
			return;
		}

		//recupero la ruota di gomma
		if(!armed)
		{
			if(Level.ActiveLevel.ActiveAircraft.Stato == eAereoState.APPONTATO)
			{
				armed = true;
			}
		}else{ //fumo la gomma
			if(Master.Replay)
			{
				if(Level.ActiveLevel.ActiveAircraft.Stato == eAereoState.ATERRA)
				{
					timeLeft = 0.5f;
					smokeParticleEmitter.emit = true;
					armed = false;

					// In replay the wheel collider is also switched off after the burst.
					wheelCollider.enabled = false;
				}
			}
			else if(Level.ActiveLevel.ActiveAircraft.Stato == eAereoState.ATERRA)
			{
				timeLeft = 0.5f;
				smokeParticleEmitter.emit = true;
				armed = false;
			}
		}
	}
}
