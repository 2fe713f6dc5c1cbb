/// <summary>
/// Engine gauge driven directly by the indexed engine's PSI reading from the active aircraft.
/// </summary>
public class GUI_Engine_PSI_Display : GUI_Engine_Display {


	public override float getTargetValue (){
		return (Level.ActiveLevel.ActiveAircraft.goEngineManager[engineIndex].getCurrentPSI());
	}
}
