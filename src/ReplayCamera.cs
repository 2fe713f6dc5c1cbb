using UnityEngine;

/// <summary>
/// Telecamera fissa della scena usata nella replay. Quando viene abilitata prende la telecamera
/// principale; AnimationStep la tiene puntata sull'aereo a ogni frame della replay.
/// </summary>
public class ReplayCamera : MonoBehaviour
{
	/// <summary>
	/// La prima telecamera importante è quella scelta all'inizio della replay.
	/// </summary>
	public bool Important;
	/// <summary>
	/// Inclusa nel giro delle telecamere anche se lontana dall'aereo.
	/// </summary>
	public bool AlwaysInclude;
	public bool UseLowShadows;
	public string ReplayCameraName = string.Empty;
	public float FieldOfView = 30;

	void OnEnable()
	{
		// Fuori dalla replay le telecamere della scena restano ferme.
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
