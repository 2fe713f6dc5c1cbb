/*
 * Tunes the A6's stall speed and two coefficients from the flap setting, in five bands, after the
 * base flap handling runs.
 */
using UnityEngine;

public class Aircraft_A6 : Aircraft {
	
	public override void SetFlaps(float Value)
	{
		base.SetFlaps (Value);
		// Bands are half-open. Value 12.5 falls in the third band, giving stall speed 56 and
		// coefficient 7. Any value below 5, including negatives, uses the first band.
		if (Value < 5)
		{
			StallSpeed = 60;
			CoefficienteAerodinamica = 4;
			CoefficientePortanzaFlap = 0;
		}
		else if (Value >= 5 && Value < 12.5f)
		{
			StallSpeed = 58;
			CoefficienteAerodinamica = 6;
			CoefficientePortanzaFlap = 0;			
		}
		else if (Value >= 12.5f && Value < 20)
		{
			StallSpeed = 56;
			CoefficienteAerodinamica = 7;
			CoefficientePortanzaFlap = 0.1f;			
		}
		else if (Value >= 20 && Value < 32.5f)
		{
			StallSpeed = 54;
			CoefficienteAerodinamica = 8;
			CoefficientePortanzaFlap  = 0.15f;			
		}
		else if (Value >= 32.5f)
		{
			StallSpeed = 52;
			CoefficienteAerodinamica = 10;
			CoefficientePortanzaFlap = 0.2f;			
		}
	}
}
