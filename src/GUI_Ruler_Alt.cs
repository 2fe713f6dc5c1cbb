/// <summary>
/// Altitude tape: current altitude in truncated whole feet and target altitude in feet, both
/// converted from metres by 0.3048.
/// </summary>
public class GUI_Ruler_Alt : GUI_Ruler {
	protected override float getValue(){
		return (int)(StateManager.ActiveStateManager.Altitude/0.3048f);
	}
	protected override float getTargetValue(){
		return (StateManager.ActiveStateManager.TargetAlt/0.3048f);
	}
}
