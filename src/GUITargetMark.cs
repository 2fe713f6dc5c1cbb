/*
 * Draws the on-screen marker for one TargetTag, but only while the game is PLAYING and the tag is
 * the level's current radar waypoint. The tag's world position is projected into the viewport of
 * the camera picked by InitCamera. On screen, a far tag gets a waypoint icon plus distance text,
 * and a near air target gets a target icon. Off screen or behind the camera, the waypoint icon is
 * pinned to the screen border in the tag's direction. SetTargetTag must be called first, and every
 * icon is hidden at the start of each step.
 */
using UnityEngine;

public class GUITargetMark : MonoBehaviour {
	
	public GameObject Waypoint;
	public GameObject TargetAquired;
	public GameObject Target;
	public GameObject TargetID;
	public GameObject TargetDistance;
	
	private Camera MainCamera;
	private TargetTag targetTag;
	
	private Rect screenEdgeRect;
	
	// Use this for initialization
	private void Start ()
	{
		InitCamera();

		screenEdgeRect = new Rect( 0, 0, 1, 1 );
	}
	
	public void SetTargetTag(TargetTag target)
	{
		targetTag = target;	
		TargetID.guiText.text = targetTag.Name;
	}
	
	/// <summary>
	/// CameraView 1 or 2 uses the cockpit camera, and any other view uses the main camera. Start
	/// calls this once, so it must be called again after a view change.
	/// </summary>
	public void InitCamera()
	{
		switch(Level.ActiveLevel.CameraView)
		{
			case 1:
			case 2:
				MainCamera = Level.ActiveLevel.CockpitCamera.camera;
				break;
			default:
				MainCamera = Level.ActiveLevel.MainCamera.camera;
				break;
		}		
	}
	
	void FixedUpdate() 
	{
		Waypoint.guiTexture.enabled 		= false;
		Target.guiTexture.enabled 			= false;
		TargetAquired.guiTexture.enabled 	= false;
		TargetID.guiText.enabled 			= false;
		TargetDistance.guiText.enabled 		= false;
		
		if( Master.GameState != eGameState.PLAYING || 
			targetTag == null || targetTag.transform == null)
			return;
		
		if(Level.ActiveLevel.RadarCurrentWaypoint == targetTag)
		{
			Vector3 targetPos = MainCamera.WorldToViewportPoint( targetTag.transform.position);
			if (targetPos.z > 0 && screenEdgeRect.Contains( targetPos ))
			{
				float distance = (Level.ActiveLevel.ActiveAircraft.transform.position-targetTag.transform.position).magnitude;
				// Beyond 1500 units the distance is divided by 1852 and shown with one decimal;
				// for example, 3704 gives "2.0".
				if(distance>1500) {
					transform.position = targetPos;
					Waypoint.guiTexture.enabled 		= true;
					
					TargetDistance.guiText.enabled 		= true;
					TargetDistance.guiText.text         = string.Format("{0:0.0}",distance / 1852f);
				}
				else if(targetTag.IsAirTarget)
				{
					transform.position = targetPos;
					Target.guiTexture.enabled 			= true;
				}
			}
			else if(targetTag.IsAirTarget || (Level.ActiveLevel.ActiveAircraft.transform.position-targetTag.transform.position).magnitude>1500)
			{
				// This is the direction from the viewport centre (0.5, 0.5) to the projected
				// point.
				Vector2 targetVector2 = new Vector2(targetPos.x - 0.5f, targetPos.y - 0.5f);
	
				float angle;
				// When the point is behind the camera, the projected direction is mirrored, so the
				// offset is added instead of subtracted to flip the arrow.
				if( targetPos.z > 0 )
				{
					angle = Mathf.Atan2(targetVector2.x, targetVector2.y) - 1.5705f;
				}
				else
				{
					angle = Mathf.Atan2(targetVector2.x, targetVector2.y) + 1.5705f;
				}
				
				float cos = Mathf.Cos( angle );
				float sin = Mathf.Sin( angle );
	
				// These are the distances from the centre along (cos, sin) to the four borders at
				// ±0.5. The smallest positive one is the border that is hit first. For an angle of
				// 0: norm2 is 0.5, norm4 is infinite, and the others are negative, so norm is 0.5
				// and the icon sits at (1, 0.5).
				float norm1 = (-0.5f) / cos;
				float norm2 = ( 0.5f) / cos;
				float norm3 = (-0.5f) / sin;
				float norm4 = ( 0.5f) / sin;
				
				float norm = Mathf.Max( 0f, norm1 );
				norm = Mathf.Max( norm, norm2 );
				norm = Mathf.Max( norm, norm3 );
				norm = Mathf.Max( norm, norm4 );
				
				if( norm1 > 0 )
					norm = Mathf.Min( norm, norm1 );
				if( norm2 > 0 )
					norm = Mathf.Min( norm, norm2 );
				if( norm3 > 0 )
					norm = Mathf.Min( norm, norm3 );
				if( norm4 > 0 )
					norm = Mathf.Min( norm, norm4 );
				
				transform.position = new Vector2(0.5f + norm * cos, 0.5f - norm * sin);
				
				Waypoint.guiTexture.enabled 		= true;
			}
		}
	}
}
