using UnityEngine;

/// <summary>
/// Position of a part that moves between two end states: the landing gear, the folding wings, and
/// (InputManager.StatoAereo) the aircraft itself, UP in flight and DOWN on the ground.
/// TODOWN and TOUP are the states while the part is moving.
/// </summary>
public enum eGearState
{
	UP,
	TODOWN,
	DOWN,
	TOUP
}
