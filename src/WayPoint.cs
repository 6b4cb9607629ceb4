/*
 * Forms a chain of waypoints linked through next, and Awake publishes the one flagged isStart as
 * the static start. A follower gets this waypoint's own position as its target until it comes
 * within 6 units, then the next waypoint's position. Gizmos mark each waypoint and its link.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class WayPoint : MonoBehaviour
{
[NonSerialized]
public static WayPoint start;
public WayPoint next;
public bool isStart;
public virtual Vector3 CalculateTargetPosition(Vector3 position)
{
return Vector3.Distance(transform.position,position)>=6 ? transform.position : next.transform.position;
}
public virtual Quaternion CalculateTargetRotation(Vector3 position)
{
return transform.rotation;
}
public virtual Quaternion CalculateTargetRotation2(Vector3 position)
{
return next.transform.rotation;
}
public virtual void Awake()
{
if(isStart)
{
WayPoint.start=this;
}
}
public virtual void OnDrawGizmos()
{
Gizmos.DrawIcon(transform.position,"Waypoint.tif");
}
public virtual void OnDrawGizmosSelected()
{
// Casting a Unity object to bool gives false when next is unassigned, so the last waypoint draws
// no line.
if((bool)next)
{
Gizmos.color=Color.green;
Gizmos.DrawLine(transform.position,next.transform.position);
}
}
public virtual Vector3 CalculatePosition(Vector3 position)
{
return next.transform.position;
}
public virtual float CalPosition()
{
return transform.position.z;
}
}
