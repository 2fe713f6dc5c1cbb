/*
 * While enabled, calls UpdateEvery by name every updateEvery seconds, starting at once; subclasses
 * override it.
 */
using UnityEngine;

public class GUI_UpdateEvery : MonoBehaviour {
	public float updateEvery= 0.2f;

	protected virtual void OnEnable(){
		// The interval is read here, so changing updateEvery later has no effect until the next
		// enable.
		InvokeRepeating("UpdateEvery", 0f, updateEvery);
	}
	protected virtual void OnDisable(){
		CancelInvoke("UpdateEvery");
	}
	protected virtual void UpdateEvery(){

	}
}
