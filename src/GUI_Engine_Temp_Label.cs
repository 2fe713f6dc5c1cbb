/*
 * Engine label showing the indexed engine's temperature factor, with scale replaced at start by
 * that engine's temperature scale, truncated to an integer.
 */
using UnityEngine;

public class GUI_Engine_Temp_Label : GUI_Engine_Label {

	void Start(){
		scale = (int) Level.ActiveLevel.ActiveAircraft.goEngineManager[engineIndex].getTempScale();
	}

	protected override float getTargetValue01(){
		return Level.ActiveLevel.ActiveAircraft.goEngineManager[engineIndex].getCurrentTempFactor();
	}
	}
