/*
 * Once a second, shows the straight-line distance from the aircraft to the named target in
 * nautical miles with one decimal. It writes to a GUIText when present and otherwise to a
 * TextMesh, and blanks the text when there is no state manager or no target name.
 */
using UnityEngine;
using System.Collections;

public class GUIDistance : MonoBehaviour {

	void OnEnable () {
		StartCoroutine(updateValue());
	}
	
	IEnumerator updateValue () {
		while(true){
			if ((StateManager.ActiveStateManager != null) && !string.IsNullOrEmpty(StateManager.ActiveStateManager.TargetName))
			{
				float dist = Vector3.Distance(StateManager.ActiveStateManager.AircraftPosition,StateManager.ActiveStateManager.TargetPosition);
				if (this.guiText != null)
				{
					// Dividing by 1852, the metres in a nautical mile, turns 3704 into "2.0".
					this.guiText.text = string.Format ("{0:0.0}",(dist / 1852));
				}
				else
				{
					this.GetComponent<TextMesh>().text = string.Format ("{0:0.0}",(dist / 1852));
				}
				
			}
			else
			{
				if (this.guiText != null)
				{
					this.guiText.text = string.Empty;
				}
				else
				{
					this.GetComponent<TextMesh>().text = string.Empty;
				}
			}
			yield return new WaitForSeconds(1);
		}
	}
}
