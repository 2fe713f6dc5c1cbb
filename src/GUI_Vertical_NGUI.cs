/*
 * Keeps the vertical-mode switch in step with StateManager.Vertical on start and on enable, turns
 * the vertical key into a switch click, and passes the switch state to InputManager.SetVertical.
 */
using UnityEngine;

public class GUI_Vertical_NGUI : MonoBehaviour {
	
	private SingleControlManager_SwitchVertical control_switch;
	
	private void Awake()
	{
		control_switch = GetComponent<SingleControlManager_SwitchVertical>();
	}
	
	private void Start()
	{
		control_switch.Checked = StateManager.ActiveStateManager.Vertical;
	}
	
	private void OnEnable()
	{
		if(InputManager.ActiveInputManager!=null && control_switch.Inizialized)
		{
			control_switch.Checked = StateManager.ActiveStateManager.Vertical;
		}
	}
	
	
	private void Update()
	{
		if(Master.Paused)
			return;

		if(Input.GetKeyDown(InputKeys.KeyVertical))
		{
			control_switch.OnSwitchClick();
		}
	}
	
	public void OnSwitch()
	{
		InputManager.ActiveInputManager.SetVertical(control_switch.Checked);
	}
}
