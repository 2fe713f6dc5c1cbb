/*
 * Base for a round engine gauge: subclasses override getTargetValue to supply a 0..1 reading. Each
 * frame the shown amount eases toward that reading and drives the gradient colour, fill amount and
 * rotation together. OnEnable jumps straight to the target, so no sweep follows enabling.
 */
using UnityEngine;

public class GUI_Engine_Display : MonoBehaviour {
	private float baseRotation= 80;
	private float baseFiller = 0.03f;
	private float totalRotation = -170;
	private float totalFiller = 0.47f;
	public Gradient gradient;
	public int engineIndex;

	private UISprite sprite;
	private float currentAmount;

	void Awake(){
		sprite = GetComponent<UISprite>();
	}
	void OnEnable () {
		currentAmount = getTargetValue();
		setGraphics();
	}

	public virtual float getTargetValue(){
		return 0;
	}

	void Update () {
		float targetValue = getTargetValue();
		if(currentAmount != targetValue){
			currentAmount = Mathf.Lerp(currentAmount , targetValue, Time.deltaTime);
			// Lerp alone never lands exactly, so within 0.01 it snaps, and the inequality check
			// then stops redrawing.
			if(Mathf.Abs(currentAmount - targetValue) < 0.01f){
				currentAmount = targetValue;
			}
			setGraphics();
		}
	}
	/// <summary>
	/// At 0 the fill is 0.03 with rotation 80 degrees; at 1 it is 0.5 with rotation -90.
	/// </summary>
	void setGraphics(){
		sprite.color = gradient.Evaluate(currentAmount);
		sprite.fillAmount =  baseFiller + totalFiller*currentAmount;
		transform.localEulerAngles = Vector3.forward*(baseRotation + totalRotation*currentAmount);
	}
}
