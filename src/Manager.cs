using UnityEngine;

/// <summary>
/// The level scene's manager; keeps the main camera's full culling mask, which the follow view
/// restores after a replay camera narrowed it.
/// </summary>
public class Manager : MonoBehaviour
{
	public static Manager instance;

	public LayerMask MainCameraFullMask = -1;

	void Awake ()
	{
		instance = this;
	}
}
