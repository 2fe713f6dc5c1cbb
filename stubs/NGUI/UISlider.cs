// Stand-in for NGUI's UISlider: a 0..1 value (optionally in steps); a change notifies onChange and eventReceiver.
using System.Collections.Generic;
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public static UISlider current;

	float rawValue = 1f;
	// More than 1: the value snaps to numberOfSteps evenly spaced values (2 makes a toggle).
	public int numberOfSteps = 0;

	public List<EventDelegate> onChange = new List<EventDelegate>();
	// Older wiring: functionName is sent to eventReceiver (its handlers read the slider).
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";

	public float value
	{
		get
		{
			if (numberOfSteps > 1) return Mathf.Round(rawValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
			return rawValue;
		}
		set
		{
			float val = Mathf.Clamp01(value);
			if (rawValue == val) return;
			float before = this.value;
			rawValue = val;
			if (before == this.value) return;

			// As NGUI: only a live slider notifies, and not from inside its own notification.
			if (current == null && NGUITools.GetActive(this))
			{
				current = this;
				try
				{
					EventDelegate.Execute(onChange);
					if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
						eventReceiver.SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
				}
				finally { current = null; }
			}
		}
	}
}
