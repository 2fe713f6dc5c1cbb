/*
 * Rolls the HUD opposite to the aircraft's bank and moves the inner scale vertically by pitch
 * times factor.
 */
using UnityEngine;

public class GUI_HUD : MonoBehaviour {
	public Transform InternalScale;
	public float factor = 24;

	void Update () {
		transform.localEulerAngles = new Vector3(0,
		                                         0,
		                                         -StateManager.ActiveStateManager.AircraftEulerAngles.z);
		float pitch = StateManager.ActiveStateManager.AircraftEulerAngles.x;
		// Pitch is folded into -180..180, so 350 becomes -10, giving an offset of -240 at factor
		// 24.
		if(pitch < -180){
			pitch+=360;
		}else if( pitch>180){
			pitch-=360;
		}
		InternalScale.localPosition = new Vector3(0,
		                                        pitch * factor,
		                                         0);
	}
}
