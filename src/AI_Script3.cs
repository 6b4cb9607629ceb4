/*
 * Drives one AI car along a chain of waypoints and picks between two parallel chains. FixedUpdate
 * asks the active waypoint of the chosen chain for a target point. UpdateWithTargetPosition steers
 * the front wheels toward that point, pushes the car forward when OnCollisionStay saw wheel
 * contact, and sets drag by speed, steering angle and waypoint name. Update casts rays forward and
 * switches chains when it sees an object named "Body". OnTriggerEnter advances both chains
 * together and re-arms that switch. A slow car gets a coroutine that turns it back toward its
 * waypoint.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class AI_Script3 : MonoBehaviour
{
	/// <summary>
	/// The front wheel transforms are rotated to steer, and all four are compared with collision
	/// contacts to detect ground contact.
	/// </summary>
	public Transform frontLeftWheel;
	
	public Transform frontRightWheel;
	
	public Transform backLeftWheel;
	
	public Transform backRightWheel;
	
	public GameObject PlayerCar;
	    
	public float wheelForce = 120;
	
	/// <summary>
	/// Set by OnCollisionStay and cleared after each drive step, so forward force is only applied
	/// in steps that follow a wheel contact.
	/// </summary>
	private Boolean hasWheelContact;
	
	private float steerMaxAngle = 25f;
	
	/// <summary>
	/// The two chains advance in lockstep, and bol1 chooses which one supplies the target.
	/// </summary>
	private WayPoint2 activeWayPoint;
	
	private WayPoint activeWayPoint2;
	
	private Transform TempPosition;
	
	private Boolean gameFinished = false;
	
	[NonSerializedAttribute]
	public static int carPosition;
	
	[NonSerializedAttribute]
	public static int position = 0;
	
	private Boolean collion = false;
	
	/// <summary>
	/// These hold the x and z components of the rotation quaternion, not Euler angles.
	/// </summary>
	private float _originalRotX;
	
	private float _originalRotZ;
	
	private Boolean bol1;
	
	private Boolean reset;
	
	/// <summary>
	/// Set to 1 after a chain switch and back to 0 when a waypoint is reached, so the chain can
	/// switch at most once between waypoints.
	/// </summary>
	private int path = 0;
	
	private int route = 1;
	
	private Boolean slow = false;
	
	/// <summary>
	/// Raycasts only hit colliders on layer 8.
	/// </summary>
	[HideInInspector]
	public int layerMask = 1 << 8;
	
	private int time = 0;
	
	private float timeCount;
	[NonSerializedAttribute]
	public static float RaceFinishTime;

	public virtual void Start()
	{
		int ap = 0;
		RaceFinishTime = 0;
		position = ap;
		activeWayPoint = WayPoint2.start;
		activeWayPoint2 = WayPoint.start;
		rigidbody.centerOfMass = new Vector3(0.005f, 0, 0);
		rigidbody.inertiaTensorRotation = Quaternion.identity;
		// An identity tensor rotation keeps these values on the local axes, so rotation about
		// local z is twice as hard to start as rotation about x or y.
		rigidbody.inertiaTensor = new Vector3(1, 1, 2) * rigidbody.mass;
		_originalRotX = transform.rotation.x;
		_originalRotZ = transform.rotation.z;
	}

	public virtual void UpdateWithTargetPosition(Vector3 target)
	{
		if (Timer_Script.startRace && !gameFinished)
		{
			// Atan2 of local x over local z gives the signed heading to the target, which is then
			// converted to degrees. For a local point (1, 0, 1) the heading is 45°, which is
			// clamped to 25°.
			Vector3 vector = transform.InverseTransformPoint(target);
			float single = Mathf.Atan2(vector.x, vector.z);
			single *= 57.29578f;
			single = Mathf.Clamp(single, -steerMaxAngle, steerMaxAngle);
			frontLeftWheel.localEulerAngles = new Vector3(0, single, 0);
			frontRightWheel.localEulerAngles = new Vector3(0, single, 0);
			// Drag is reset to 0 on every step, and the checks below then raise it. A later check
			// overwrites an earlier one.
			rigidbody.drag = 0;
			if (hasWheelContact)
			{
				rigidbody.AddRelativeForce(0f, 0f, wheelForce);
				// A sharp turn above speed 10 brakes with drag 4. At WayPoint_36 with 20° of
				// steering and speed 25, the drag is set to 4 here and then replaced by 1.4 below.
				if (Mathf.Abs(single) > 18)
				{
					if (rigidbody.velocity.magnitude > 10)
					{
						rigidbody.drag = 4f;
					}
				}
				if (activeWayPoint.name == "WayPoint_9" && !slow)
				{
					if (rigidbody.velocity.magnitude > 20)
					{
						rigidbody.drag = 1.2f;
					}
				}
				else
				{
					if (activeWayPoint.name == "WayPoint_36")
					{
						if (rigidbody.velocity.magnitude > 20)
						{
							rigidbody.drag = 1.4f;
						}
					}
					else
					{
						if (activeWayPoint.name == "WayPoint_38")
						{
							if (rigidbody.velocity.magnitude > 20)
							{
								rigidbody.drag = 1.4f;
							}
						}
						else
						{
							if (activeWayPoint.name == "WayPoint_59")
							{
								if (rigidbody.velocity.magnitude > 20)
								{
									rigidbody.drag = 1.2f;
								}
							}
						}
					}
				}
				// This check is separate from the chain above, so at WayPoint_2 a speed above 80
				// sets drag 25 whatever the steering angle.
				if (activeWayPoint.name == "WayPoint_2")
				{
					if (rigidbody.velocity.magnitude > 80)
					{
						rigidbody.drag = 25f;
					}
				}
			}
			Debug.DrawLine(transform.position, target);
			// OnCollisionStay runs after FixedUpdate in the physics step, so contact seen in one
			// step drives the next one.
			hasWheelContact = false;
		}
	}

	public virtual void FixedUpdate()
	{
		// Holds the elapsed time less one second. FinishTime publishes this value.
		timeCount = Time.time - time - 1;
		Vector3 target;
		if(!bol1)
		{
			target = activeWayPoint.CalculateTargetPosition(transform.position);
			route = 1;
		}
		else
		{
			target = activeWayPoint2.CalculateTargetPosition(transform.position);
			route = 2;
		}
		UpdateWithTargetPosition(target);
	}
	
	public virtual void OnTriggerEnter(Collider triggerWaypoint)
	{
		if (activeWayPoint.collider == triggerWaypoint && !gameFinished)
		{
			reset = true;
			activeWayPoint = activeWayPoint.next;
			activeWayPoint2 = activeWayPoint2.next;
			path = 0;
		}
		if (activeWayPoint2.collider == triggerWaypoint && !gameFinished)
		{
			reset = true;
			activeWayPoint = activeWayPoint.next;
			activeWayPoint2 = activeWayPoint2.next;
			path = 0;
		}
	}

	public virtual void Update()
	{
		Vector3 forward = new Vector3(transform.forward.x, transform.forward.y, transform.forward.z) * 40;
		RaycastHit hit = default(RaycastHit);
		// The ray starts 0.6 above each front wheel and reaches 40 units forward. A hit on "Body"
		// while path is 0 flips the chain. The right-wheel ray cannot flip it back in the same
		// frame, because path is already 1.
		if (Physics.Raycast(new Vector3(frontLeftWheel.transform.position.x, frontLeftWheel.transform.position.y + 0.6f, frontLeftWheel.transform.position.z), forward, out hit, 40f, layerMask) && hit.collider.gameObject.name == "Body" && path == 0)
		{
			if (bol1)
			{
				bol1 = false;
			}
			else
			{
				bol1 = true;
			}
			path = 1;
		}
		if (Physics.Raycast(new Vector3(frontRightWheel.transform.position.x, frontRightWheel.transform.position.y + 0.6f, frontRightWheel.transform.position.z), forward, out hit, 40f, layerMask) && hit.collider.gameObject.name == "Body" && path == 0)
		{
			if (bol1)
			{
				bol1 = false;
			}
			else
			{
				bol1 = true;
			}
			path = 1;
		}
		// A new ResetCar coroutine starts on every frame while the speed stays below 4.
		if (rigidbody.velocity.magnitude < 4)
		{
			StartCoroutine_Auto(ResetCar());
		}
	}

	public virtual void OnCollisionStay(Collision collision)
	{
		int index = 0;
		ContactPoint[] contacts = collision.contacts;
		for (int count = contacts.Length; index < count; ++index)
		{
			if (contacts[index].thisCollider.transform == frontLeftWheel)
			{
				hasWheelContact = true;
			}
			if (contacts[index].thisCollider.transform == frontRightWheel)
			{
				hasWheelContact = true;
			}
			if (contacts[index].thisCollider.transform == backLeftWheel)
			{
				hasWheelContact = true;
			}
			if (contacts[index].thisCollider.transform == backRightWheel)
			{
				hasWheelContact = true;
			}
		}
	}

	/// <summary>
	/// When a collider named FL_Collider hits this car, the player car is thrown sideways in world
	/// x and away from this car: +8 if it is at or right of this car, otherwise −10. Its vertical
	/// speed is zeroed and its z speed is raised by 5.
	/// </summary>
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.name == "FL_Collider")
		{
			if (PlayerCar.rigidbody.position.x >= rigidbody.position.x)
			{
				PlayerCar.rigidbody.velocity = new Vector3(8, 0, PlayerCar.rigidbody.velocity.z + 5);
			}
			if (PlayerCar.rigidbody.position.x < rigidbody.position.x)
			{
				PlayerCar.rigidbody.velocity = new Vector3(-10, 0, PlayerCar.rigidbody.velocity.z + 5);
			}
		}
	}

	/// <summary>
	/// After 3 seconds the car is rotated toward the active waypoint of its current route. Within
	/// 10 units of the first chain's waypoint the second rotation method is used. Nothing happens
	/// before the first waypoint has been reached, because only OnTriggerEnter sets reset.
	/// </summary>
	public virtual System.Collections.IEnumerator ResetCar()
	{
		if (reset)
		{
			if (Vector3.Distance(transform.position, activeWayPoint.transform.position) < 10)
			{
				yield return new WaitForSeconds(3f);
				if (route == 1)
				{
					rigidbody.MoveRotation(activeWayPoint.CalculateTargetRotation2(transform.position));
				}
				else
				{
					rigidbody.MoveRotation(activeWayPoint2.CalculateTargetRotation2(transform.position));
				}
			}
			else
			{
				yield return new WaitForSeconds(3f);
				if (route == 1)
				{
					rigidbody.MoveRotation(activeWayPoint.CalculateTargetRotation(transform.position));
				}
				else
				{
					rigidbody.MoveRotation(activeWayPoint2.CalculateTargetRotation(transform.position));
				}
			}
		}
	}

	public virtual void FinishTime()
	{
		RaceFinishTime = timeCount;
	}
	
	public virtual void stopCar()
	{
		rigidbody.velocity = Vector3.zero;
		gameObject.rigidbody.useGravity = false;
	}
	
	public virtual void getPlayerCar(GameObject playerSelectedCar)
	{
		PlayerCar = playerSelectedCar;
	}
}
