/*
 * Shows one of four ILS indicator images selected by the state manager's ILSState. It sets a
 * UISprite name when one is present and otherwise the renderer's main texture. Polling starts at
 * enable, repeats every 0.4 seconds and stops on disable.
 */
using UnityEngine;

public class GUIIls : MonoBehaviour {
    // Texturen
     public Texture2D ILS0;
     public Texture2D ILS1;
     public Texture2D ILS2;
     public Texture2D ILS3;

     // Sprite
     public string SpriteILS0 = "RADAR_0";
     public string SpriteILS1 = "RADAR_1";
     public string SpriteILS2 = "RADAR_2";
     public string SpriteILS3 = "RADAR_3";

    private int ilsState;
	private UISprite sprite;
	void Awake(){
		sprite = GetComponent<UISprite>();
	}

	void OnEnable()
    {
        // Cached state, reset to one ILSState never takes, so the first poll after each enable
        // redraws. A redraw happens only when ILSState differs from it.
        ilsState = -1;
        InvokeRepeating("updateGUI", 0f, 0.4f);
    }

    void OnDisable()
    {
        CancelInvoke("updateGUI");
    }

    private void updateGUI()
    {

		if(sprite != null){
			if (StateManager.ActiveStateManager.ILSState != ilsState)
			{
				ilsState = StateManager.ActiveStateManager.ILSState;
				switch (ilsState)
				{
				// ILSState 0 to 3 map directly to images 0 to 3; other values are cached with no
				// image change, so the old image stays until a known state arrives.
				case 0:
					sprite.spriteName = SpriteILS0;
					break;
				case 1:
					sprite.spriteName = SpriteILS1;
					break;
				case 2:
					sprite.spriteName = SpriteILS2;
					break;
				case 3:
					sprite.spriteName = SpriteILS3;
					break;
				}
			}
		}else{
			// The texture path uses the same mapping and needs a Renderer on the object.
			if (StateManager.ActiveStateManager.ILSState != ilsState)
			{
				ilsState = StateManager.ActiveStateManager.ILSState;
				switch (ilsState)
				{
				case 0:
					renderer.material.SetTexture("_MainTex", ILS0);
					break;
				case 1:
					renderer.material.SetTexture("_MainTex", ILS1);
					break;
				case 2:
					renderer.material.SetTexture("_MainTex", ILS2);
					break;
				case 3:
					renderer.material.SetTexture("_MainTex", ILS3);
					break;
				}
			}
		}
    }
}
