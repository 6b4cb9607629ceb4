/*
 * Drives the front wheels of a physics car and picks its gear from wheel speed. Each Update sets
 * speed-based drag, derives engine RPM, shifts gears, then applies torque scaled by the static
 * speedFactor. The static freezeCar flag, set by other scripts, locks the Rigidbody and zeroes
 * speedFactor.
 */
using UnityEngine;

[System.Serializable]
public class GarageCar_Script : MonoBehaviour {
	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public float[] GearRatio;
	public int CurrentGear;
	public float EngineTorque = 600.0f;
	public float MaxEngineRPM = 3000.0f;
	public float MinEngineRPM = 1000.0f;
	[System.NonSerialized]
	public static float speedFactor;
	private float EngineRPM;
	
	private float originalWidth = 1024.0f;
	private float originalHeight = 768.0f;
	private Vector3 scale;
	public GUISkin skin;
	
	[System.NonSerialized]
	public static bool freezeCar;
	
	public virtual void Start() {
		GetComponent<Rigidbody>().centerOfMass = new Vector3(-0.013f,0,0);
	}
	
	public virtual void Update() {
		// Drag grows with speed, for example 25 m/s gives drag 0.1.
		GetComponent<Rigidbody>().drag = (GetComponent<Rigidbody>().velocity.magnitude)/250;
		// Average front-wheel rpm times the current ratio, for example 500 rpm at ratio 4 gives
		// 2000.
		EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm)/2) * GearRatio[CurrentGear];
		ShiftGears();
		// Torque uses last frame's speedFactor, because freezeCar is applied below, so a freeze
		// cuts torque one frame late; 600 / 2 * 2.5 gives 750.
		FrontLeftWheel.motorTorque = (EngineTorque/ GearRatio[CurrentGear])*speedFactor;
		FrontRightWheel.motorTorque = (EngineTorque/ GearRatio[CurrentGear])*speedFactor;
		
		if(freezeCar == true) {
			speedFactor = 0;
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		}
		else {
			speedFactor = 2.5f;
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		}
	}
	
	public virtual void ShiftGears() {
		int AppropriateGear;
		// Upshift search takes the lowest gear whose ratio keeps the left wheel's rpm under
		// MaxEngineRPM; if none qualifies the gear stays.
		if ((EngineRPM >= MaxEngineRPM)) {
			AppropriateGear = CurrentGear;
			{
				for (int i = 0; i < GearRatio.Length; i++) {
					if ((FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)) {
						AppropriateGear = i;
						break;
					}
				}
			}
			CurrentGear = AppropriateGear;
		}
		// Downshift search takes the highest gear whose ratio keeps the left wheel's rpm above
		// MinEngineRPM.
		if ((EngineRPM <= MinEngineRPM)) {
			AppropriateGear = CurrentGear;
			{
				for (int j = (GearRatio.Length - 1); j >= 0; j--) {
					if ((FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM)) {
						AppropriateGear = j;
						break;
					}
				}
			}
			CurrentGear = AppropriateGear;
		}
	}
	
	public virtual void Main() {
	}
	
}
