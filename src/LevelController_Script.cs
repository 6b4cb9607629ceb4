/*
 * Shows the level-select screen with four level buttons and locks levels 2 to 4 until their
 * PlayerPrefs unlock key equals 1, explaining each lock in a pop-up. A chosen level is stored as
 * "LevelNumer" before the loading scene opens. Start asks the "Admob" object for an interstitial,
 * and each unlocked choice asks it to show one. While any of the three displayPopUp flags is set,
 * the level buttons are hidden.
 */
using UnityEngine;

public class LevelController_Script : MonoBehaviour 
{
	private float orignalWidth = 1024;	// orignal width of the gui
	private float orignalHeight = 768; // orignal height of the gui
	private Vector3 scale; 
	public GUISkin skin;
	public Texture lockLevelTexture,popUpBGTexture;
	int level1_Race;
	int level2_Race;
	int level3_Race;
	int level4_Race;
	/// <summary>
	/// At most one of these can be set at a time, because the level buttons that open them are
	/// drawn only while all three are false.
	/// </summary>
	bool displayPopUp1,displayPopUp2,displayPopUp3;
	public GUIStyle bgLayerStyle,labelStyle;
	public GUIStyle levelButtonsStyle01,levelButtonsStyle02,levelButtonsStyle03,levelButtonsStyle04,backButtonStyle,crossButtonStyle;
	public StartUpSoundController_Script startUpSoundController;

	
	// Function to initiate all required components
	void Start(){
		GameObject.Find ("Admob").SendMessage ("RequestInterstitial");
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		// Missing unlock keys are created as 0, so later GetInt checks and lock overlays treat
		// those levels as locked; existing values are left untouched.
		if(PlayerPrefs.HasKey("UnlockedLevel2"))
		Debug.Log("hasKey");
		else
		PlayerPrefs.SetInt("UnlockedLevel2",0);
		if(PlayerPrefs.HasKey("UnlockedLevel3"))
		Debug.Log("hasKey");
		else
		PlayerPrefs.SetInt("UnlockedLevel3",0);
		if(PlayerPrefs.HasKey("UnlockedLevel4"))
		Debug.Log("hasKey");
		else
		PlayerPrefs.SetInt("UnlockedLevel4",0);
		displayPopUp1 = false;
		displayPopUp2 = false;
		displayPopUp3 = false;
	}
	
	//Update Function
	void Update(){
	}
	
	//Gui function
	void OnGUI(){
		scale.x = Screen.width/orignalWidth; // calculate hor scale
		scale.y = Screen.height/orignalHeight; // this is the scale factor beetween the constant and the real size of the gui

		scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.skin = skin;// assigning the skin
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.label.fontSize = 30;
		GUI.Box(new Rect(0,0,1024,768),string.Empty,bgLayerStyle);
		
		// Level buttons respond only when no pop-up is open, so clicks behind a pop-up cannot
		// start a level or open a second pop-up.
		if(!displayPopUp1 && !displayPopUp2 && !displayPopUp3){
			// Level 1 has no unlock check and is always playable.
			if(GUI.Button(new Rect(155,210,327,227),string.Empty,levelButtonsStyle01)){
				GameObject.Find ("Admob").SendMessage ("ShowInterstitial");
				startUpSoundController.SendMessage("playButtonSound");	
				// LoadingScript reads this key to choose the gameplay scene to load.
				PlayerPrefs.SetInt("LevelNumer",1);
				Application.LoadLevel("loadingScene");
			}
			if(GUI.Button(new Rect(533,210,327,227),string.Empty,levelButtonsStyle02)){
				startUpSoundController.SendMessage("playButtonSound");	
				if(PlayerPrefs.GetInt("UnlockedLevel2")==1){
					GameObject.Find ("Admob").SendMessage ("ShowInterstitial");
					PlayerPrefs.SetInt("LevelNumer",2);
					Application.LoadLevel("loadingScene");
				}
				else{
					displayPopUp1 = true;
				}
			}
			if(GUI.Button(new Rect(155,475,327,227),string.Empty,levelButtonsStyle03)){
				startUpSoundController.SendMessage("playButtonSound");
				if(PlayerPrefs.GetInt("UnlockedLevel3")==1){
					GameObject.Find ("Admob").SendMessage ("ShowInterstitial");
					PlayerPrefs.SetInt("LevelNumer",3);
					Application.LoadLevel("loadingScene");
				}
				else{
					displayPopUp2 = true;
				}
			}
			if(GUI.Button(new Rect(533,475,327,227),string.Empty,levelButtonsStyle04)){
				startUpSoundController.SendMessage("playButtonSound");	
				if(PlayerPrefs.GetInt("UnlockedLevel4")==1){
					GameObject.Find ("Admob").SendMessage ("ShowInterstitial");
					PlayerPrefs.SetInt("LevelNumer",4);
					Application.LoadLevel("loadingScene");
				}
				else{
					displayPopUp3 = true;
				}
			}
		}
		// Back stays active even while a pop-up is showing.
		if(GUI.Button(new Rect(33,663,80,70),string.Empty,backButtonStyle)){
			startUpSoundController.SendMessage("playButtonSound");
			Application.LoadLevel("carGarageScene");
		}
		
		// Lock overlays are drawn after the buttons so they cover the locked ones, and only a
		// value of exactly 0 draws the lock.
		if(PlayerPrefs.GetInt("UnlockedLevel2")==0)
		GUI.DrawTexture(new Rect(533,210,327,227),lockLevelTexture);
		if(PlayerPrefs.GetInt("UnlockedLevel3")==0)
		GUI.DrawTexture(new Rect(155,475,327,227),lockLevelTexture);
		if(PlayerPrefs.GetInt("UnlockedLevel4")==0)
		GUI.DrawTexture(new Rect(533,475,327,227),lockLevelTexture);
		if(displayPopUp1){
			GUI.DrawTexture(new Rect(0,180,1024,384),popUpBGTexture);
			GUI.Label (new Rect (350,340,300,500),"To Unlock:\nCross Finish Line atleast 3rd in Level 1",labelStyle);
			// The cross button closes only this pop-up, which brings the level buttons back.
			if(GUI.Button(new Rect(795,265,68,68),string.Empty,crossButtonStyle))
			displayPopUp1 = false;
		}
		if(displayPopUp2){
			GUI.DrawTexture(new Rect(0,180,1024,384),popUpBGTexture);
			GUI.Label (new Rect (350,340,300,500),"To Unlock:\nCross Finish Line atleast 2nd in Level 2",labelStyle);
			if(GUI.Button(new Rect(795,265,68,68),string.Empty,crossButtonStyle))
			displayPopUp2 = false;
		}
		if(displayPopUp3){
			GUI.DrawTexture(new Rect(0,180,1024,384),popUpBGTexture);
			GUI.Label (new Rect (350,340,300,500),"To Unlock:\nCross Finish Line 1st in Level 3",labelStyle);
			if(GUI.Button(new Rect(795,265,68,68),string.Empty,crossButtonStyle))
			displayPopUp3 = false;
		}
		GUI.matrix = svMat; // restore matrix
	}
}
