/// <summary>
/// Speed tape in knots, with current and target speeds divided by 0.514444 and neither truncated.
/// </summary>
public class GUI_Ruler_Speed : GUI_Ruler {
	protected override float getValue(){
		return (StateManager.ActiveStateManager.Speed/0.514444f);
	}
	protected override float getTargetValue(){
		return (StateManager.ActiveStateManager.TargetSpeed/0.514444f);
	}
}
