/*
 * On each tick of its base timer, sizes a bar to the speed delta divided by scale and clamped to
 * ±1, up to maxLenght units tall.
 */
using UnityEngine;

public class GUI_CurrentSpeedDelta : GUI_UpdateEvery {

	private UIWidget sprite;
	private Vector3 startPosition;
	public float maxLenght = 50;
	public float scale = 100;

	void Awake(){
		sprite = GetComponent<UIWidget>();
		startPosition = transform.localPosition;
	}


	void UpdateEvery(){
		float deltaFraction = Mathf.Clamp( StateManager.ActiveStateManager.DeltaSpeed / scale,-1,1);
		sprite.height = (int)(maxLenght * Mathf.Abs(deltaFraction));
		if(deltaFraction>0){
			sprite.transform.localPosition = startPosition;
		}else{
			// A negative delta shifts the bar by its own length: at -0.5 with maxLenght 50 it
			// moves 25 units down.
			sprite.transform.localPosition = startPosition - (Vector3.down*(maxLenght*deltaFraction));
		}
	}
	



}
