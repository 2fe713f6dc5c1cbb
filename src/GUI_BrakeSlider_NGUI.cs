using UnityEngine;

/// <summary>
/// Eases the input manager's airbrake toward the slider value; holding the brake key drives the
/// slider to full, and releasing it back to none.
/// </summary>
public class GUI_BrakeSlider_NGUI : MonoBehaviour {
	
	private float requestedAirBrakeValue;
	private UISlider slider;
	
	private void Awake()
	{
		slider = GetComponentInChildren<UISlider>();
	}
	
	private void Start()
	{
		requestedAirBrakeValue = InputManager.ActiveInputManager.Airbrake;
	}
	
	private void Update()
	{
		if(InputManager.ActiveInputManager.Airbrake != requestedAirBrakeValue)
		{
			// Snaps when within 0.01 so the lerp does not approach the value forever.
			if(Mathf.Abs(InputManager.ActiveInputManager.Airbrake - requestedAirBrakeValue) < 0.01f)
			{
				InputManager.ActiveInputManager.Airbrake = requestedAirBrakeValue;

			}
			else InputManager.ActiveInputManager.Airbrake = Mathf.Lerp(InputManager.ActiveInputManager.Airbrake, requestedAirBrakeValue, Time.deltaTime / .1f);
		}
		
		if(Input.GetKey(InputKeys.KeyBrake))
		{
			slider.value = 1.0f;
			OnSliderChange();
		}
		else if(Input.GetKeyUp(InputKeys.KeyBrake))
		{
			slider.value = 0;
			OnSliderChange();
		}
	}
	
	public void OnSliderChange()
	{
		// Quadratic ease-in, rounded to three decimals: slider 0.5 requests 0.25.
		requestedAirBrakeValue = Mathf.Round(Easing.EaseIn(slider.value, EasingType.Quadratic) * 1000f) / 1000f;
	}
}
