/*
 * Copies the target name into the label only on enable, so later changes appear only after
 * re-enabling.
 */
using UnityEngine;

public class GUI_Target_Name_Label : MonoBehaviour {
	private UILabel label;

	void Awake(){
		label = GetComponent<UILabel>();
	}
	void OnEnable(){
		label.text = StateManager.ActiveStateManager.TargetName;
	}
}
