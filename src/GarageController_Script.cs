/*
 * Runs the garage screen, where the player steps through up to six cars, keeps the choice in
 * PlayerPrefs under "SelectedPlayerCar", and then starts the race or returns to the menu. OnGUI's
 * Next and Previous buttons activate the neighbouring car, make targetArray[0]'s collider a
 * trigger and lock further presses. The static flags isNotDisableFunction and
 * GarageTarget2Controller_Script1.setTriggerOFF are set by other scripts to reopen input and to
 * report that the swap has finished. Update then hides and repositions the car left behind and
 * saves the new choice.
 */
using UnityEngine;

public class GarageController_Script : MonoBehaviour 
{
	private float orignalWidth = 1024;	 // orignal width of the gui
	private float orignalHeight = 768; // orignal height of the gui
	private Vector3 scale; 
	public GUISkin skin;
	/// <summary>
	/// 1-based index of the shown car, so element carsButtonCounter-1 of grageCarsArray is the
	/// active one. The buttons keep it between 1 and 6, so the array needs at least six entries.
	/// </summary>
	int carsButtonCounter  = 1;
	public GameObject[] grageCarsArray;
	public GameObject[] targetArray;
	/// <summary>
	/// True after Next and false after Previous; it tells Update whether the car to hide sits
	/// before or after the current one.
	/// </summary>
	bool isNext;
	/// <summary>
	/// Input gate for Next and Previous. This class only ever clears it, so a press takes effect
	/// only once other code sets it true.
	/// </summary>
	public static bool isNotDisableFunction;
	public StartUpSoundController_Script startUpSoundController;
	public GUIStyle nextButtonStyle; 
   	public GUIStyle previousButtonStyle;
	public GUIStyle backButtonStyle;
	public GUIStyle raceButtonStyle;
	
	
		// Function to initiate all required components
	void Start(){
		if(PlayerPrefs.HasKey("SelectedPlayerCar")){
			carsButtonCounter = PlayerPrefs.GetInt("SelectedPlayerCar");
			grageCarsArray[carsButtonCounter-1].SetActive(true);
		}
		else{
			carsButtonCounter = 1;
			grageCarsArray[carsButtonCounter-1].SetActive(true);				
		}
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		// Both shared flags start cleared, so no car swap is pending and input waits until other
		// code reopens it.
		isNotDisableFunction = false;
		GarageTarget2Controller_Script1.setTriggerOFF = false;
	}
	
