using UnityEngine;

public class MainMenuController_Script : MonoBehaviour 
{
	private float orignalWidth = 1024;	// orignal width of the gui
	private float orignalHeight = 768; // orignal height of the gui
	private Vector3 scale; 
	public GUISkin skin;
	public StartUpSoundController_Script startUpSoundController;
	/// <summary>
	/// Set outside this class. Start switches to menu music and clears it, so the switch happens
	/// once per return from gameplay.
	/// </summary>
	public static bool isFromGamePlay;
	public GUIStyle bgLayerStyle;
	public GUIStyle playButtonSyle,moreGamesButtonSyle,rateButtonSyle,settingsButtonSyle;
	
	// Function to initiate all required components
	void Start(){
		// Needs a scene object named "Admob". Without it Find returns null and this call throws.
		GameObject.Find ("Admob").SendMessage ("RequestInterstitial");
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		if(isFromGamePlay){
			startUpSoundController.SendMessage("setMenuBGMusic");	
			isFromGamePlay = false;
		}
	}
	
	//Update Function
	void Update(){
		// On Android the back button arrives as Escape, so pressing it here quits the app.
		if(Input.GetKeyDown(KeyCode.Escape)){
		Application.Quit();
		}
		
	}

	//Gui function
	void OnGUI(){
		
		scale.x = Screen.width/orignalWidth; // calculate hor scale
		scale.y = Screen.height/orignalHeight; // this is the scale factor beetween the constant and the real size of the gui

		scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.skin = skin;// assigning the skin
		// Layout is written for 1024x768. The four buttons share one bottom row at x 2, 236, 500
		// and 770.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.label.fontSize = 30;
		
		GUI.Box(new Rect(0,0,1024,768),string.Empty,bgLayerStyle);
		if(GUI.Button(new Rect(2,650,220,116), string.Empty, playButtonSyle)){
			startUpSoundController.SendMessage("playButtonSound");
			Application.LoadLevel("carGarageScene");
		}
		
		if(GUI.Button(new Rect(770,650,220,116), string.Empty,moreGamesButtonSyle)){
			startUpSoundController.SendMessage("playButtonSound");
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");	//Open More Games On GooglePlay 
		}
		
		if(GUI.Button(new Rect(500,650,220,116), string.Empty, rateButtonSyle)){
			startUpSoundController.SendMessage("playButtonSound");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.formula.car.racing"); //Open Rate This App 
		}
		
		if(GUI.Button(new Rect(236,650,220,116), string.Empty, settingsButtonSyle)){
			startUpSoundController.SendMessage("playButtonSound");
			Application.LoadLevel("settingsSoundMenu"); //Open Settings 
		}
		GUI.matrix = svMat; // restore matrix
	}
}
