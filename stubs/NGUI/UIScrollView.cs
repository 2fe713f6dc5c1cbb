// Stand-in for NGUI's UIScrollView: a dragged area; ResetPosition scrolls back to where it started.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	Vector3 startPosition;

	void Awake()
	{
		startPosition = transform.localPosition;
	}

	public void ResetPosition()
	{
		transform.localPosition = startPosition;
	}
}
