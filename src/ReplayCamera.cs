using UnityEngine;

/// <summary>
/// A fixed scene camera for replays. Enabled during a replay, it takes the main camera;
/// AnimationStep keeps it aimed at the aircraft on each replay frame.
/// </summary>
public class ReplayCamera : MonoBehaviour
{
	/// <summary>
	/// The first Important camera is the one a replay starts with.
	/// </summary>
	public bool Important;
	/// <summary>
	/// Taken in the camera cycle even when far from the aircraft.
	/// </summary>
	public bool AlwaysInclude;
	public bool UseLowShadows;
	public string ReplayCameraName = string.Empty;
	/// <summary>
	/// The main camera's field of view from here; the follow view sets it back to 60.
	/// </summary>
	public float FieldOfView = 30;

	void OnEnable()
	{
		// Outside a replay the scene cameras stay idle.
		if (!Master.Replay)
			return;

		GameObject mainCamera = Level.ActiveLevel.MainCamera;
		mainCamera.transform.parent = transform;
		mainCamera.transform.localPosition = Vector3.zero;
		mainCamera.transform.localEulerAngles = Vector3.zero;
		mainCamera.camera.fieldOfView = FieldOfView;

		MenuViewReplay menuViewReplay = MenuMaster.instance.ActiveMenuView as MenuViewReplay;
		if (menuViewReplay != null)
			menuViewReplay.CameraTitle.text = ReplayCameraName;

		AnimationStep();
	}

	public void AnimationStep()
	{
		transform.LookAt(Level.ActiveLevel.ActiveAircraft.transform.position);
	}
}
