/*
 * Lets the brake key press the launch button by sending OnClick to its child UIButton, unless the
 * controls are disabled.
 */
using UnityEngine;

public class GUI_Launch_NGUI : MonoBehaviour {
	
	private SingleControlManager control_switch;
	
	private void Awake()
	{
		control_switch = GetComponent<SingleControlManager>();
	}
	
	private void Update () 
	{
		if(Master.Paused)
			return;

		if(Input.GetKeyDown(InputKeys.KeyBrake) && !control_switch.ControlsDisabled) 
		{
			control_switch.GetComponentInChildren<UIButton>().SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		}
	}
}
