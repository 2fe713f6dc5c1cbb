using UnityEngine;

/// <summary>
/// One tree of an RTreeManager: where it stands and how it looks; TreeGo is its imposter while it
/// holds one from the pool.
/// </summary>
[System.Serializable]
public class RTreeData
{
	public Vector3 WorldPosition;
	public Vector3 EulerAngles;
	public Material Material;

	public GameObject TreeGo;
	public float NextExecutionTime;
}
