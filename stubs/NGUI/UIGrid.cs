// Stand-in for NGUI's UIGrid: lays its active children out in one row of cells.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	const float cellWidth = 200f;

	void Start()
	{
		Reposition();
	}

	/// <summary>
	/// Places the active children from the grid's origin, each cellWidth right of the one before;
	/// depth (z) is kept.
	/// </summary>
	public void Reposition()
	{
		int x = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (t.gameObject.activeSelf)
				t.localPosition = new Vector3(cellWidth * x++, 0, t.localPosition.z);
		}
	}
}
