/*
 * Lets the radar key press the radar button by sending OnClick to its child UIButton, unless the
 * controls are disabled or the game is paused.
 */
using UnityEngine;

public class GUI_Radar_NGUI : MonoBehaviour {

	private SingleControlManager_Button control_switch;
	
	private void Awake()
	{
		control_switch = GetComponent<SingleControlManager_Button>();
	}

	private void Update () {
		if(Master.Paused)
			return;

		if(Input.GetKeyDown(InputKeys.KeyRadar) && !control_switch.ControlsDisabled) {
			control_switch.GetComponentInChildren<UIButton>().SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		}
	}
}
