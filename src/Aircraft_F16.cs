/*
 * Sets the F16's stall speed and two coefficients from the flap value in five bands, after the
 * base flap handling runs.
 */
using UnityEngine;

public class Aircraft_F16 : Aircraft {
	
	public override void SetFlaps(float Value)
	{
		base.SetFlaps (Value);
		
		// Band edges are 5, 12.5, 20 and 32.5, and each upper edge belongs to the next band. Value
		// 20 gives stall speed 72 and flap factor 0.15.
		if (Value < 5)
		{
			StallSpeed = 79;
			CoefficienteAerodinamica = 2;
			CoefficientePortanzaFlap = 0;
		}
		else if (Value >= 5 && Value < 12.5f)
		{
			StallSpeed = 76;
			CoefficienteAerodinamica = 3;
			CoefficientePortanzaFlap = 0;			
		}
		else if (Value >= 12.5f && Value < 20)
		{
			StallSpeed = 74;
			CoefficienteAerodinamica = 5;
			CoefficientePortanzaFlap = 0.1f;			
		}
		else if (Value >= 20 && Value < 32.5f)
		{
			StallSpeed = 72;
			CoefficienteAerodinamica = 7;
			CoefficientePortanzaFlap  = 0.15f;			
		}
		else if (Value >= 32.5f)
		{
			StallSpeed = 70;
			CoefficienteAerodinamica = 9;
			CoefficientePortanzaFlap = 0.2f;			
		}
	}
}
