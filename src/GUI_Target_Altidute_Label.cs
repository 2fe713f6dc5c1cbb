/// <summary>
/// Shows the target altitude as whole feet, truncating the metres-to-feet conversion.
/// </summary>
public class GUI_Target_Altidute_Label : GUI_UpdateEvery_Label {
	protected override void UpdateEvery(){
		int feet= (int) (StateManager.ActiveStateManager.TargetAlt/0.3048f);
		label.text = feet.ToString();
	}
}
