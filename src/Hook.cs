using UnityEngine;

public class Hook : MonoBehaviour {

	public Hook()
	{
	}

	void OnTriggerEnter(Collider other)
	{
		if(Master.GameState != eGameState.PLAYING)
			return;
		
		// Wires are caught only while the hook is enabled and the aircraft is on deck.
		if(Level.ActiveLevel.ActiveAircraft.HookEnabled)
		{
			switch (Level.ActiveLevel.ActiveAircraft.Stato)
			{

			case eAereoState.INPONTE:
				// Above 130 the pass is ignored; the wire can still catch on a later trigger once
				// slower.
				if(Level.ActiveLevel.ActiveAircraft.Velocita < 130.0f)		//se si sta andando a più di 130 kts nessun cavo dovrebbe agganciarti
				{
					CarrierWire wire = other.GetComponent<CarrierWire>();
					// Agganciato blocks a second wire from catching an aircraft already held.
					if(wire!=null && !Level.ActiveLevel.ActiveAircraft.Agganciato)
					{
						Level.ActiveLevel.ActiveAircraft.AgganciatoCavo(wire.WireNumber);
						wire.Agganciato();
					}
				}
				break;
			}
		}else{
			//Hook is disabled, doesnt detect anything
		}

	}
}
