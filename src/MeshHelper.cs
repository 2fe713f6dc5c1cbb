/*
 * Static helpers that toggle MeshRenderer components on a transform and all its descendants.
 * Targets can be reached by child path, GameObject, array or global object name. Every overload
 * funnels into the recursive Transform version, which handles children before the node itself.
 * Names that match nothing are skipped.
 */
using UnityEngine;

public class MeshHelper {
	
	public static void Hide( Transform transform, string[] meshes )
	{
		foreach ( string s in meshes )
		{
			// Find resolves the name or path relative to this transform, not the whole scene.
			Transform t = transform.Find( s );
			if ( t ) MeshHelper.HideMesh( t );
		}
	}
	
	public static void Show( Transform transform, string[] meshes )
	{
		foreach ( string s in meshes )
		{
			Transform t = transform.Find( s );
			if ( t ) MeshHelper.ShowMesh( t );
		}
	}
	
	public static void HideMesh( GameObject main ) { MeshHelper.HideMesh( main.transform ); }
	public static void HideMesh( GameObject[] main )
	{
		foreach ( GameObject g in main ) MeshHelper.HideMesh( g.transform );
	}
	public static void HideMesh( Transform main )
	{
		foreach ( Transform child in main )
			MeshHelper.HideMesh( child );
		
		// Only MeshRenderer is toggled; nodes without one are left unchanged.
		MeshRenderer r = main.GetComponent("MeshRenderer") as MeshRenderer;
		
		if (r) r.enabled = false;
	}
	
	public static void ShowMesh( GameObject main ) { MeshHelper.ShowMesh( main.transform ); }
	public static void ShowMesh( GameObject[] main )
	{
		foreach ( GameObject g in main ) MeshHelper.ShowMesh( g.transform );
	}
	public static void ShowMesh( Transform main )
	{
		foreach ( Transform child in main )
			MeshHelper.ShowMesh( child );
		
		MeshRenderer r = main.GetComponent("MeshRenderer") as MeshRenderer;
		
		if (r) r.enabled = true;
	}
	
	public static void HideMeshByName( string[] names )
	{
		foreach ( string s in names )
		{
			// GameObject.Find searches the scene and returns only active objects.
			GameObject main = GameObject.Find( s );
			if ( main ) MeshHelper.HideMesh( main.transform );
		}
	}
	
	public static void ShowMeshByName( string[] names )
	{
		
		foreach ( string s in names )
		{
			GameObject main = GameObject.Find( s );
			if ( main ) MeshHelper.ShowMesh( main.transform );
		}
	}
}
