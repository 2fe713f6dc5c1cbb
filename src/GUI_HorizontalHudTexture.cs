/*
 * Rotates the horizon texture against the aircraft's roll and scrolls its UV window vertically by
 * pitch, one full texture height per 180 degrees.
 */
using UnityEngine;

public class GUI_HorizontalHudTexture : MonoBehaviour {
	private UITexture texture;
	void Awake(){
		texture = GetComponent<UITexture>();
	}

	/// <summary>
	/// Sets the offset at enable, so the first frame already matches pitch; a pitch of 45 gives a V
	/// offset of 0.75.
	/// </summary>
	void OnEnable () {
		texture.uvRect = new Rect(	0,
		                          1-StateManager.ActiveStateManager.AircraftEulerAngles.x/180,
		                          1, 1);
	}

	void Update () {

		transform.eulerAngles = new Vector3(	0,
		                                    0,
		                                    -StateManager.ActiveStateManager.AircraftEulerAngles.z );

		
		texture.uvRect = new Rect(	0,
		                          1-StateManager.ActiveStateManager.AircraftEulerAngles.x/180,
		                          1, 1);
	}
}
