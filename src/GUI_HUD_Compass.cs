/*
 * Slides the heading tape 20 units left per degree of yaw wrapped into 0..360, so heading 90 sits
 * at -1800.
 */
using UnityEngine;

public class GUI_HUD_Compass : MonoBehaviour {
	void Update () {
		float heading = Mathf.Repeat(StateManager.ActiveStateManager.AircraftEulerAngles.y,360);
		transform.localPosition = new Vector3(-heading*20,
		                                         0,
		                                         0);
	}
}
