/*
 * Marks an object as a target with type flags, a name and a distance defaulting to 10000;
 * SetIsWaypoint only sets the waypoint flag.
 */
using UnityEngine;



public class TargetTag : MonoBehaviour
{
   public bool IsWaypoint;
   public bool IsMainTarget;
   public bool IsAirTarget;
   public bool HasIflols;
   public string Name = string.Empty;
   public float Distance = 10000;

   public void SetIsWaypoint()
   {
      IsWaypoint = true;
   }
}
