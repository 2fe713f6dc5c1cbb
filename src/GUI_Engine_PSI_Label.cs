/// <summary>
/// Engine label showing the indexed engine's PSI reading multiplied by scale.
/// </summary>
public class GUI_Engine_PSI_Label : GUI_Engine_Label {
	protected override float getTargetValue01(){
		return Level.ActiveLevel.ActiveAircraft.goEngineManager[engineIndex].getCurrentPSI();
	}
}
