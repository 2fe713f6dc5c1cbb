// Stand-in for NGUI's UITexture: a widget showing a whole texture through a uv rectangle.
using UnityEngine;

public class UITexture : UIBasicSprite
{
	public Texture mainTexture { get; set; }

	public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);
}
