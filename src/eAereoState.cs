using UnityEngine;

/// <summary>
/// State of the aircraft: intact, in flight, on the carrier's deck, landed on the carrier (stopped on its deck, by a wire or none),
/// on the ground, exploded, collision with the terrain.
/// </summary>
public enum eAereoState
{
	INTEGRO,
	INVOLO,
	INPONTE,
	APPONTATO,
	ATERRA,
	ESPLOSO,
	COLLISIONETERRA
}
