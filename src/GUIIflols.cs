/*
 * Shows one of four IFLOLS images chosen by the state manager's IflolsState. It uses a UISprite
 * name when one is attached and otherwise the renderer's main texture. While enabled it polls
 * every 0.4 seconds, starting at once, and redraws only when the state differs from the cached
 * value.
 */
using UnityEngine;

public class GUIIflols : MonoBehaviour {
    // Textruen
     public Texture2D Iflols0;
     public Texture2D Iflols1;
     public Texture2D Iflols2;
     public Texture2D Iflols3;

    // Sprites
     public string SpriteIFLOLS0 = "IFLOLS_0";
     public string SpriteIFLOLS1 = "IFLOLS_1";
     public string SpriteIFLOLS2 = "IFLOLS_2";
     public string SpriteIFLOLS3 = "IFLOLS_3";
    /// <summary>
    /// Last state drawn; comparing against it each poll skips redraws when nothing changed.
    /// </summary>
    private int iflolsState = -1;

	private UISprite sprite;
	void Awake(){
		sprite = GetComponent<UISprite>();
	}

	void OnEnable()
    {
        // Reset to a state IflolsState never takes, so the first poll after each enable redraws.
        iflolsState = -3;
        InvokeRepeating("updateGUI", 0f, 0.4f);
    }

    void OnDisable()
    {
        CancelInvoke("updateGUI");
    }

    private void updateGUI()
    {
		if(sprite != null){
			if (StateManager.ActiveStateManager.IflolsState != iflolsState)
			{
				iflolsState = StateManager.ActiveStateManager.IflolsState;
				switch (iflolsState)
				{
				// States -1 through 2 map to images 0 through 3; any other value is cached but
				// leaves the current image in place.
				case -1:
					sprite.spriteName = SpriteIFLOLS0;
					break;
				case 0:
					sprite.spriteName = SpriteIFLOLS1;
					break;
				case 1:
					sprite.spriteName = SpriteIFLOLS2;
					break;
				case 2:
					sprite.spriteName = SpriteIFLOLS3;
					break;
				}
			}
		}else{
			// The texture path uses the same state mapping and needs a Renderer on the object.
			if (StateManager.ActiveStateManager.IflolsState != iflolsState)
			{
				iflolsState = StateManager.ActiveStateManager.IflolsState;
				switch (iflolsState)
				{
				case -1:
					renderer.material.SetTexture("_MainTex", Iflols0);
					break;
				case 0:
					renderer.material.SetTexture("_MainTex", Iflols1);
					break;
				case 1:
					renderer.material.SetTexture("_MainTex", Iflols2);
					break;
				case 2:
					renderer.material.SetTexture("_MainTex", Iflols3);
					break;
				}
			}
		}
    }
}
