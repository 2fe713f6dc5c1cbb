// Stand-in for NGUI's UIButton: when clicked (OnClick message) and enabled it calls its onClick targets.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	bool clickable = true;

	public bool isEnabled
	{
		get { return enabled && clickable; }
		set { clickable = value; }
	}

	protected virtual void OnClick()
	{
		if (isEnabled)
			EventDelegate.Execute(onClick);
	}
}
