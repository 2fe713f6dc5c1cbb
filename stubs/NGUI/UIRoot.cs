// Stand-in for NGUI's UIRoot: scales the UI so the screen is manualHeight units tall.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;

	void Awake()
	{
		UpdateScale();
	}

	void Update()
	{
		UpdateScale();
	}

	void UpdateScale()
	{
		float size = 2f / manualHeight;
		transform.localScale = new Vector3(size, size, size);
	}
}
