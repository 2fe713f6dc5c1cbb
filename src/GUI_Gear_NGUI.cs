/*
 * Drives the landing-gear switch. OnSwitch starts a 7-second moving phase: it shows GearMoving,
 * forces the control visible, and animates the gear to the opposite of its current state. Update
 * ends that phase after the time runs out and shows GearDown only if the gear is fully down. The
 * gear key triggers the switch click.
 */
using UnityEngine;

public class GUI_Gear_NGUI : MonoBehaviour {
	
	private float timeWhenFinishGearChanging;
	private bool isGearMoving;
	private SingleControlManager_SwitchGear control_switch;
	public GameObject GearMoving;
	public GameObject GearDown;

	private void Awake()
	{
		control_switch = GetComponent<SingleControlManager_SwitchGear>();
	}
	
	private void Start()
	{
		control_switch.Checked = InputManager.ActiveInputManager.StatoLandingGear == eGearState.DOWN;
		if(control_switch.Checked)
			GearDown.SetActive(true);
		// When not in full control mode, flaps follow the gear: 40 when the gear is down, 0 when
		// it is up.
		if(!StateManager.ActiveStateManager.ControlModeFull) {
			if(control_switch.Checked) {
				InputManager.ActiveInputManager.Flaps=40;
			} else {
				InputManager.ActiveInputManager.Flaps=0;
			}
		}
	}
	
	private void OnEnable()
	{
		if(InputManager.ActiveInputManager!=null && control_switch.Inizialized)
		{
			control_switch.Checked = InputManager.ActiveInputManager.StatoLandingGear == eGearState.DOWN || InputManager.ActiveInputManager.StatoLandingGear == eGearState.TODOWN;
		}
	}
	
	
	private void Update()
	{
		if(Master.Paused)
			return;

		// Time.time does not advance while timeScale is 0, so a pause stretches the 7-second
		// phase.
		if(isGearMoving && Time.time>timeWhenFinishGearChanging)
		{
			isGearMoving = false;
			if(Level.ActiveLevel!=null)
			{
				control_switch.ForceShow = false;
			}
			GearMoving.SetActive(false);
			GearDown.SetActive(InputManager.ActiveInputManager.StatoLandingGear == eGearState.DOWN);
		}
		
		if(Input.GetKeyDown(InputKeys.KeyGear))
		{
			control_switch.OnSwitchClick();
		}
	}
	
	private void OnSwitch()
	{
		isGearMoving = true;
		GearDown.SetActive(false);
		GearMoving.SetActive(true);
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
}
