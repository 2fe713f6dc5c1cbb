using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One replay frame: the recorded state of each replay object, keyed by its GameObject.
/// </summary>
public class ReplayFrame
{
	public Dictionary<GameObject, ObjectFrame> ObjectFrames = new Dictionary<GameObject, ObjectFrame>();
}
