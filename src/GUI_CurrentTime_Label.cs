/*
 * Formats level time as two-digit minutes and seconds, so 125.7 seconds shows 02:05.
 */
using UnityEngine;

public class GUI_CurrentTime_Label : GUI_UpdateEvery_Label {
		protected override void UpdateEvery(){
			int divMin = Mathf.FloorToInt(Level.ActiveLevel.LevelTime / 60.0f);
			int modSec = Mathf.FloorToInt(Level.ActiveLevel.LevelTime - (divMin*60));
			label.text = string.Format("{0:00}:{1:00}", divMin, modSec);  
		}
}
