// Stand-in for NGUI's UIInput: an editable text field.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	string typed = "";

	public string value
	{
		get { return typed; }
		set { typed = value ?? ""; }
	}
}
