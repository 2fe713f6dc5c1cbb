using UnityEngine;

/// <summary>
/// Oggetto registrato nella replay. Di base registra posizione, rotazione e gli eventi in attesa;
/// le sottoclassi registrano di più.
/// </summary>
public class ReplayObject : MonoBehaviour
{
	/// <summary>
	/// Eventi accaduti dall'ultimo frame registrato, separati da ';'. Ogni frame li prende e li
	/// svuota, così un evento finisce in un solo frame.
	/// </summary>
	[HideInInspector]
	public string PendingReplayEvents = string.Empty;

	/// <summary>
	/// Ogni oggetto si iscrive alla lista della replay del livello quando parte.
	/// </summary>
	protected virtual void Start()
	{
		// One entry per object: a frame keys its object frames by GameObject.
		if (!Level.ActiveLevel.ReplayObjectList.Contains(gameObject))
			Level.ActiveLevel.ReplayObjectList.Add(gameObject);
	}

	public void AddPendingReplayEvents(string replayEvent)
	{
		if (PendingReplayEvents.Length > 0)
			PendingReplayEvents += ";";
		PendingReplayEvents += replayEvent;
	}

	public virtual ObjectFrame RecordReplayFrame()
	{
		ObjectFrame frame = new ObjectFrame();
		frame.Position = transform.position;
		frame.EulerAngles = transform.eulerAngles;
		frame.Events = PendingReplayEvents;
		PendingReplayEvents = string.Empty;
		return frame;
	}

	public virtual void InitReplay(ObjectFrame Frame)
	{
		transform.position = Frame.Position;
		transform.eulerAngles = Frame.EulerAngles;
	}

	public virtual void SetReplayFrame(ObjectFrame Frame)
	{
		transform.position = Frame.Position;
		transform.eulerAngles = Frame.EulerAngles;
	}
}
