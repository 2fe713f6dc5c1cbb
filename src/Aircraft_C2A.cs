/*
 * Sets the C2A's flap-dependent stall speed and coefficients in five bands, and spins two assigned
 * objects about their local z axis. The spin runs on every physics step and again on every replay
 * frame, at a rate driven by Potenza.
 */
using UnityEngine;

public class Aircraft_C2A : Aircraft {
	
	/// <summary>
	/// Must be assigned in the scene. FixedUpdate and SetReplayFrame use both objects without a
	/// null check.
	/// </summary>
	public GameObject goElica_dx;
	public GameObject goElica_sx;
	
	public override void SetFlaps(float Value)
	{		
		base.SetFlaps(Value);
		
		if (Value < 5)
		{
			CoefficienteAerodinamica = 15;
			StallSpeed = 54;
			CoefficientePortanzaFlap = 0;
		}
		else if (Value >= 5 && Value < 12.5f)
		{
			StallSpeed = 52;
			CoefficienteAerodinamica = 18;
			CoefficientePortanzaFlap = 0;			
		}
		else if (Value >= 12.5f && Value < 20)
		{
			StallSpeed = 50;
			CoefficienteAerodinamica = 20;
			CoefficientePortanzaFlap = 0.1f;			
		}
		else if (Value >= 20 && Value < 32.5f)
		{
			StallSpeed = 48;
			CoefficienteAerodinamica = 23;
			CoefficientePortanzaFlap  = 0.15f;			
		}
		else if (Value >= 32.5f)
		{
			StallSpeed = 44;
			CoefficienteAerodinamica = 27;
			CoefficientePortanzaFlap = 0.2f;			
		}
	}
	
	protected override void FixedUpdate ()
	{		
		base.FixedUpdate ();	
		// The rate is 30 - 150 × Potenza degrees per second. Potenza 0 gives +30, 0.2 gives 0, and
		// 1 gives -120, reversing the direction.
		goElica_dx.transform.Rotate (0, 0, (30 - 150 * Potenza) * Time.deltaTime);
		goElica_sx.transform.Rotate (0, 0, (30 - 150 * Potenza) * Time.deltaTime);
	}
	
	public override void SetReplayFrame (ObjectFrame Frame)
	{
		// The same rotation is repeated after the base applies the frame, so the objects keep
		// turning during playback.
		base.SetReplayFrame (Frame);
		goElica_dx.transform.Rotate (0, 0, (30 - 150 * Potenza) * Time.deltaTime);
		goElica_sx.transform.Rotate (0, 0, (30 - 150 * Potenza) * Time.deltaTime);
	}
	
}
