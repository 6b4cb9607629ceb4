/*
 * Makes a wheel mesh follow its WheelCollider each frame. It sets the mesh's height from a
 * downward raycast, turns it by the steer angle and the accumulated spin, and spawns a slip effect
 * when the tire skids sideways.
 */
using UnityEngine;


[System.Serializable]
public class WheelAlignment_Script : MonoBehaviour
{
	
	public WheelCollider CorrespondingCollider;
	public GameObject SlipPrefab;
	       private float RotationValue;

	
	public virtual void Update()
	{
		RaycastHit hit = new RaycastHit();
		Vector3 ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
		   // The ray reaches down to the bottom of a fully extended wheel. A hit puts the wheel
		   // centre one radius above the ground; a miss leaves the wheel hanging at full
		   // suspension travel.
		   if ( Physics.Raycast(ColliderCenterPoint, - CorrespondingCollider.transform.up, out hit,CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius) )
           {
               transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
           }
         else
           {
               transform.position = ColliderCenterPoint - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
           }
           transform.rotation = CorrespondingCollider.transform.rotation*Quaternion.Euler(RotationValue, CorrespondingCollider.steerAngle, 0);
           // Multiplying rpm by 6 gives degrees per second, since one revolution is 360 degrees
           // over 60 seconds; at 100 rpm and a 0.02 s frame this adds 12 degrees.
           RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;




         WheelHit CorrespondingGroundHit = new WheelHit();
         CorrespondingCollider.GetGroundHit(out CorrespondingGroundHit);

          // Only sideways slip above 2 in either direction spawns the prefab, once per frame for
          // as long as it lasts.
          if ( Mathf.Abs( CorrespondingGroundHit.sidewaysSlip ) > 2.0f ){
              if(SlipPrefab){
                  Instantiate(  SlipPrefab, CorrespondingGroundHit.point, Quaternion.identity);
               }
           }


	}


}
