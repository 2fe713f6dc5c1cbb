/*
 * Text counterpart of the engine gauge: it eases a subclass-supplied 0..1 value, colours the label
 * from the gradient, and shows the value times scale as a truncated integer.
 */
using UnityEngine;

public class GUI_Engine_Label : GUI_UpdateEvery_Label {
	public Gradient gradient;
	private float currentAmount;
		
	public int engineIndex;
	public int scale = 321;

	protected virtual float getTargetValue01(){
		return 0;
	}
	/// <summary>
	/// Seeds the shown value before the base timer starts, so enabling shows the current reading
	/// without a ramp.
	/// </summary>
	protected override void OnEnable(){
		currentAmount = getTargetValue01();
		setGraphics();
		base.OnEnable();
	}
	void Update () {
		float targetValue = getTargetValue01();
		if(currentAmount !=  targetValue){
			currentAmount = Mathf.Lerp(currentAmount , targetValue, Time.deltaTime);
			if(Mathf.Abs(currentAmount - targetValue) < 0.01f){
				currentAmount = targetValue;
			}
			setGraphics();
		}
	}
	
	void setGraphics(){
		label.color = gradient.Evaluate(currentAmount);
		// With scale 321, a value of 0.5 shows 160.
		label.text =  ( (int) (scale*currentAmount)).ToString();
	}
}
