// Stand-in for NGUI's UICamera: the input state shared by the UI (control scheme, selected object).
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ControlScheme { Mouse, Controller }

	public static ControlScheme currentScheme = ControlScheme.Mouse;

	/// <summary>The object that has the keyboard / controller focus.</summary>
	public static GameObject selectedObject { get; set; }
}
