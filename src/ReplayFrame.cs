using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Un frame della replay: lo stato registrato di ogni oggetto della replay.
/// </summary>
public class ReplayFrame
{
	public Dictionary<GameObject, ObjectFrame> ObjectFrames = new Dictionary<GameObject, ObjectFrame>();
}
