using UnityEngine;

/// <summary>
/// An object the replay records and plays back. By default it records its position, its angles
/// and the events pending since the last frame; subclasses record more.
/// </summary>
public class ReplayObject : MonoBehaviour
{
	/// <summary>
	/// Events since the last recorded frame, separated by ';'. Recording a frame takes them and
	/// clears them, so each event lands in exactly one frame.
	/// </summary>
	[HideInInspector]
	public string PendingReplayEvents = string.Empty;

	/// <summary>
	/// Each object joins the level's replay list when it starts.
	/// </summary>
	protected virtual void Start()
	{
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
		return Record(new ObjectFrame());
	}

	/// <summary>
	/// Stores the position, the angles and the pending events in frame.
	/// </summary>
	protected ObjectFrame Record(ObjectFrame frame)
	{
		frame.Position = transform.position;
		frame.EulerAngles = transform.eulerAngles;
		frame.Events = PendingReplayEvents;
		PendingReplayEvents = string.Empty;
		return frame;
	}

	public virtual void InitReplay(ObjectFrame Frame)
	{
		SetReplayFrame(Frame);
	}

	public virtual void SetReplayFrame(ObjectFrame Frame)
	{
		transform.position = Frame.Position;
		transform.eulerAngles = Frame.EulerAngles;
	}
}
