/// <summary>
/// Shows target speed as whole knots, truncating the conversion by 0.514444.
/// </summary>
public class GUI_Target_Speed_Label : GUI_UpdateEvery_Label {
	protected override void UpdateEvery(){
		int knots= (int) (StateManager.ActiveStateManager.TargetSpeed/0.514444f);
		label.text = knots.ToString();
	}
}
