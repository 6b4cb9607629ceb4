/*
 * Works like WayPoint but keeps its own static start, so the two kinds of chain have separate
 * starting points. Here both rotation queries return the next waypoint's rotation, and CalPosition
 * returns the next waypoint's full position rather than only a z coordinate.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class WayPoint2 : MonoBehaviour
{
[NonSerialized]
public static WayPoint2 start;
public WayPoint2 next;
public bool isStart;
public virtual Vector3 CalculateTargetPosition(Vector3 position)
{
return Vector3.Distance(transform.position,position)>=6 ? transform.position : next.transform.position;
}
public virtual Quaternion CalculateTargetRotation(Vector3 position)
{
return next.transform.rotation;
}
public virtual Quaternion CalculateTargetRotation2(Vector3 position)
{
return next.transform.rotation;
}
public virtual void Awake()
{
if(isStart)
{
WayPoint2.start=this;
}
}
public virtual void OnDrawGizmos()
{
Gizmos.DrawIcon(transform.position,"Waypoint.tif");
}
public virtual void OnDrawGizmosSelected()
{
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
public virtual Vector3 CalPosition()
{
return next.transform.position;
}
}
