/*
 * On the base timer, shows the distance to the named target in nautical miles with one decimal;
 * without a target name the label reads a dash.
 */
using UnityEngine;

public class GUI_Target_Distance_Label : GUI_UpdateEvery_Label {
	protected override void UpdateEvery(){
		if (! string.IsNullOrEmpty(StateManager.ActiveStateManager.TargetName) ) {
			float dist = Vector3.Distance (StateManager.ActiveStateManager.AircraftPosition, StateManager.ActiveStateManager.TargetPosition);
			label.text = string.Format ("{0:0.0}", (dist / 1852));
		} else {
			label.text = "-";
		}
	}
}
