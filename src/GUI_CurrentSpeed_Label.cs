using UnityEngine;

public class GUI_CurrentSpeed_Label : GUI_UpdateEvery_Label {
	protected override void UpdateEvery(){
		// 0.514444 is metres per second in one knot; e.g. 10.29 shows 20.
		int num = (int) (StateManager.ActiveStateManager.Speed/0.514444f);
		string str = num.ToString();
		if(!str.Equals(label.text))
			label.text = str;
	}
}
