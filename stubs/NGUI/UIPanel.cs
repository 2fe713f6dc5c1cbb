// Stand-in for NGUI's UIPanel: groups widgets and fades them all with its alpha.
using UnityEngine;

public class UIPanel : UIRect
{
	float fade = 1f;

	public float alpha
	{
		get { return fade; }
		set { fade = Mathf.Clamp01(value); }
	}
}
