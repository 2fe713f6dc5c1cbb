using UnityEngine;

/// <summary>
/// One on-screen control (a button or a switch with the GUI_* script that handles it). The level
/// registers it in SingleControls under its object's name, where missions and tutorials find it.
/// A disabled control takes no touches and is drawn dimmed, unless ForceShow keeps it drawn in
/// full.
/// As a switch, a touch on it (OnClick) or OnSwitchClick from a key flips Checked and sends
/// "OnSwitch" with the new value to the scripts on the control's object.
/// </summary>
public class SingleControlManager : MonoBehaviour
{
	public bool ControlsDisabled;
	public bool ForceShow;
	/// <summary>
	/// Set once the control has started; handlers then take the state over on each re-enable.
	/// </summary>
	[HideInInspector]
	public bool Inizialized;

	/// <summary>
	/// The switch's state; what it means is the handler's (gear down, vertical mode, ...).
	/// </summary>
	public bool Checked;

	private const float DimmedAlpha = 0.3f;

	private bool isDimmed;

	private void Start()
	{
		Inizialized = true;
	}

	private void Update()
	{
		foreach (UIButton button in GetComponentsInChildren<UIButton>())
		{
			button.isEnabled = !ControlsDisabled;
		}

		bool dimmed = ControlsDisabled && !ForceShow;
		if (dimmed != isDimmed)
		{
			isDimmed = dimmed;
			foreach (UIWidget widget in GetComponentsInChildren<UIWidget>())
			{
				widget.alpha = dimmed ? DimmedAlpha : 1f;
			}
		}
	}

	/// <summary>
	/// A touch on the control.
	/// </summary>
	protected virtual void OnClick()
	{
		OnSwitchClick();
	}

	public void OnSwitchClick()
	{
		if (ControlsDisabled)
			return;
		Checked = !Checked;
		SendMessage("OnSwitch", Checked, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>
/// A push button (radar, launch): touches go to its UIButton's click targets, it switches nothing.
/// </summary>
public class SingleControlManager_Button : SingleControlManager
{
	protected override void OnClick()
	{
	}
}

/// <summary>
/// The landing gear switch (GUI_Gear_NGUI): checked is gear down.
/// </summary>
public class SingleControlManager_SwitchGear : SingleControlManager
{
}

/// <summary>
/// The folding wings switch (GUI_Wings_NGUI): checked is wings spread.
/// </summary>
public class SingleControlManager_SwitchWings : SingleControlManager
{
}

/// <summary>
/// The vertical flight switch (GUI_Vertical_NGUI): checked is vertical mode.
/// </summary>
public class SingleControlManager_SwitchVertical : SingleControlManager
{
}

/// <summary>
/// The airbrake slider together with the gear switch (GUI_BrakeSlider_NGUI and
/// GUI_Gear_WithBrake_NGUI): checked is gear down.
/// </summary>
public class SingleControlManager_Slider_And_Switch : SingleControlManager
{
}
