/*
 * Passes the current gate step when an aircraft's "FuseCollider" enters this trigger and this
 * object is that step's target.
 */
using UnityEngine;

public class Gate : MonoBehaviour {

	public Gate() {}

	void OnTriggerEnter(Collider other) {

		if(Master.GameState == eGameState.PLAYING && !Master.Paused) {
	
			if(other.name == "FuseCollider" && other.gameObject.transform.parent != null && 
				other.gameObject.transform.parent.GetComponent<Aircraft>() != null) {
		
				LevelStep_Gate step = Level.ActiveLevel.CurrentStep as LevelStep_Gate;
				if(step != null && gameObject == step.TargetGO) {
					step.Pass();
				}
			}
		}
	}
}
