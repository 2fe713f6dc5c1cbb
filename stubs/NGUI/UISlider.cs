// Stand-in for NGUI's UISlider: a 0..1 value; a change sends functionName to eventReceiver.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	static UISlider current;

	float rawValue = 1f;
	// Older wiring: functionName is sent to eventReceiver (its handlers read the slider).
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";

	public float value
	{
		get { return rawValue; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (rawValue == val) return;
			rawValue = val;

			// As NGUI: only a live slider notifies, and not from inside its own notification.
			if (current == null && enabled && gameObject.activeInHierarchy && eventReceiver != null)
			{
				current = this;
				try { eventReceiver.SendMessage(functionName, SendMessageOptions.DontRequireReceiver); }
				finally { current = null; }
			}
		}
	}
}
