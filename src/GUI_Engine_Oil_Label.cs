/// <summary>
/// Engine label showing the indexed engine's oil reading, not halved, multiplied by scale.
/// </summary>
public class GUI_Engine_Oil_Label : GUI_Engine_Label {
	protected override float getTargetValue01(){
		return Level.ActiveLevel.ActiveAircraft.goEngineManager[engineIndex].getCurrenOil();
	}
}
