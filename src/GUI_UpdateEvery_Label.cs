using UnityEngine;
/* 
 * Das Label ist hier initialisiert!
 * 
 **/
public class GUI_UpdateEvery_Label : GUI_UpdateEvery {
	protected UILabel label;
	/// <summary>
	/// Awake runs before OnEnable, so label is set before the first UpdateEvery call.
	/// </summary>
	void Awake(){
		label = GetComponent<UILabel>();
	}
}
