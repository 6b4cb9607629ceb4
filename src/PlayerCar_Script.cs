/*
 * Drives the player's car through two front wheel colliders and draws its on-screen controls.
 * Update derives engine RPM from the mean wheel rpm and the current gear ratio, lets ShiftGears
 * pick a gear, then applies torque scaled by speedFactor and steers from the accelerometer on
 * phones or the horizontal axis elsewhere. OnGUI sets speedFactor and drag from held buttons, so
 * Update and OnGUI together form the control loop. The driving buttons only take effect once
 * Timer_Script.startRace is true. The static disableControls hides every button but not the speed
 * readout.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PlayerCar_Script : MonoBehaviour
{

	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public float[] GearRatio;
	public int CurrentGear;
	public float EngineTorque = 600.0f;
	public float MaxEngineRPM = 3000.0f;
	public float MinEngineRPM = 1000.0f;
	public float speedFactor;
	public float throttle = 10.0f;
	float EngineRPM;
	GameObject[] checkPointsArray;
	[NonSerialized]
	public static bool disableControls = new bool();
	float originalWidth = 1024.0f;
	float originalHeight = 768.0f;
	Vector3 scale;
	public GUISkin skin;
	public bool offRoad;
	[NonSerialized]
	public static int packageBarWidth = 500;
	public int speedoMeter;
	public GameObject carFollowSoundGO;
	public Transform[] checkpointsArray;
	public StartUpSoundController_Script startUpSoundController;
	int cameraCounter;
	public GUIStyle raceButtonStyle;
	public GUIStyle brakeButtonStyle;
	public GUIStyle reverseButtonStyle;
	public GUIStyle resetButtonStyle;
	public GUIStyle cameraButtontStyle;
	public GUIStyle speedTextStyle;
	public Texture speedTexture;
	public virtual void Start()
	{
base.rigidbody.centerOfMass=new Vector3(0.01f,0f,0f);
checkPointsArray=GameObject.FindGameObjectsWithTag("checkPoints");
// Checkpoints are found by tag and then ordered by the numbers in their names, so array order
// follows those numbers.
checkPointsArray=SortingGO_Script.SortArray(checkPointsArray);
startUpSoundController=(StartUpSoundController_Script)UnityEngine.Object.FindObjectOfType(typeof(StartUpSoundController_Script));
startUpSoundController.SendMessage("setGamePlayBGMusic");
carFollowSoundGO=GameObject.Find("StartUpController");
cameraCounter=0;
// The starting camera setup is the same as the one the camera button restores when cameraCounter
// goes back to 0: main camera at distance 16, height 6.
GameObject.Find("frontCamera").camera.enabled=false;
GameObject.Find("Main Camera").camera.enabled=true;
CameraSmoothFollow_Script.distance=16;
CameraSmoothFollow_Script.height=6;
	}

	public virtual void Update()
	{
// Drag is cleared every frame, so the brake button's drag of 4 lasts only while that button is
// held.
base.rigidbody.drag=0f;
// Mean wheel rpm times the gear ratio: left 900 and right 1100 with ratio 3 gives 3000.
EngineRPM=(FrontLeftWheel.rpm+FrontRightWheel.rpm)/2*GearRatio[CurrentGear];
ShiftGears();
// Torque is divided by the gear ratio and signed by speedFactor (1 forward, -1 reverse, 0 idle).
// With 600 torque and ratio 4, each front wheel gets 150.
FrontLeftWheel.motorTorque=EngineTorque/GearRatio[CurrentGear]*speedFactor;
FrontRightWheel.motorTorque=EngineTorque/GearRatio[CurrentGear]*speedFactor;
if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
{
FrontLeftWheel.steerAngle=10*Input.acceleration.x;
FrontRightWheel.steerAngle=10*Input.acceleration.x;
}
else
{
FrontLeftWheel.steerAngle=10*Input.GetAxis("Horizontal");
FrontRightWheel.steerAngle=10*Input.GetAxis("Horizontal");
}
// Velocity magnitude times 1.2, truncated, so 10 units per second reads 12.
speedoMeter=(int)(base.rigidbody.velocity.magnitude*1.2f);
// Keeps the sound object on the car every frame.
carFollowSoundGO.transform.position = gameObject.transform.position;
	}

	public virtual void ShiftGears()
	{
int appropriateGear;
// At or above MaxEngineRPM, the code searches from the lowest gear up for the first ratio that
// keeps the left wheel's rpm below the maximum. With ratios {4,3,2}, wheel rpm 900 and gear 0, the
// engine is at 3600, so gear 0 is skipped and gear 1 gives 2700. If no gear fits, the current gear
// stays.
if(!(EngineRPM<MaxEngineRPM))
{
appropriateGear=CurrentGear;
for(int i=0; i<GearRatio.Length; i++)
{
if(!(FrontLeftWheel.rpm*GearRatio[i]>=MaxEngineRPM))
{
appropriateGear=i;
break;
}
}
CurrentGear=appropriateGear;
}
// At or below MinEngineRPM, the code searches from the highest gear down for the first ratio that
// lifts the left wheel's rpm above the minimum. If none does, the current gear stays.
if(!(EngineRPM>MinEngineRPM))
{
appropriateGear=CurrentGear;
for(int j=GearRatio.Length-1; j>=0; j--)
{
if(!(FrontLeftWheel.rpm*GearRatio[j]<=MinEngineRPM))
{
appropriateGear=j;
break;
}
}
CurrentGear=appropriateGear;
}
	}

	public virtual void OnGUI()
	{
scale.x = (float)Screen.width/originalWidth; // calculate hor scale
scale.y = (float)Screen.height/originalHeight; // calculate vert scale
scale.z = 1;
Matrix4x4 prevMatrix=GUI.matrix; // save current matrix
GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);  // substitute matrix - only scale is altered from standard
GUI.skin=skin;
GUI.skin.button.fontSize=30;
GUI.skin.label.fontSize=40;
if(!disableControls)
{
// RepeatButton is true on each frame the button is held, and releasing it zeroes speedFactor. The
// reverse button is checked after this one, so holding reverse wins over both idle and forward.
if(GUI.RepeatButton(new Rect(820f,656f,191f,93f),"",raceButtonStyle))
{
if(Timer_Script.startRace)
{
speedFactor=1;
}
}
else
{
if(Timer_Script.startRace)
{
speedFactor=0;
}
}
if(GUI.RepeatButton(new Rect(10f,656f,191f,93f),"",brakeButtonStyle))
{
if(Timer_Script.startRace)
{
base.rigidbody.drag=4f;
}
}
if(GUI.RepeatButton(new Rect(210f,656f,113f,84f),"",reverseButtonStyle))
{
if(Timer_Script.startRace)
{
speedFactor=-1;
}
}
if(GUI.Button(new Rect(710f,656f,113f,84f),"",resetButtonStyle))
{
if(Timer_Script.startRace)
{
// Yaw comes from the tag-sorted checkpoint objects and position from the inspector-assigned
// checkpointsArray, both indexed by the player's current checkpoint. The position move happens
// even before the race starts.
float checkPointYaw=checkPointsArray[carsController_Script.player_checkPoint].transform.eulerAngles.y;
Vector3 angles=transform.eulerAngles;
angles.y=checkPointYaw;
transform.eulerAngles=angles;
}
transform.position=checkpointsArray[carsController_Script.player_checkPoint].transform.position;
}
if(GUI.Button(new Rect(935f,350f,70f,80f),"",cameraButtontStyle))
{
// cameraCounter cycles 0→1→2→0: far main view (distance 30, height 8), then the front camera, then
// the near main view (16, 6).
int currentCamera=cameraCounter;
if(currentCamera==0)
{
GameObject.Find("frontCamera").camera.enabled=false;
GameObject.Find("Main Camera").camera.enabled=true;
CameraSmoothFollow_Script.distance=30;
CameraSmoothFollow_Script.height=8;
cameraCounter=1;
}
else if(currentCamera==1)
{
GameObject.Find("frontCamera").camera.enabled=true;
GameObject.Find("Main Camera").camera.enabled=false;
cameraCounter=2;
}
else if(currentCamera==2)
{
GameObject.Find("frontCamera").camera.enabled=false;
GameObject.Find("Main Camera").camera.enabled=true;
CameraSmoothFollow_Script.distance=16;
CameraSmoothFollow_Script.height=6;
cameraCounter=0;
}
}
}
// The speed badge and number are drawn even when controls are disabled.
GUI.DrawTexture(new Rect(850f,120f,180f,70f),speedTexture);
GUI.Label(new Rect(890f,145f,100f,50f),speedoMeter.ToString(),speedTextStyle);
GUI.matrix = prevMatrix;  // restore matrix
	}
}
