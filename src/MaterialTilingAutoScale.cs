/*
 * Every frame, sets the main texture tiling to a whole-number multiple derived from screen height,
 * Height and the camera's orthographic size.
 */
using UnityEngine;

public class MaterialTilingAutoScale : MonoBehaviour
{
	
	public Camera RefCamera;
	public int Height = 8;
	public float ScaleX = 1;
	public float ScaleY = 1;
	
	void Update ()
	{
		// For example, 720 / 8 / 5 = 18 repeats, scaled by ScaleX and ScaleY.
		int rate = Mathf.FloorToInt(Screen.height/(float)Height/RefCamera.orthographicSize);
		
		renderer.material.SetTextureScale("_MainTex", new Vector2(rate*ScaleX, rate*ScaleY));
	}
}
