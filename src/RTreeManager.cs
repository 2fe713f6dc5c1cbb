/*
 * Keeps tree imposter objects alive only for trees near the main camera and inside its view,
 * within a fixed pool of slots. Start reads the pool size and distance limit from
 * RTreeManagerSettings and, if the pool is positive, runs Compute every 0.1 seconds. Compute first
 * checks the manager's own distance from the camera, destroying every spawned tree once it is
 * beyond Range plus offDistance. While active, it walks Trees, spawning or destroying each tree's
 * object. treesAvailables counts free slots: each spawn takes one and each destroy returns one.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class RTreeManager : MonoBehaviour {

	
	public Material[] Materials;
	public GameObject ImposterPrefab;
	[HideInInspector]public List<RTreeData> Trees;
	[HideInInspector]public float nextExecutionTime = 0;
	[HideInInspector]public bool	activated;
	[HideInInspector]public bool	delete;
	[HideInInspector]public bool	insert;
	[HideInInspector]public Vector3 gizmoPos;
	[HideInInspector]public bool	gizmoActive;
	[HideInInspector]public float Range = 6000;
	[HideInInspector]public int treesAvailables = 1000;
	private float offDistance = 4000f;
	[HideInInspector]public float brushSize = 200;
	[HideInInspector]public float spacing = 10;


	void Start ()
	{
		activated = false;
		nextExecutionTime = 0;
		treesAvailables = RTreeManagerSettings.TreesPoolSize;
		
		offDistance = RTreeManagerSettings.OffDistance;
		
		
		if(RTreeManagerSettings.TreesPoolSize>0)
			InvokeRepeating("Compute", 0, 0.1f);
	}
	
	void Compute ()
	{
		if(nextExecutionTime<Time.timeSinceLevelLoad)
		{
			float dist = (transform.position-Camera.main.transform.position).magnitude;
			// Closer managers recheck sooner: at 7000 units with Range 6000 the delay is 1 second,
			// and inside Range it is negative, so every tick rechecks.
			nextExecutionTime = Time.timeSinceLevelLoad + (dist-Range)/1000;
			if(dist<Range + offDistance)
			{
				activated=true;
			}
			else if(activated)
			{
				activated=false;
				foreach(RTreeData tree in Trees)
				{
					if(tree.TreeGo!=null)
					{
						Destroy(tree.TreeGo);
						tree.TreeGo=null;
						treesAvailables++;
					}
				}
			}
		}
		else if(!activated)
			return;

		
		Plane[] Frustrum = GeometryUtility.CalculateFrustumPlanes(Camera.main);
		foreach(RTreeData tree in Trees)
		{
			if(tree.TreeGo!=null)
			{
				if(tree.NextExecutionTime<Time.timeSinceLevelLoad)
				{
					float dist = (tree.WorldPosition-Camera.main.transform.position).magnitude;
					// Each tree is tested as a 20-unit box around its position; leaving view or
					// passing offDistance frees its slot.
					if(dist>offDistance || !GeometryUtility.TestPlanesAABB(Frustrum, new Bounds(tree.WorldPosition, new Vector3(20,20,20))))
					{
						Destroy(tree.TreeGo);
						tree.TreeGo=null;
						treesAvailables++;
					}
					else
						tree.TreeGo.collider.enabled = (dist<50);
					
					// A tree 500 units away is next rechecked after 0.5 seconds.
					tree.NextExecutionTime = Time.timeSinceLevelLoad + dist/1000;
				}
			}
			else if(treesAvailables>0 && tree.NextExecutionTime<Time.timeSinceLevelLoad)
			{
				float dist = (tree.WorldPosition-Camera.main.transform.position).magnitude;
				tree.NextExecutionTime = Time.timeSinceLevelLoad + dist/1000;
				if(dist<offDistance )
				{
					if(GeometryUtility.TestPlanesAABB(Frustrum, new Bounds(tree.WorldPosition, new Vector3(20,20,20))))
					{
	
						// Spawning happens only while a slot is free, so live imposters stay
						// within the pool size.
						tree.TreeGo = (GameObject)Instantiate(ImposterPrefab);
						tree.TreeGo.transform.parent = transform;
						tree.TreeGo.transform.position = tree.WorldPosition;
						tree.TreeGo.transform.eulerAngles = tree.EulerAngles;
						tree.TreeGo.renderer.sharedMaterial = tree.Material;
						treesAvailables--;
					}
				}
			}
		}
		
	}

}