	//Update Function
	void Update(){
		// Runs every frame while the flag stays set, so the hide and save below repeat until a
		// button clears it. For example, going Next from 3 to 4 leaves the counter at 4, so index
		// 4-2=2 (car 3) is hidden; going Previous from 4 to 3 hides index 3 (car 4).
		if(GarageTarget2Controller_Script1.setTriggerOFF){
			targetArray[0].collider.isTrigger = false;
			if(isNext){
				grageCarsArray[carsButtonCounter-2].transform.localPosition = new Vector3(-29.47121f, -11.43495f, -79.96838f);
				grageCarsArray[carsButtonCounter-2].SetActive(false);
				PlayerPrefs.SetInt("SelectedPlayerCar",carsButtonCounter);
			}
			else{
				grageCarsArray[carsButtonCounter].transform.localPosition = new Vector3(-29.47121f, -11.43495f, -79.96838f);
				grageCarsArray[carsButtonCounter].SetActive(false);
				PlayerPrefs.SetInt("SelectedPlayerCar",carsButtonCounter);
			}
		}
	}
	
	
	//Gui function
	void OnGUI(){
		// The GUI is laid out for a 1024x768 screen, and scaling the matrix by the ratio of real
		// to reference size stretches every Rect below; a 2048x1536 screen gives 2 on each axis.
		scale.x = Screen.width/orignalWidth; // calculate hor scale
		scale.y = Screen.height/orignalHeight; // this is the scale factor beetween the constant and the real size of the gui

		scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

		GUI.skin = skin;// assigning the skin
		GUI.skin.button.fontSize = 30;
		
		if(GUI.Button(new Rect(800,663,180,90), string.Empty, raceButtonStyle)){
			// Saves the current car before leaving, so the stored selection matches the car on
			// screen.
			PlayerPrefs.SetInt("SelectedPlayerCar",carsButtonCounter);
			startUpSoundController.SendMessage("playButtonSound");
			GarageCar_Script.freezeCar = false;
			Application.LoadLevel("levelScene");
		}
		if(GUI.Button(new Rect(33,663,80,70),string.Empty,backButtonStyle)){				
			startUpSoundController.SendMessage("playButtonSound");
			GarageCar_Script.freezeCar = false;
			Application.LoadLevel("mainMenuScene");
		}
		// Next is drawn only below car 6, and the click sound plays even when isNotDisableFunction
		// blocks the action.
		if(carsButtonCounter<6)
		{
			if(GUI.Button (new Rect (920, 320, 74, 108), string.Empty, nextButtonStyle)){
				startUpSoundController.SendMessage("playButtonSound");
				if(carsButtonCounter < 6 && isNotDisableFunction){
					switch(carsButtonCounter){
					case 1:
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						// In 0-based terms, index carsButtonCounter is the next car, and it is
						// shown before the counter moves up. The trigger is turned on and input
						// stays locked until the swap completes.
						grageCarsArray[carsButtonCounter].SetActive(true);
						isNext = true;
						isNotDisableFunction = false;
						carsButtonCounter ++;
						break;
					case 2:
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						grageCarsArray[carsButtonCounter].SetActive(true);
						isNext = true;
						isNotDisableFunction = false;
						carsButtonCounter ++;
						break;
					case 3:
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						grageCarsArray[carsButtonCounter].SetActive(true);
						isNext = true;
						isNotDisableFunction = false;
						carsButtonCounter ++;
						break;
					case 4:
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						grageCarsArray[carsButtonCounter].SetActive(true);
						isNext = true;
						isNotDisableFunction = false;
						carsButtonCounter ++;
						break;
					case 5:
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						grageCarsArray[carsButtonCounter].SetActive(true);
						isNext = true;
						isNotDisableFunction = false;
						carsButtonCounter ++;
						break;
					case 6:
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						grageCarsArray[carsButtonCounter].SetActive(true);
						isNext = true;
						isNotDisableFunction = false;
						carsButtonCounter ++;
						break;
					}
				}
			}
		}
		if(carsButtonCounter > 1){
			// Previous mirrors Next: index carsButtonCounter-2 is the car before the current one,
			// and isNext=false makes Update hide the car after it.
			if(GUI.Button(new Rect(30,320,74,108),string.Empty,previousButtonStyle)){
				startUpSoundController.SendMessage("playButtonSound");
				if(carsButtonCounter > 1 && isNotDisableFunction){
					switch(carsButtonCounter){
					case 2: 
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						grageCarsArray[carsButtonCounter-2].SetActive(true);
						isNext = false;
						isNotDisableFunction = false;
						carsButtonCounter --;
						break;
					case 3:
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						grageCarsArray[carsButtonCounter-2].SetActive(true);
						isNext = false;
						isNotDisableFunction = false;
						carsButtonCounter --;
						break;
					case 4:
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						grageCarsArray[carsButtonCounter-2].SetActive(true);
						isNext = false;
						isNotDisableFunction = false;
						carsButtonCounter --;
						break;
					case 5:
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						grageCarsArray[carsButtonCounter-2].SetActive(true);
						isNext = false;
						isNotDisableFunction = false;
						carsButtonCounter --;
						break;
					case 6:
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						grageCarsArray[carsButtonCounter-2].SetActive(true);
						isNext = false;
						isNotDisableFunction = false;
						carsButtonCounter --;
						break;
					}
				}
			}
		}
		// Restores the saved matrix so that GUI drawn by other scripts is not scaled.
		GUI.matrix = svMat; // restore matrix
	}
}
