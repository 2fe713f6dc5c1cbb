/*
 * Grows a bar as reconnaissance time runs out. With 4 s left, the width is 0.6 * 0.15 = 0.09. The
 * current step must be LevelStep_Recoinssance.
 */
using UnityEngine;

public class GUITimeRec : MonoBehaviour {
	void OnEnable()
	{
		transform.localScale = new Vector3(0,0.015f,1.0f);
	}
	void FixedUpdate () 
	{
		float tempoPerc = 0;
		tempoPerc = (10-((LevelStep_Recoinssance)Level.ActiveLevel.CurrentStep).RecoinssanceTimeLeft)/10;
		transform.localScale = new Vector3(tempoPerc*0.15f,0.015f,1.0f);
	}
}
