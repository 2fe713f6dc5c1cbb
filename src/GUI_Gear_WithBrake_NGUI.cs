/*
 * Gear switch that also has a slider. The gear moves only when StatoAereo is UP and no move is
 * already running; each move keeps the control forced visible for 7 seconds.
 */
using UnityEngine;

public class GUI_Gear_WithBrake_NGUI : MonoBehaviour {
	
	private float timeWhenFinishGearChanging;
	private bool isGearMoving;
	private SingleControlManager_Slider_And_Switch control_switch;
	
	private void Awake()
	{
		control_switch = GetComponent<SingleControlManager_Slider_And_Switch>();
	}

	private void Start()
	{
		control_switch.Checked = InputManager.ActiveInputManager.StatoLandingGear == eGearState.DOWN;
	}
	
	private void OnEnable()
	{
		if(InputManager.ActiveInputManager!=null && control_switch.Inizialized)
		{
			control_switch.Checked = InputManager.ActiveInputManager.StatoLandingGear == eGearState.DOWN;
		}
	}
	
	
	private void Update()
	{
		if(Master.Paused)
			return;

		if(isGearMoving && Time.time>timeWhenFinishGearChanging)
		{
			isGearMoving = false;
			control_switch.ForceShow = false;
		}
	}
	
	private void OnSwitch()
	{
		Debug.Log("Switch");
		// If either condition fails, Checked is inverted and the gear is left unchanged.
		if(InputManager.ActiveInputManager.StatoAereo == eGearState.UP && !isGearMoving)
		{
			isGearMoving = true;
			timeWhenFinishGearChanging = Time.time+7.0f;
			control_switch.ForceShow = true;
			
			if(InputManager.ActiveInputManager.StatoLandingGear == eGearState.UP)
			{
				InputManager.ActiveInputManager.AnimLandingGearDown();
			}
			else
			{
				InputManager.ActiveInputManager.AnimLandingGearUp();
			}
		}
		else
		{
			control_switch.Checked = !control_switch.Checked;
		}
	}
}
