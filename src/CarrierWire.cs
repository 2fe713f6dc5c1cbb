/*
 * Draws a carrier wire between two end transforms with a LineRenderer. Once Agganciato is called,
 * the wire becomes four world-space points running through the active aircraft's Wire point, and
 * Update follows that point each frame. When the aircraft no longer reports being hooked, Update
 * restores the straight two-point line. Hooking is also queued as a replay event, so playback
 * calls the same method when a recorded frame carries it.
 */
using System;
using UnityEngine;

public class CarrierWire : ReplayObject
{
	private void Awake()
	{
		// Needs a LineRenderer on this object and both wire ends assigned. Local-space points keep
		// the straight wire moving with this object.
		this.linerenderer = (LineRenderer)base.GetComponent(typeof(LineRenderer));
		this.linerenderer.SetVertexCount(2);
		this.linerenderer.useWorldSpace = false;
		this.linerenderer.SetPosition(0, base.transform.InverseTransformPoint(this.WireEndA.transform.position));
		this.linerenderer.SetPosition(1, base.transform.InverseTransformPoint(this.WireEndB.transform.position));
	}

	public void Agganciato()
	{
		Debug.Log("Agganciato");
		this.agganciato = true;
		this.linerenderer.useWorldSpace = true;
		this.linerenderer.SetVertexCount(4);
		this.linerenderer.SetPosition(0, this.WireEndA.transform.position);
		this.linerenderer.SetPosition(1, Level.ActiveLevel.ActiveAircraft.Wire.position);
		// The extra point 0.1 units above the hook point gives the bent wire a visible corner at
		// the aircraft.
		this.linerenderer.SetPosition(2, Level.ActiveLevel.ActiveAircraft.Wire.position + Vector3.up * 0.1f);
		this.linerenderer.SetPosition(3, this.WireEndB.transform.position);
		base.AddPendingReplayEvents("Agganciato");
	}

	private void Update()
	{
		if (this.agganciato)
		{
			if (!Level.ActiveLevel.ActiveAircraft.Agganciato)
			{
				this.linerenderer.SetVertexCount(2);
				this.linerenderer.useWorldSpace = false;
				this.linerenderer.SetPosition(0, base.transform.InverseTransformPoint(this.WireEndA.transform.position));
				this.linerenderer.SetPosition(1, base.transform.InverseTransformPoint(this.WireEndB.transform.position));
				this.agganciato = false;
			}
			else
			{
				this.linerenderer.SetPosition(0, this.WireEndA.transform.position);
				this.linerenderer.SetPosition(1, Level.ActiveLevel.ActiveAircraft.Wire.position);
				this.linerenderer.SetPosition(2, Level.ActiveLevel.ActiveAircraft.Wire.position + Vector3.up * 0.1f);
				this.linerenderer.SetPosition(3, this.WireEndB.transform.position);
			}
		}
	}

	public override void SetReplayFrame(ObjectFrame Frame)
	{
		// Checking agganciato stops a replayed event from re-hooking a wire that is already
		// hooked.
		if (!this.agganciato && Frame.Events.Contains("Agganciato"))
		{
			this.Agganciato();
		}
	}

	public override void InitReplay(ObjectFrame Frame)
	{
	}

	public override ObjectFrame RecordReplayFrame()
	{
		ObjectFrame objectFrame = new ObjectFrame();
		objectFrame.Events = this.PendingReplayEvents;
		// Clearing the pending events after handing them to the frame keeps each event from being
		// recorded in a later frame.
		this.PendingReplayEvents = string.Empty;
		return objectFrame;
	}

	public int WireNumber;

	public Transform WireEndA;

	public Transform WireEndB;

	private bool agganciato;

	private LineRenderer linerenderer;
}
