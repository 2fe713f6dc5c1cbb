// Stand-in for NGUI's NGUITools: adding prefab copies under a parent, destroying, searching parents.
using UnityEngine;

public static class NGUITools
{
	/// <summary>A copy of prefab placed under parent (a list's grid lays its items out).</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>Destroys obj at the end of the frame; a GameObject leaves its parent at once.</summary>
	public static void Destroy(Object obj)
	{
		if (obj is GameObject)
			((GameObject)obj).transform.parent = null;
		Object.Destroy(obj);
	}

	/// <summary>The first T on go or on one of its parents.</summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		T comp = go.GetComponent<T>();
		for (Transform t = go.transform.parent; t != null && comp == null; t = t.parent)
			comp = t.gameObject.GetComponent<T>();
		return comp;
	}
}
