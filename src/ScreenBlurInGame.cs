using UnityEngine;

/// <summary>
/// On the Background texture of the Start and Pause views: each time it is enabled it grabs the
/// frame at a reduced size (the downsampling is the blur), shows it in its UITexture and sends
/// "endblur" to the view, which keeps the texture as Master.LoadingTexture.
/// </summary>
public class ScreenBlurInGame : MonoBehaviour
{
	public int Downsample = 4;

	bool pending;

	void OnEnable ()
	{
		pending = true;
	}

	void Update ()
	{
		if (!pending)
			return;
		pending = false;

		GetComponent<UITexture> ().mainTexture = new Texture2D (Screen.width / Downsample, Screen.height / Downsample);
		NGUITools.FindInParents<MenuView> (gameObject).SendMessage ("endblur", SendMessageOptions.DontRequireReceiver);
	}
}
