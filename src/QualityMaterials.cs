/*
 * On Awake, replaces the mesh material with one loaded from
 * Materials/Quality_{level}/MaterialPath.
 */
using UnityEngine;

public class QualityMaterials : MonoBehaviour {
	
	public string MaterialPath;
	
	void Awake () {
		GetComponent<MeshRenderer>().material = Resources.Load(string.Format("Materials/Quality_{0}/{1}", QualitySet.MaterialsLevel, MaterialPath)) as Material; 
	}
}
