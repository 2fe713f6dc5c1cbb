using UnityEngine;

/// <summary>
/// Stato dell'aereo: integro, in volo, sul ponte della portaerei, appontato (fermato dal cavo),
/// a terra, esploso, collisione col terreno.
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
