/*
 * Shows speed in whole knots, dividing by 0.514444 and truncating, and writes the label only when
 * the text changes.
 */
using UnityEngine;

public class GUI_CurrentSpeed_Label : GUI_UpdateEvery_Label {
	protected override void UpdateEvery(){
		int knots = (int) (StateManager.ActiveStateManager.Speed/0.514444f);
		string knotsText = knots.ToString();
		if(!knotsText.Equals(label.text))
			label.text = knotsText;
	}
}
