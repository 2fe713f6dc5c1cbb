/// <summary>
/// Engine gauge fed by the indexed engine's oil reading, halved before it sets fill, colour and
/// rotation.
/// </summary>
public class GUI_Engine_Oil_Display : GUI_Engine_Display {

	public override float getTargetValue (){
		return Level.ActiveLevel.ActiveAircraft.goEngineManager[engineIndex].getCurrenOil()*0.5f;
	}
}
