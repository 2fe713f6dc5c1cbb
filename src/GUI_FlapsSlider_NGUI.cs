/*
 * Maps the slider onto five flap angles in reverse order: slider 1 means 0° and slider 0 means
 * 40°. Update eases InputManager.Flaps toward the requested angle, and the flaps keys move the
 * slider in 0.2 steps and reapply the mapping. OnEnable sets the slider position from the current
 * flap angle.
 */
using UnityEngine;

public class GUI_FlapsSlider_NGUI : MonoBehaviour {
	
	private float requestedFlapsAngle;
	private UISlider slider;
	
	private void Awake()
	{
		slider = GetComponentInChildren<UISlider>();
	}
	
	private void OnEnable()
	{
		if(InputManager.ActiveInputManager!=null)
		{
			requestedFlapsAngle = InputManager.ActiveInputManager.Flaps;
			
			// Each exact angle maps back to the slider stop that OnSlideChange maps to that angle;
			// any other value puts the slider at 0.
			if(requestedFlapsAngle == 0)
			{
				slider.value = 1.0f;	
			}
			else if(requestedFlapsAngle == 10)
			{
				slider.value = 0.75f;	
			}
			else if(requestedFlapsAngle == 15)
			{
				slider.value = 0.5f;	
			}
			else if(requestedFlapsAngle == 25)
			{
				slider.value = 0.25f;	
			}
			else slider.value = 0f;
		}
	}
	
	public void OnSlideChange()
	{
		//L'ordine dei valori è invertito nel database, quindi facciamo il adattamento locale
		float val = 1-slider.value;	
		// For example, slider 0.6 gives val 0.4, which falls in the 15° band.
		if(val < 0.125f)
		{
			requestedFlapsAngle = 0f;	
		}
		else if(val >= 0.125f && val < 0.375f)
		{
			requestedFlapsAngle = 10f;	
		}
		else if(val >= 0.375f && val < 0.625f)
		{
			requestedFlapsAngle = 15f;	
		}
		else if(val >= 0.625f && val < 0.785f)
		{
			requestedFlapsAngle = 25f;	
		}
		else requestedFlapsAngle = 40f;
	}
	
	virtual protected void Update()
	{
		if(Master.Paused)
			return;
		if(InputManager.ActiveInputManager.Flaps!=requestedFlapsAngle)
		{
			// Within 1° the value snaps to the target; further away it closes a fraction of the
			// gap each frame set by Time.deltaTime.
			if(Mathf.Abs(InputManager.ActiveInputManager.Flaps-requestedFlapsAngle)<1f)
			{
				InputManager.ActiveInputManager.Flaps=requestedFlapsAngle;
			}
			else InputManager.ActiveInputManager.Flaps = Mathf.Lerp(InputManager.ActiveInputManager.Flaps, requestedFlapsAngle, Time.deltaTime);
		}
		
		if(Input.GetKeyDown(InputKeys.KeyFlapsUp))
		{
			slider.value = Mathf.Max(slider.value+.2f,0.0f);
			OnSlideChange();
		}
		if(Input.GetKeyDown(InputKeys.KeyFlapsDown))
		{
			slider.value = Mathf.Min(slider.value-.2f,1.0f);
			OnSlideChange();
		}
	}
}
