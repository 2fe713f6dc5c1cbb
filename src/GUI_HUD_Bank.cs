/*
 * Tilts the bank indicator against the aircraft's roll, clamped to 45 degrees either way; a roll
 * of 300 becomes -60 and shows as 45.
 */
using UnityEngine;

public class GUI_HUD_Bank : MonoBehaviour {
	void Update () {
		float bank = StateManager.ActiveStateManager.AircraftEulerAngles.z;
		if(bank>180)
			bank-=360;

		transform.localEulerAngles = new Vector3(0,
		                                         0,
		                                         Mathf.Clamp(-bank,-45,45));

	}
}
