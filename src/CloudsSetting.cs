/*
 * Holds inspector-editable settings for a block of clouds: a center, a half side width, a minimum
 * and maximum cloud count, and a minimum quality level.
 */
using UnityEngine;


[System.Serializable]
public class CloudsSetting
{
	public Vector3 Center = new Vector3(0,0,0);

	public float HalfSideWidth=200;
	public int CloudsQuantityMin =20;
	public int CloudsQuantityMax =20;

	public int ActiveFromQualityLevel=0;
}
