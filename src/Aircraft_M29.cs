/// <summary>
/// Records the flap value through the base class, then sets StallSpeed, CoefficienteAerodinamica
/// and CoefficientePortanzaFlap from one of five flap bands; higher flap gives lower stall speed
/// and larger coefficients.
/// </summary>
public class Aircraft_M29 : Aircraft
{
	public override void SetFlaps(float Value)
	{
		base.SetFlaps(Value);
		// For example, a value of 15 falls in the 12.5 to 20 band and gives 76, 5 and 0.1.
		if (Value < 5f)
		{
			this.StallSpeed = 80f;
			this.CoefficienteAerodinamica = 2f;
			this.CoefficientePortanzaFlap = 0f;
		}
		else if (Value >= 5f && Value < 12.5f)
		{
			this.StallSpeed = 78f;
			this.CoefficienteAerodinamica = 3f;
			this.CoefficientePortanzaFlap = 0f;
		}
		else if (Value >= 12.5f && Value < 20f)
		{
			this.StallSpeed = 76f;
			this.CoefficienteAerodinamica = 5f;
			this.CoefficientePortanzaFlap = 0.1f;
		}
		else if (Value >= 20f && Value < 32.5f)
		{
			this.StallSpeed = 74f;
			this.CoefficienteAerodinamica = 7f;
			this.CoefficientePortanzaFlap = 0.15f;
		}
		else if (Value >= 32.5f)
		{
			this.StallSpeed = 72f;
			this.CoefficienteAerodinamica = 9f;
			this.CoefficientePortanzaFlap = 0.2f;
		}
	}
}
