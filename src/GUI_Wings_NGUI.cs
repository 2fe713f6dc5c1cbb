/*
 * Wing-fold switch: the wings key triggers the switch click, and OnSwitch animates the wings to
 * the opposite resting state.
 */
using UnityEngine;

public class GUI_Wings_NGUI : MonoBehaviour {
	
	private SingleControlManager_SwitchWings control_switch;
	private void Awake()
	{
		control_switch = GetComponent<SingleControlManager_SwitchWings>();
	}
	
	private void Start()
	{
		control_switch.Checked = InputManager.ActiveInputManager.StatoWings == eGearState.DOWN;
	}
	
	private void OnEnable()
	{
		if(InputManager.ActiveInputManager!=null && control_switch.Inizialized)
		{
			control_switch.Checked = InputManager.ActiveInputManager.StatoWings == eGearState.DOWN || InputManager.ActiveInputManager.StatoWings == eGearState.TODOWN;
		}
	}
	
	private void Update()
	{
		if(Master.Paused)
			return;

		if(Input.GetKeyDown(InputKeys.KeyWings))
		{
			control_switch.OnSwitchClick();
		}
	}

	private void OnSwitch()
	{
		// While the wings are moving, the state is neither UP nor DOWN, so a toggle then does
		// nothing.
		if(InputManager.ActiveInputManager.StatoWings == eGearState.UP)
		{
			InputManager.ActiveInputManager.AnimWingsDown();
		}
		else if(InputManager.ActiveInputManager.StatoWings == eGearState.DOWN)
		{
			InputManager.ActiveInputManager.AnimWingsUp();
		}
	}
}
