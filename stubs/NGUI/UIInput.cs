// Stand-in for NGUI's UIInput: an editable text field.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	string mValue = "";

	public string value
	{
		get { return mValue; }
		set { mValue = value ?? ""; }
	}
}
