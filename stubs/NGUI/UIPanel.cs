// Stand-in for NGUI's UIPanel: groups widgets and fades them all with its alpha.
using UnityEngine;

public class UIPanel : UIRect
{
	float mAlpha = 1f;

	public float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}
}
