/*
 * Scrolls the object down one unit per knot, easing the shown speed toward the current one each
 * frame.
 */
using UnityEngine;

public class GUI_CurrentSpeed_Levels : MonoBehaviour {
	private float value;

	void Update(){
		value = Mathf.Lerp(value, (StateManager.ActiveStateManager.Speed/0.514444f)/100f, Time.deltaTime/0.5f);
		transform.localPosition = new Vector3(0, -value*100, 0);
	}


}
