/*
 * Runs the race countdown and race clock, and holds race-wide state in statics that other scripts
 * read, chiefly startRace. Start resets that state with a four second countdown. Update drains the
 * countdown until startRace is set, then advances timer. OnGUI sets startRace once the countdown
 * falls below one, so the clock starts counting from the next Update. The static helpers fill in
 * estimated times for opponents without one, rank all six times, and format seconds as
 * minutes:seconds:hundredths.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[Serializable]
public class Timer_Script : MonoBehaviour
{
float originalWidth = 1024.0f;
float originalHeight = 768.0f;
Vector3 scale;
public GUISkin skin;
[NonSerialized]
public static int displayMinutes;
[NonSerialized]
public static int displaySeconds;
[NonSerialized]
public static int displayFractionSeconds;
[NonSerialized]
public static string timerText;
public string countDownText;
public float countDown;
[NonSerialized]
public static float timer;
[NonSerialized]
public static float player_Timer;
[NonSerialized]
public static float enemy1_Timer;
[NonSerialized]
public static float enemy2_Timer;
[NonSerialized]
public static float enemy3_Timer;
[NonSerialized]
public static float enemy4_Timer;
[NonSerialized]
public static float enemy5_Timer;
[NonSerialized]
public static Hashtable tempHash = new Hashtable();
[NonSerialized]
public static UnityScript.Lang.Array timePositionArray = new UnityScript.Lang.Array();
public GUIStyle timerStyle;
public GUIStyle timerStyleGo;
public Texture timerTexture;
public Texture posTexture;
public Texture lapTexture;
[NonSerialized]
public static bool startRace;
public virtual void Start()
{
// Static state outlives the scene, so the name table, race timer and finish times are reset on each
// start.
tempHash.Clear();
timer=0f;
player_Timer=0f;
enemy1_Timer=0f;
enemy2_Timer=0f;
enemy3_Timer=0f;
enemy4_Timer=0f;
enemy5_Timer=0f;
countDown=4f;
Time.timeScale=1f;
startRace=false;
}
public virtual void Update()
{
if(startRace)
{
timer=timer+Time.deltaTime;
}
else
{
countDown=countDown-Time.deltaTime;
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
GUI.DrawTexture(new Rect(850f,50f,180f,70f),timerTexture);
GUI.DrawTexture(new Rect(0f,50f,180f,70f),posTexture);
GUI.DrawTexture(new Rect(0f,120f,180f,70f),lapTexture);
// The countdown shows truncated whole seconds, so starting from 4 it reads 03, 02, 01.
displaySeconds=(int)(countDown%60);
if(!(countDown>=1))
{
// GO stays on screen only during the first second of race time.
if(!(timer>=1))
{
countDownText="GO";
GUI.Label(new Rect(480f,200f,150f,300f),countDownText,timerStyleGo);
}
// Set on every GUI pass once the countdown ends; this is where the race begins.
startRace=true;
}
else
{
countDownText=String.Format("{0:00}",displaySeconds);
GUI.Label(new Rect(480f,200f,150f,300f),countDownText,timerStyleGo);
}
if(startRace)
{
GUI.Label(new Rect(890f,80f,300f,300f),setTimeFormatforDisplay(timer),timerStyle);
}
else
{
GUI.Label(new Rect(890f,80f,300f,300f),"00:00:00",timerStyle);
}
GUI.matrix = prevMatrix;  // restore matrix
}
public static void assignTimersToEachCar()
{
// A zero timer marks an opponent with no time yet. That opponent gets the player's time plus 1064
// minus its checkpoint index: at checkpoint 1000 with a player time of 120, it is given 184.
if(enemy1_Timer==0)
{
enemy1_Timer=player_Timer+(1064-carsController_Script.enemy1_checkPoint);
}
if(enemy2_Timer==0)
{
enemy2_Timer=player_Timer+(1064-carsController_Script.enemy2_checkPoint);
}
if(enemy3_Timer==0)
{
enemy3_Timer=player_Timer+(1064-carsController_Script.enemy3_checkPoint);
}
if(enemy4_Timer==0)
{
enemy4_Timer=player_Timer+(1064-carsController_Script.enemy4_checkPoint);
}
if(enemy5_Timer==0)
{
enemy5_Timer=player_Timer+(1064-carsController_Script.enemy5_checkPoint);
}
}
public static void setPositionsAccordingToTime()
{
// The times also serve as keys mapping back to each racer's label, so each of the six must be
// distinct for Hashtable.Add. After the ascending sort, index 0 holds the best time, and its label
// is looked up in tempHash.
timePositionArray[0]=player_Timer;
timePositionArray[1]=enemy1_Timer;
timePositionArray[2]=enemy2_Timer;
timePositionArray[3]=enemy3_Timer;
timePositionArray[4]=enemy4_Timer;
timePositionArray[5]=enemy5_Timer;
tempHash.Add(timePositionArray[0],"YOU");
tempHash.Add(timePositionArray[1],"SMITH");
tempHash.Add(timePositionArray[2],"ROCK");
tempHash.Add(timePositionArray[3],"PETER");
tempHash.Add(timePositionArray[4],"JHONSON");
tempHash.Add(timePositionArray[5],"STOKES");
timePositionArray.sort();
}
public static string setTimeFormatforDisplay(float timeInSeconds)
{
// 75.437 seconds gives 1 minute, 15 seconds and 43 hundredths, shown as 01:15:43.
displayMinutes=(int)(timeInSeconds/60);
displaySeconds=(int)(timeInSeconds%60);
displayFractionSeconds=(int)(timeInSeconds*100%100);
timerText=String.Format("{0:00}:{1:00}:{2:00}",displayMinutes,displaySeconds,displayFractionSeconds);
return timerText;
}
}
