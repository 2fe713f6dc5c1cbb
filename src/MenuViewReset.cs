/*
 * Confirmation view: Reset clears stored preferences; both buttons return to Settings.
 */
using UnityEngine;

public class MenuViewReset : MenuView
{
	public void Back ()
	{
		MenuMaster.instance.LoadView ("Settings");
	}

	public void Reset ()
	{
		Master.ResetPrefs ();
		MenuMaster.instance.LoadView ("Settings");
	}
}
