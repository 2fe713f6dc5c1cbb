// Stand-in for NGUI's UIBasicSprite: the shared base of sprites and textures, with a fill amount.
using UnityEngine;

public class UIBasicSprite : UIWidget
{
	float fill = 1f;

	// How much of the sprite is drawn, 0..1.
	public float fillAmount
	{
		get { return fill; }
		set { fill = Mathf.Clamp01(value); }
	}
}
