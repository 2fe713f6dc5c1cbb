/*
 * Gives the A7 its own five-band flap table. When it catches a numbered cable, the A7 raises its
 * drag and attaches a spring joint to that cable's rigidbody, recording which wire holds it.
 */
using UnityEngine;

public class Aircraft_A7 : Aircraft {
	
	public override void SetFlaps(float Value)
	{
		base.SetFlaps (Value);
		
		// Value 32.5 or more reaches the top band: stall speed 50, coefficient 8.5, flap factor
		// 0.2.
		if (Value < 5)
		{
			StallSpeed = 60;
			CoefficienteAerodinamica = 3;
			CoefficientePortanzaFlap = 0;
		}
		else if (Value >= 5 && Value < 12.5f)
		{
			StallSpeed = 58;
			CoefficienteAerodinamica = 4;
			CoefficientePortanzaFlap = 0;			
		}
		else if (Value >= 12.5f && Value < 20)
		{
			StallSpeed = 56;
			CoefficienteAerodinamica = 5;
			CoefficientePortanzaFlap = 0.1f;			
		}
		else if (Value >= 20 && Value < 32.5f)
		{
			StallSpeed = 54;
			CoefficienteAerodinamica = 7;
			CoefficientePortanzaFlap  = 0.15f;			
		}
		else if (Value >= 32.5f)
		{
			StallSpeed = 50;
			CoefficienteAerodinamica = 8.5f;
			CoefficientePortanzaFlap = 0.2f;			
		}
	}
	
	public override void AgganciatoCavo(int wireNumber)
	{
		// A second catch is ignored, so drag and the recorded wire stay as set by the first one.
		if (Agganciato)
			return;
		
		rigidbody.drag = 0.3f;
		rigidbody.angularDrag = 2f;
		
		//Add A Spring Joint to the Aircraft
		SpringJoint sj = gameObject.GetComponent (typeof(SpringJoint)) as SpringJoint;
		// A joint that already exists is kept with its own settings. Agganciato and WireNumber are
		// still set below.
		if(sj == null)
		{
			sj = gameObject.AddComponent<SpringJoint>();
			// The cable is looked up by name: wireNumber 2 connects to the object "cavo2".
			sj.connectedBody = GameObject.Find ("cavo" + wireNumber).GetComponent<Rigidbody>();
			sj.anchor = new Vector3 (0, -1, -6);
			sj.spring = 1200;
			sj.damper = 1200;
			sj.maxDistance = 40;
		}
		Agganciato = true;
		WireNumber = wireNumber;
	}
}
