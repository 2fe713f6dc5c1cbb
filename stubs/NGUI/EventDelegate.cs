// Stand-in for NGUI's EventDelegate: a method to call on a target behaviour.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	MonoBehaviour target;
	string methodName;

	// A prefab's entry ({"target": {"ref": ...}, "methodName": ...}): the loader sets its fields, and
	// Instantiate copies it (it is Serializable) with its target pointed at the copy.
	public EventDelegate() { }

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	/// <summary>Calls the parameterless method methodName (any access level) on target.</summary>
	public void Execute()
	{
		if (target == null) return;

		MethodInfo m = Messages.Find(target.GetType(), methodName, 0);
		if (m != null)
		{
			m.Invoke(target, null);
			return;
		}
		Debug.Log("EventDelegate: " + target.GetType() + " has no method " + methodName);
	}

	public static void Execute(List<EventDelegate> list)
	{
		// A copy, so a delegate may change the list it is called from.
		foreach (EventDelegate del in list.ToArray())
			del.Execute();
	}
}
