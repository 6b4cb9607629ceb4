/*
 * Tracks the race standing of the player and five AI cars and draws it as a scaled GUI. Lap and
 * checkpoint counts are static fields; Start zeroes them, activates the chosen player car and
 * hands that car to each AI car. Each Update turns laps into a 1200-per-lap offset and adds the
 * checkpoint index to rank the player against the enemies. It also refreshes the lap text and
 * checks the heading against the checkpoints. OnGUI then draws the strings those steps left
 * behind.
 */
using UnityEngine;

[System.Serializable]
public class carsController_Script : MonoBehaviour
{
	
	       /// <summary>
	       /// The layout is authored for a 1024x768 screen, and OnGUI scales every Rect from these
	       /// sizes to the real resolution.
	       /// </summary>
	       private float originalWidth = 1024f;
	       private float originalHeight = 768f;
	       private Vector3 scale;
	public GUISkin skin;
	public GameObject[] playerCarArray;
	public GameObject[] enemyCarArray;
	/// <summary>
	/// Holds the five enemy scores; displayPositions rewrites indices 0 to 4 and sorts them every
	/// frame.
	/// </summary>
	public UnityScript.Lang.Array positionArray = new UnityScript.Lang.Array();
	
	private GameObject[] checkPointsArray;
	
	/// <summary>
	/// These are static, so they are shared by every instance and keep their values across scene
	/// loads; Start resets them for a new race.
	/// </summary>
	public static int player_lapCount;
	public static int enemy1_lapCount;
	public static int enemy2_lapCount;
	public static int enemy3_lapCount;
	public static int enemy4_lapCount;
	public static int enemy5_lapCount;
	/// <summary>
	/// Holds the lap count times 1200, filled in by manageCarLaps.
	/// </summary>
	public int player_lapCountCheck;
	public int enemy1_lapCountCheck;
	public int enemy2_lapCountCheck;
	public int enemy3_lapCountCheck;
	public int enemy4_lapCountCheck;
	public int enemy5_lapCountCheck;
	
	
	public static int player_checkPoint;
	public static int enemy1_checkPoint;
	public static int enemy2_checkPoint;
	public static int enemy3_checkPoint;
	public static int enemy4_checkPoint;
	public static int enemy5_checkPoint;
	/// <summary>
	/// Player score: checkpoint index plus lap offset, compared against the sorted enemy scores.
	/// </summary>
	public int player_Postion;
	public int enemy1_Postion;
	public int enemy2_Postion;
	public int enemy3_Postion;
	public int enemy4_Postion;
	public int enemy5_Postion;
	
	private string positionText;
	private string lapText;
	private string wrongWayText;
	public GUIStyle randomTextStyle;
	public GUIStyle speedTextStyle;





