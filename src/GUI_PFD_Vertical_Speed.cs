/*
 * Moves a vertical-speed pointer from startPosition by up to extension units, up or down by sign,
 * with the magnitude shaped through curve. Vertical speed becomes feet per minute divided by
 * scale, so with the default 100, 0.508 m/s gives 1.0. The pointer eases toward that value each
 * frame and uses outOfScaleColor while the eased magnitude exceeds 1.
 */
using UnityEngine;

public class GUI_PFD_Vertical_Speed : MonoBehaviour {
	public float startPosition = -92;
	public float extension = 54;
	public AnimationCurve curve = AnimationCurve.Linear(0,0,1,1);
	public Color normalColor = Color.red;
	public Color outOfScaleColor = Color.yellow;
	public float scale = 100.0f;

	private bool currentOutOfScale = false;

	private float currentVelocity = 0;
	private UIWidget widget;

	void Awake(){
		widget = GetComponent<UIWidget>();
		widget.color = normalColor;
		currentOutOfScale = false;
		currentVelocity = 0;
	}

	/// <summary>
	/// Starts the eased value at the current reading, so enabling shows no sweep from zero.
	/// </summary>
	void OnEnable(){
		currentVelocity = ( StateManager.ActiveStateManager.VerticalSpeed / 0.3048f * 60 ) /scale;
	}

	void Update(){
		float targetVelocity =  ( StateManager.ActiveStateManager.VerticalSpeed / 0.3048f * 60 ) /scale;
		
		currentVelocity  = Mathf.Lerp(currentVelocity,targetVelocity,Time.deltaTime);
		float vel = Mathf.Abs(currentVelocity);
		float val = curve.Evaluate( vel );
		Vector3 pos = transform.localPosition;
		pos.y = startPosition + extension* val*Mathf.Sign(currentVelocity);
		transform.localPosition = pos;

		bool isOutOfScale = vel>1;
		// The colour is written only when the out-of-scale flag flips, not every frame.
		if(isOutOfScale != currentOutOfScale){
			currentOutOfScale = isOutOfScale;
			widget.color =  currentOutOfScale? outOfScaleColor : normalColor;
		}


	}

}
