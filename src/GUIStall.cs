/*
 * Shows the stall indicator while the active aircraft's Stallo flag is set, checking it every 0.4
 * s while enabled.
 */
using UnityEngine;

public class GUIStall : MonoBehaviour {
	
	private UISprite sprite;
	
	private void Awake()
	{
		sprite = GetComponent<UISprite>();
	}
	
	private void OnEnable()
	{
		InvokeRepeating("updateGUI",0f,0.4f);
	}
	
	private void OnDisable()
	{
		CancelInvoke("updateGUI");
	}
	
	private void updateGUI()
	{
		if(sprite!=null)
		{
			sprite.enabled = Level.ActiveLevel.ActiveAircraft.Stallo;
		}
		else
		{
			// Used when the object has no UISprite.
			renderer.enabled = Level.ActiveLevel.ActiveAircraft.Stallo;
		}
		
	}
}
