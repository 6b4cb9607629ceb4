/*
 * Runs a pause menu from OnGUI, sharing the static paused flag with other scripts. While controls
 * are enabled a pause button mutes sound, disables controls and sets paused. While paused, time
 * stops, one interstitial is shown per pause, and three buttons set flags that are handled in the
 * same pass. Every exit restores time scale, controls and engine volume.
 */
using UnityEngine;

[System.Serializable]
public class PauseController_Script : MonoBehaviour {
	public GUISkin skin;
	private float originalWidth = 1024.0f;
	private float originalHeight = 768.0f;
	private Vector3 scale;

	[System.NonSerialized]
	public static bool paused;
	public bool resumed = false;
	public bool restarted = false;
	public bool called_mainMenu = false;
	public StartUpSoundController_Script startUpSoundController;
	public GUIStyle pauseButtonStyle;
	public GUIStyle bgLayerStyle;
	public GUIStyle resumeButtonSyle;
	public GUIStyle replayGamesButtonSyle;
	public GUIStyle mainMenuButtonSyle;
	public bool adshow;
	public Texture pauseTexture;

	public virtual void Start() {
		// Requires a GameObject named "Admob" in the scene; otherwise Find returns null and
		// SendMessage throws.
		GameObject.Find("Admob").SendMessage("RequestInterstitial");
		startUpSoundController = (FindObjectOfType(typeof(StartUpSoundController_Script)) as StartUpSoundController_Script);
		// paused is static and survives LoadLevel, so each scene starts it false here.
		paused = false;
		adshow = false;
	}

	public virtual void Update() {
	}

	public virtual void OnGUI() {
		scale.x = UnityEngine.Screen.width / originalWidth;
		scale.y = UnityEngine.Screen.height / originalHeight;
		scale.z = 1;
		var svMat = UnityEngine.GUI.matrix;
		UnityEngine.GUI.skin = skin;
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		UnityEngine.GUI.skin.button .fontSize = 20;
		if((paused == true )){
			// OnGUI runs several times per frame, so adshow keeps ShowInterstitial to once per
			// pause until an exit clears it.
			if(adshow == false){
				adshow = true;
				GameObject.Find("Admob").SendMessage("ShowInterstitial");
			}
			// A time scale of 0 halts physics and scaled time until one of the buttons below sets
			// it back to 1.
			UnityEngine.Time.timeScale = 0;
			// The backdrop covers the whole 1024x768 layout, which the matrix stretches over the
			// screen.
			UnityEngine.GUI.Box(new Rect(0, 0, 1024, 768),"", bgLayerStyle);
			UnityEngine.GUI.DrawTexture(new Rect(650, 90, 272, 30),pauseTexture);
			if(UnityEngine.GUI.Button (new Rect (180, 390, 130, 100), "", resumeButtonSyle)){
				resumed = true;
			}
			if(UnityEngine.GUI.Button (new Rect (430, 390, 130, 100), "", replayGamesButtonSyle)){
				restarted = true;
			}
			if(UnityEngine.GUI.Button (new Rect (700, 390, 130, 100), "", mainMenuButtonSyle)){
				called_mainMenu = true;
			}
			// Resume requests the next interstitial, restores engine volume from the button
			// sound's volume and leaves LVolume at 0.
			if((resumed == true )){
				GameObject.Find("Admob").SendMessage("RequestInterstitial");
				startUpSoundController.SendMessage("playButtonSound");
				UnityEngine.Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				resumed = false;
				paused = false;
				adshow = false;
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0;
			}
			if((restarted == true )){
				startUpSoundController.SendMessage("playButtonSound");
				UnityEngine.Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				// The flag and volume resets after LoadLevel still run in this pass.
				Application.LoadLevel("loadingScene");
				restarted = false;
				paused = false;
				adshow = false;
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0;
			}
			if((called_mainMenu == true )){
				// Tells the main menu scene that it was entered from gameplay.
				MainMenuController_Script.isFromGamePlay = true;
				startUpSoundController.SendMessage("playButtonSound");
				UnityEngine.Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				Application.LoadLevel("mainMenuScene");
				called_mainMenu = false;
				paused = false;
				adshow = false;
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0;
			}
		}
		else{
			// The pause button is hidden whenever other code has disabled the player's controls.
			if(PlayerCar_Script.disableControls == false ){
				if(UnityEngine.GUI.Button (new Rect (930, 246, 80, 80), "", pauseButtonStyle)){
					// Both volumes are muted at once; the paused state is drawn, and time stops,
					// on the next OnGUI pass.
					SoundController_Script.EVolume = 0;
					SoundController_Script.LVolume = 0;
					startUpSoundController.SendMessage("playButtonSound");
					paused = true;
					PlayerCar_Script.disableControls = true;
				}
			}
		}
		// Restores the unscaled matrix for other GUI scripts.
		UnityEngine.GUI.matrix = svMat;
	}

	public virtual void Main() {
	}

}
