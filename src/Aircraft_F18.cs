/*
 * Sets the F18's stall speed and two coefficients from the flap value in five bands, after the
 * base flap handling runs.
 */
using UnityEngine;

public class Aircraft_F18 : Aircraft {
	
	public override void SetFlaps(float Value)
	{
		base.SetFlaps (Value);
		
		// Each lower edge is inclusive. Value 5 gives stall speed 78 and coefficient 3.4, and
		// Value 40 gives 72 and 9.
		if (Value < 5)
		{
			StallSpeed = 80;
			CoefficienteAerodinamica = 2.8f;
			CoefficientePortanzaFlap = 0;
		}
		else if (Value >= 5 && Value < 12.5f)
		{
			StallSpeed = 78;
			CoefficienteAerodinamica = 3.4f;
			CoefficientePortanzaFlap = 0;			
		}
		else if (Value >= 12.5f && Value < 20)
		{
			StallSpeed = 76;
			CoefficienteAerodinamica = 5;
			CoefficientePortanzaFlap = 0.1f;			
		}
		else if (Value >= 20 && Value < 32.5f)
		{
			StallSpeed = 74;
			CoefficienteAerodinamica = 7;
			CoefficientePortanzaFlap  = 0.15f;			
		}
		else if (Value >= 32.5f)
		{
			StallSpeed = 72;
			CoefficienteAerodinamica = 9;
			CoefficientePortanzaFlap = 0.2f;			
		}
	}
}
