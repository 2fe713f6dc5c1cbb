/*
 * Swings this object's local X rotation between 0 and 30 degrees. Open and Close set the target,
 * re-enable the component and play its audio. Update then turns the object at 15 degrees per
 * second, snaps it to the end and disables itself. Outside play, or while paused, the audio is
 * paused. SetOpen and SetClose jump straight to the end angles.
 */
using UnityEngine;

public class CockpitMove : MonoBehaviour
{
	public void Open()
	{
		this.xtarget = 30f;
		base.enabled = true;
		base.audio.Play();
	}

	public void Close()
	{
		this.xtarget = 0f;
		base.enabled = true;
		base.audio.Play();
	}

	public void SetOpen()
	{
		base.transform.localEulerAngles = new Vector3(30f, 0f, 0f);
	}

	public void SetClose()
	{
		base.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
	}

	private void Update()
	{
		if (Master.GameState == eGameState.PLAYING && !Master.Paused)
		{
			if (!base.audio.isPlaying)
			{
				base.audio.Play();
			}
			if (this.xtarget == 0f)
			{
				base.transform.localEulerAngles = new Vector3(base.transform.localEulerAngles.x - Time.deltaTime * 15f, 0f, 0f);
				// The 1 and 29 degree thresholds end the swing before a frame's step can overshoot
				// the exact end; a full swing takes about two seconds.
				if (base.transform.localEulerAngles.x < 1f)
				{
					base.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
					base.enabled = false;
				}
			}
			else
			{
				base.transform.localEulerAngles = new Vector3(base.transform.localEulerAngles.x + Time.deltaTime * 15f, 0f, 0f);
				if (base.transform.localEulerAngles.x > 29f)
				{
					base.transform.localEulerAngles = new Vector3(30f, 0f, 0f);
					base.enabled = false;
				}
			}
		}
		else if (base.audio.isPlaying)
		{
			base.audio.Pause();
		}
	}

	protected float xtarget;
}
