/*
 * Maps the remaining fuel fraction from the active state manager onto one of seven gauge images.
 * It sets a sprite name when the object has a UISprite and otherwise swaps the renderer material's
 * main texture. Awake caches the sprite, and while enabled the gauge refreshes one second after
 * enable and then every twenty seconds. UpdateImmediate lets other code force a refresh between
 * those ticks.
 */
using UnityEngine;

public class GUIFuel : MonoBehaviour {
	// Texturen
     public Texture2D Fuel0;
     public Texture2D Fuel1;
     public Texture2D Fuel2;
     public Texture2D Fuel3;
     public Texture2D Fuel4;
     public Texture2D Fuel5;
     public Texture2D Fuel6;

    // Sprite
     public string SpriteFuel0 = "FUEL_0";
     public string SpriteFuel1 = "FUEL_1";
     public string SpriteFuel2 = "FUEL_2";
     public string SpriteFuel3 = "FUEL_3";
     public string SpriteFuel4 = "FUEL_4";
     public string SpriteFuel5 = "FUEL_5";
     public string SpriteFuel6 = "FUEL_6";

	 private UISprite sprite;

	void Awake(){
		sprite = GetComponent<UISprite>();
	}

	void OnEnable()
    {
		// OnDisable cancels this repeat, so enabling again does not stack a second one.
		InvokeRepeating("updateOnScreen",1f,20f);
    }

    void OnDisable()
    {
		CancelInvoke("updateOnScreen");
    }

    public void UpdateImmediate()
    {
        updateOnScreen();
    }

	private void updateOnScreen()
    {
        float left = StateManager.ActiveStateManager.FuelLeft;
		
		if(sprite != null){
			// Bands are 0.16 wide and each test is strict: 0.5 falls to level 4, exactly 0.8 to
			// level 5, and anything at or below 0 shows the empty image.
			if (left > 0.8f)
			{
				sprite.spriteName = SpriteFuel6;
			}
			else if (left > 0.64f)
			{
				sprite.spriteName = SpriteFuel5;
			}
			else if (left > 0.48f)
			{
				sprite.spriteName = SpriteFuel4;
			}
			else if (left > 0.32f)
			{
				sprite.spriteName = SpriteFuel3;
			}
			else if (left > 0.16f)
			{
				sprite.spriteName = SpriteFuel2;
			}
			else if (left > 0)
			{
				sprite.spriteName = SpriteFuel1;
			}
			else
			{
				sprite.spriteName = SpriteFuel0;
			}
		}else{
        // Without a UISprite, the same thresholds pick a texture, so this path needs a Renderer on
        // the object.
        if (left > 0.8f)
        {
            renderer.material.SetTexture("_MainTex", Fuel6);
        }
        else if (left > 0.64f)
        {
            renderer.material.SetTexture("_MainTex", Fuel5);
        }
        else if (left > 0.48f)
        {
            renderer.material.SetTexture("_MainTex", Fuel4);
        }
        else if (left > 0.32f)
        {
            renderer.material.SetTexture("_MainTex", Fuel3);
        }
        else if (left > 0.16f)
        {
            renderer.material.SetTexture("_MainTex", Fuel2);
        }
        else if (left > 0)
        {
            renderer.material.SetTexture("_MainTex", Fuel1);
        }
        else
        {
            renderer.material.SetTexture("_MainTex", Fuel0);
        }
		}
    }

}
