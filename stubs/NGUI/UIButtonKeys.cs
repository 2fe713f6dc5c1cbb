// Stand-in for NGUI's UIButtonKeys: the controller-navigation links between buttons.
using UnityEngine;

public class UIButtonKeys : MonoBehaviour
{
	public bool startsSelected = false;
	public UIButtonKeys selectOnUp;
	public UIButtonKeys selectOnDown;

	protected virtual void Start()
	{
		if (startsSelected && (UICamera.selectedObject == null || !NGUITools.GetActive(UICamera.selectedObject)))
		{
			UICamera.currentScheme = UICamera.ControlScheme.Controller;
			UICamera.selectedObject = gameObject;
		}
	}
}
