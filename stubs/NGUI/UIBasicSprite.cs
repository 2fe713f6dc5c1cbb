// Stand-in for NGUI's UIBasicSprite: the shared base of sprites and textures, with a fill amount.
using UnityEngine;

public class UIBasicSprite : UIWidget
{
	protected float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}
