using UnityEngine;

/// <summary>
/// HD blob shadow (prefab Aircrafts/Shared/BlobShadowHD): lies on the ground straight under its
/// target, Size wide, turned with the target's heading and narrowed as it banks. Hidden when no
/// ground lies within MaxDistance below the target.
/// </summary>
public class CharacterShadow : MonoBehaviour
{
	public GameObject target;
	public float Size = 10;
	public float MaxDistance = 300;
	public LayerMask GroundMask = 40960;

	void LateUpdate ()
	{
		var t = target.transform;
		RaycastHit hit;
		if (Physics.Raycast (new Ray (t.position, Vector3.down), out hit, MaxDistance, GroundMask)) {
			renderer.enabled = true;
			transform.position = hit.point + Vector3.up * 0.2f;
			transform.eulerAngles = new Vector3 (90, t.eulerAngles.y, 0);
			// 60 degrees of bank halves the width, 90 degrees gives zero.
			transform.localScale = new Vector3 (Size * Mathf.Abs (Mathf.Cos (t.eulerAngles.z * Mathf.Deg2Rad)), Size, 1);
		} else {
			renderer.enabled = false;
		}
	}
}
