using UnityEngine;

public class GUI_HUD : MonoBehaviour {
	public Transform InternalScale;
	public float factor = 24;

	void Update () {
		transform.localEulerAngles = new Vector3(0,
		                                         0,
		                                         -StateManager.ActiveStateManager.AircraftEulerAngles.z);
		float num = StateManager.ActiveStateManager.AircraftEulerAngles.x;
		// Wraps into -180..180: 350 becomes -10, so the ladder moves 10 times factor, not 350.
		if(num < -180){
			num+=360;
		}else if( num>180){
			num-=360;
		}
		InternalScale.localPosition = new Vector3(0,
		                                        num * factor,
		                                         0);
	}
}