	public virtual void  Start ()
	{
		player_lapCount = 0;
		enemy1_lapCount = 0;
		enemy2_lapCount = 0;
		enemy3_lapCount = 0;
		enemy4_lapCount = 0;
		enemy5_lapCount = 0;
		
		player_lapCountCheck = 0;
		enemy1_lapCountCheck = 0;
		enemy2_lapCountCheck = 0;
		enemy3_lapCountCheck = 0;
		enemy4_lapCountCheck = 0;
		enemy5_lapCountCheck = 0;
		
		player_checkPoint = 0;
		enemy1_checkPoint = 0;
		enemy2_checkPoint = 0;
		enemy3_checkPoint = 0;
		enemy4_checkPoint = 0;
		enemy5_checkPoint = 0;
		
		player_Postion = 0;
		enemy1_Postion = 0;
		enemy2_Postion = 0;
		enemy3_Postion = 0;
		enemy4_Postion = 0;
		enemy5_Postion = 0;



		// SelectedPlayerCar is stored 1-based, so car 1 is array index 0. The same car is then
		// sent through getPlayerCar to each enemy's AI_Script3, which needs objects with exactly
		// these five names in the scene.
		playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") -1].SetActive(true);
		GameObject.Find("Enemy_AICar01").GetComponent("AI_Script3").SendMessage("getPlayerCar",playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") -1]);
		GameObject.Find("Enemy_AICar02").GetComponent("AI_Script3").SendMessage("getPlayerCar",playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") -1]);
		GameObject.Find("Enemy_AICar03").GetComponent("AI_Script3").SendMessage("getPlayerCar",playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") -1]);
		GameObject.Find("Enemy_AICar04").GetComponent("AI_Script3").SendMessage("getPlayerCar",playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") -1]);
		GameObject.Find("Enemy_AICar05").GetComponent("AI_Script3").SendMessage("getPlayerCar",playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") -1]);



		// FindGameObjectsWithTag gives no guaranteed order, so the result is sorted before use.
		checkPointsArray = GameObject.FindGameObjectsWithTag("checkPoints");
		// The checkpoints are sorted by number, which wrongWayIndication relies on.
		checkPointsArray = SortingGO_Script.SortArray(checkPointsArray);



	}
	
	
	public virtual void  Update ()
	{
		// Order matters here: positions read the lap offsets that manageCarLaps has just set, and
		// OnGUI later draws the texts these calls leave.
		manageCarLaps();
		displayPositions();
		displayLaps();
		wrongWayIndication();

	}




	/// <summary>
	/// Maps each lap count to an offset of 1200 per lap. A car a lap ahead then outranks one
	/// behind, as long as checkpoint indices stay below 1200. Only counts 0 to 4 are mapped.
	/// </summary>
	public virtual void  manageCarLaps ()
	{
		switch(player_lapCount)
		{
			case 0:
				player_lapCountCheck = 0;
				break;
			case 1:
				player_lapCountCheck = 1200;
				break;
			case 2:
				player_lapCountCheck = 2400;
				break;
			case 3:
				player_lapCountCheck = 3600;
				break;
			case 4:
				player_lapCountCheck = 4800;
				break;
		}
		
		switch(enemy1_lapCount)
		{
			case 0:
				enemy1_lapCountCheck =  0;
				break;
			case 1:
				enemy1_lapCountCheck =  1200;
				break;
			case 2:
				enemy1_lapCountCheck =  2400;
				break;
			case 3:
				enemy1_lapCountCheck =  3600;
				break;
			case 4:
				enemy1_lapCountCheck =  4800;
				break;
		}
		
		switch(enemy2_lapCount)
		{
			case 0:
				enemy2_lapCountCheck = 0;
				break;
			case 1:
				enemy2_lapCountCheck = 1200;
				break;
			case 2:
				enemy2_lapCountCheck = 2400;
				break;
			case 3:
				enemy2_lapCountCheck = 3600;
				break;
			case 4:
				enemy2_lapCountCheck = 4800;
				break;
		}
		
		switch(enemy3_lapCount)
		{
			case 0:
				enemy3_lapCountCheck = 0;
				break;
			case 1:
				enemy3_lapCountCheck = 1200;
				break;
			case 2:
				enemy3_lapCountCheck = 2400;
				break;
			case 3:
				enemy3_lapCountCheck = 3600;
				break;
			case 4:
				enemy3_lapCountCheck = 4800;
				break;
		}
		
		switch(enemy4_lapCount)
		{
			case 0:
				enemy4_lapCountCheck = 0;
				break;
			case 1:
				enemy4_lapCountCheck = 1200;
				break;
			case 2:
				enemy4_lapCountCheck = 2400;
				break;
			case 3:
				enemy4_lapCountCheck = 3600;
				break;
			case 4:
				enemy4_lapCountCheck = 4800;
				break;
		}
		
		switch(enemy5_lapCount)
		{
			case 0:
				enemy5_lapCountCheck = 0;
				break;
			case 1:
				enemy5_lapCountCheck = 1200;
				break;
			case 2:
				enemy5_lapCountCheck = 2400;
				break;
			case 3:
				enemy5_lapCountCheck = 3600;
				break;
			case 4:
				enemy5_lapCountCheck = 4800;
				break;
		}

	}
	
	
	public virtual void  displayLaps ()
	{
		// A lap count of 1, for example, reads "1/2".
		lapText = player_lapCount+"/2";
	}//display laps
	
	
	public virtual void  displayPositions ()
	{
		// Example: lap 1 at checkpoint 5 scores 1205, ahead of a car on lap 0 at checkpoint 30,
		// which scores 30.
		player_Postion = player_checkPoint + player_lapCountCheck;
		
		positionArray[0] = enemy1_checkPoint + enemy1_lapCountCheck;
		positionArray[1] = enemy2_checkPoint + enemy2_lapCountCheck;
		positionArray[2] = enemy3_checkPoint + enemy3_lapCountCheck;
		positionArray[3] = enemy4_checkPoint + enemy4_lapCountCheck;
		positionArray[4] = enemy5_checkPoint + enemy5_lapCountCheck;
		
		// Sorting ascending puts the leading enemy at index 4, so val1 is the best enemy score and
		// val5 the worst.
		positionArray.sort();
		
		int val1 = (int)(positionArray[4]);
		int val2 = (int)(positionArray[3]);
		int val3 = (int)(positionArray[2]);
		int val4 = (int)(positionArray[1]);
		int val5 = (int)(positionArray[0]);
		
		
		// Rank is one more than the number of enemies with a higher score, and it is also saved as
		// PlayerPrefs PlayerPosition. Example: with a player score of 1205 and enemy scores 1300,
		// 1210, 900, 40 and 20, the player falls between val2 and val3, so the rank is 3/6.
		if(player_Postion > val1){positionText =  "1/6";PlayerPrefs.SetInt("PlayerPosition", 1);}
		if(player_Postion < val1 && player_Postion > val2) {positionText =  "2/6";PlayerPrefs.SetInt("PlayerPosition",2);}
		if(player_Postion < val2 && player_Postion > val3){ positionText =  "3/6";PlayerPrefs.SetInt("PlayerPosition",3);}
		if(player_Postion < val3 && player_Postion > val4){ positionText =  "4/6";PlayerPrefs.SetInt("PlayerPosition",4);}
		if(player_Postion < val4 && player_Postion > val5){ positionText =  "5/6";PlayerPrefs.SetInt("PlayerPosition",5);}
		if(player_Postion < val5) {positionText =  "6/6";PlayerPrefs.SetInt("PlayerPosition",6);}
		
		
	}//display positions 

	
	/// <summary>
	/// player_checkPoint &gt; 0 is tested first, so the &amp;&amp; stops before index -1 would be
	/// read; at checkpoint 0 no warning is shown.
	/// </summary>
	public virtual void  wrongWayIndication ()
	{
		// Compares with the checkpoint before the last one passed (index player_checkPoint-1).
		// A negative dot product means the car faces more than 90 degrees away from that
		// checkpoint's forward direction.
		if(player_checkPoint > 0 && Vector3.Dot(checkPointsArray[player_checkPoint-1].transform.forward , playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") -1].transform.forward)<0)
		{
			wrongWayText = "Wrong Way";
		}
		else
		{
			wrongWayText = string.Empty;
		}
	}


	public virtual void  OnGUI ()
	{
		
		
		       // Example: at 2048x1536 the scale is 2, so the Rect at (80,68) is drawn at
		       // (160,136).
		       scale.x = Screen.width/originalWidth;// calculate hor scale
	          scale.y = Screen.height/originalHeight;// calculate vert scale
	          scale.z = 1;
	          var tempMatrix = GUI.matrix; // save current matrix
	          // substitute matrix - only scale is altered from standard
	          GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,scale);


		// The font sizes are written onto the assigned skin object itself, not onto a copy.
		GUI.skin = skin;
		GUI.skin.button.fontSize = 30;
		GUI.skin.label.fontSize = 40;


		
		// The wrong-way text is drawn even while paused; rank and lap are drawn only when
		// PauseController_Script.paused is false.
		GUI.Label(new Rect(380,185,300,50),wrongWayText,randomTextStyle);
		if(!PauseController_Script.paused)
		{
			
			
			//ranks
			
			GUI.Label(new Rect(80,68,100,50),positionText,randomTextStyle);
			
			//laps 
			GUI.Label(new Rect(80,138,100,50),lapText,randomTextStyle);
			
		}	

		
		GUI.matrix = tempMatrix; // restore matrix before returning
	}//gui

}
