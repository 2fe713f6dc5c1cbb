/*
 * Moves forward along local Z at Speed during unpaused play.
 */
using UnityEngine;

public class E767 : ReplayObject {

	public float Speed = 150.0f;

	public E767() {}

	void FixedUpdate() {
		if (Master.GameState == eGameState.PLAYING && !Master.Paused) {

			transform.Translate(new Vector3(0, 0, Speed * Time.deltaTime), Space.Self);

		}	
	}
}
