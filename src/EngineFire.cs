using UnityEngine;

public class EngineFire : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// Converts metres per second to knots; one knot is 0.514444 m/s.
		float speedKts = StateManager.ActiveStateManager.Speed / 0.514444f;
		// At 200 kts the particles start at 20 units per second.
		particleSystem.startSpeed = speedKts / 10.0f;
	}
}
