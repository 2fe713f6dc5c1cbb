// Stand-in for NGUI's UIButton: when clicked (OnClick message) and enabled it calls its onClick targets.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	bool mIsEnabled = true;

	public bool isEnabled
	{
		get { return enabled && mIsEnabled; }
		set { mIsEnabled = value; }
	}

	/// <summary>
	/// The host's touch: sends OnClick to the button's object as NGUI's camera does, which reaches
	/// every script on it, this button included. A disabled button takes no touches.
	/// </summary>
	public void Click()
	{
		if (isEnabled && gameObject.activeInHierarchy)
			gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	protected virtual void OnClick()
	{
		if (isEnabled)
			EventDelegate.Execute(onClick);
	}
}
