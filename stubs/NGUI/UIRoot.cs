// Stand-in for NGUI's UIRoot: scales the UI so the screen is 720 units tall.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	void Awake()
	{
		float size = 2f / 720;
		transform.localScale = new Vector3(size, size, size);
	}
}
