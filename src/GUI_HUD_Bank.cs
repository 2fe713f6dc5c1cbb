using UnityEngine;

public class GUI_HUD_Bank : MonoBehaviour {
	void Update () {
		float num = StateManager.ActiveStateManager.AircraftEulerAngles.z;
		// e.g. 350 becomes -10. The shown angle is capped at 45 degrees either way.
		if(num>180)
			num-=360;

		transform.localEulerAngles = new Vector3(0,
		                                         0,
		                                         Mathf.Clamp(-num,-45,45));

	}
}
