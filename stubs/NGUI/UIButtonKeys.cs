// Stand-in for NGUI's UIButtonKeys: the controller-navigation links between buttons.
using UnityEngine;

public class UIButtonKeys : MonoBehaviour
{
	public UIButtonKeys selectOnUp;
	public UIButtonKeys selectOnDown;
}
