using UnityEngine;

/// <summary>
/// Links the throttle slider to InputManager.Potenza. In exponential mode, the slider shows EaseOut
/// of the power and the power is set from EaseIn of the slider, rounded to 0.001. Update eases the
/// real power toward the requested value each frame.
/// </summary>
public class GUI_ThrottleSlider_NGUI : MonoBehaviour {
	
	private float Potenza;
	public bool ExponentialAction;
	
	private UISlider slider;
	
	private void Awake()
	{
		slider = GetComponent<UISlider>();
	}
	
	private void Start()
	{
		// Call setByCurrentState again whenever the aircraft or power changes outside the slider,
		// so the slider stays in sync.
		setByCurrentState();
	}
	
	public void setByCurrentState()
	{
		if(Level.ActiveLevel!=null)
		{
			ExponentialAction = Level.ActiveLevel.ActiveAircraft.ExponentialThrottle;
		}
		else ExponentialAction = true;
		
		Potenza = InputManager.ActiveInputManager.Potenza;
		
		//Controlla le impostazioni dell'aeroplano corrente
		if(ExponentialAction)
		{
			slider.value = Easing.EaseOut(Potenza, EasingType.Quadratic);
		}
		else
		{
			slider.value = InputManager.ActiveInputManager.Potenza;
		}
	}
	
	public void OnSliderChange()
	{
		if(ExponentialAction)
		{
			Potenza = Mathf.Round(Easing.EaseIn(slider.value, EasingType.Quadratic) * 1000f) / 1000f;
			
		}
		else 
		{
            Potenza = Mathf.Round(slider.value * 1000f) / 1000f;
		}
	}
	
	private void Update()
	{
		if(Master.Paused)
			return;

		//Potenza smooth
		if(InputManager.ActiveInputManager.Potenza!=Potenza)
		{
			// Within 0.01 the value snaps to the target; otherwise it closes a share of the gap
			// set by twice Time.deltaTime.
			if(Mathf.Abs(InputManager.ActiveInputManager.Potenza - Potenza)<0.01f)
			{
				InputManager.ActiveInputManager.Potenza=Potenza;
			}
			else InputManager.ActiveInputManager.Potenza = Mathf.Lerp(InputManager.ActiveInputManager.Potenza, Potenza, Time.deltaTime*2.0f);
		}
		
		// While held, the keys move the slider by 0.01 per frame, clamped to 0..1. The requested
		// power changes only when OnSliderChange runs.
		if(Input.GetKey(InputKeys.KeyThrottleUp))
		{
			slider.value = Mathf.Min(slider.value+.01f,1.0f);
		}
		if(Input.GetKey(InputKeys.KeyThrottleDown))
		{
			slider.value = Mathf.Max(slider.value-.01f,0.0f);
		}
	}
}
