/*
 * Base for a scrolling tape: subclasses supply the current value and a target through getValue and
 * getTargetValue. Each frame the shown value eases toward the current one, and the tiled texture
 * and tick labels scroll by value times ratio. Labels are rewritten only when the value crosses
 * into another stepValue band. A marker transform is offset by the target's distance from the
 * shown value, clamped to 4.5 label steps.
 */
using UnityEngine;

public class GUI_Ruler : MonoBehaviour {
	public float ratio = 0.1f;
	public float textureU = 1;
	public float textureV = 10;
	public float labelStep =-16;
	public int stepValue = 20;
	public Transform targetValue;

	private int currentScaleFactor=-1;


	private Transform tickLabel;
	private UITexture texture;
	private UILabel[] labels;
	private float currentValue;

	void Awake(){
		texture = GetComponent<UITexture>();
		// The first child must carry the tick labels; they are numbered downward in the order the
		// lookup returns them.
		tickLabel = transform.GetChild(0);
		labels = tickLabel.GetComponentsInChildren<UILabel>();

	}
	void Start(){
	}

	protected virtual float getValue(){
		return 0;
	}
	protected virtual float getTargetValue(){
		return 0;
	}

	void OnEnable(){
		currentValue = getValue();
	}
	void Update(){
		float value = getValue();
		currentValue = Mathf.Lerp(currentValue,value,Time.deltaTime);

		int divided = (int) currentValue /stepValue;
		if(currentScaleFactor != divided){	
			currentScaleFactor = divided;
			// Labels start two and a half steps above the band: with stepValue 20 and a value of
			// 130, the band is 6 and labels read 170, 150, 130 and so on.
			int labelValue = currentScaleFactor*stepValue + (int)(stepValue*2.5f);
			foreach(UILabel lbl in labels){
				lbl.text = labelValue.ToString();
				labelValue-=stepValue;
			}
		}
		// With ratio 0.1 and labelStep -16, a target 10 above the value gives -16, moving the
		// marker up 16; the clamp keeps it within 72 units.
		targetValue.localPosition = Vector3.down*  Mathf.Clamp(  ((getTargetValue()-currentValue)*ratio*labelStep) , labelStep * 4.5f, -labelStep* 4.5f);
		texture.uvRect = new Rect(0,  
		                          	(((currentValue) *ratio))%1, 
		                          	textureU, textureV );
		// The label block cycles every two texture repeats, 20 value units at ratio 0.1, shifting
		// by up to two label steps.
		tickLabel.localPosition = (Vector3.up*( ( (currentValue *ratio))%2) *labelStep);
	}
}
