/*
 * Shows the race results screen. It draws on a fixed 1024×768 layout that is scaled to the real
 * screen. Start grants level unlocks from the finishing position stored in PlayerPrefs and creates
 * the per-level "display unlocked" flags if they are missing. OnGUI lists six names with their
 * times from Timer_Script and offers restart and main-menu buttons. It also shows an unlock notice
 * while both the flag and the unlock key are 1. OnDestroy clears the flags of unlocked levels, so
 * each notice is shown for only one visit to this screen.
 */
using System;
using UnityEngine;


[Serializable]
public class GameOverController_Script : MonoBehaviour
{
	/// <summary>
	/// The virtual layout size that every GUI rectangle below is written in.
	/// </summary>
	private float originalWidth = 1024;

	private float originalHeight = 768;

	private Vector3 scale;
	
	public GUISkin skin;
	
	/// <summary>
	/// Captured in Start, then destroyed only when the player restarts.
	/// </summary>
	private GameObject[] destroyObjects;
	
	public StartUpSoundController_Script startUpSoundController;
	
	public Texture gameOverTexture;
	
	public Texture resultboardTexture;
	
	public GUIStyle bgLayerStyle;

	public GUIStyle labelsSyle;

	public GUIStyle restartButtonSyle;

	public GUIStyle mainMenuButtonSyle;
	
	public virtual void Start()
	{
		levelUnlockingManagment();
		// A flag is created with value 1 only if it does not exist yet, so a flag that OnDestroy
		// set to 0 stays 0.
		if (PlayerPrefs.HasKey("displayLevel2UnlockedTag"))
		{
			Debug.Log("haskey");
		}
		else
		{
			PlayerPrefs.SetInt("displayLevel2UnlockedTag", 1);
		}
		if (PlayerPrefs.HasKey("displayLevel3UnlockedTag"))
		{
			Debug.Log("haskey");
		}
		else
		{
			PlayerPrefs.SetInt("displayLevel3UnlockedTag", 1);
		}
		if (PlayerPrefs.HasKey("displayLevel4UnlockedTag"))
		{
			Debug.Log("haskey");
		}
		else
		{
			PlayerPrefs.SetInt("displayLevel4UnlockedTag", 1);
		}
		destroyObjects = GameObject.FindGameObjectsWithTag("destroyObjectOnRestart");
		startUpSoundController = (StartUpSoundController_Script)UnityEngine.Object.FindObjectOfType(typeof(StartUpSoundController_Script));
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		// Screen size divided by the layout size. A 1280×960 screen gives a scale of 1.25 on both
		// axes, so a layout x of 450 draws at 562.5.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		// The previous matrix is saved so it can be put back at the end of OnGUI, leaving other
		// GUI code unscaled.
		Matrix4x4 matrix = GUI.matrix;
		GUI.skin = skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.label.fontSize = 30;
		GUI.Box(new Rect(0, 0, 1024, 768), string.Empty, bgLayerStyle);
		GUI.DrawTexture(new Rect(650, 90, 272, 30), gameOverTexture);
		GUI.DrawTexture(new Rect(80, 80, 552, 316), resultboardTexture);
		// Each timePositionArray entry serves twice. It is the key into tempHash for the car's
		// name, and, cast to float, it is the time shown in the right column.
		GUI.Label(new Rect(450, 250, 400, 400), (string)Timer_Script.tempHash[Timer_Script.timePositionArray[0]], labelsSyle);
		GUI.Label(new Rect(450, 310, 200, 200), (string)Timer_Script.tempHash[Timer_Script.timePositionArray[1]], labelsSyle);
		GUI.Label(new Rect(450, 370, 200, 200), (string)Timer_Script.tempHash[Timer_Script.timePositionArray[2]], labelsSyle);
		GUI.Label(new Rect(450, 430, 200, 200), (string)Timer_Script.tempHash[Timer_Script.timePositionArray[3]], labelsSyle);
		GUI.Label(new Rect(450, 490, 200, 200), (string)Timer_Script.tempHash[Timer_Script.timePositionArray[4]], labelsSyle);
		GUI.Label(new Rect(450, 550, 200, 200), (string)Timer_Script.tempHash[Timer_Script.timePositionArray[5]], labelsSyle);
		GUI.Label(new Rect(780, 250, 400, 400), Timer_Script.setTimeFormatforDisplay((float)Timer_Script.timePositionArray[0]), labelsSyle);
		GUI.Label(new Rect(780, 310, 200, 200), Timer_Script.setTimeFormatforDisplay((float)Timer_Script.timePositionArray[1]), labelsSyle);
		GUI.Label(new Rect(780, 370, 200, 200), Timer_Script.setTimeFormatforDisplay((float)Timer_Script.timePositionArray[2]), labelsSyle);
		GUI.Label(new Rect(780, 430, 200, 200), Timer_Script.setTimeFormatforDisplay((float)Timer_Script.timePositionArray[3]), labelsSyle);
		GUI.Label(new Rect(780, 490, 200, 200), Timer_Script.setTimeFormatforDisplay((float)Timer_Script.timePositionArray[4]), labelsSyle);
		GUI.Label(new Rect(780, 550, 200, 200), Timer_Script.setTimeFormatforDisplay((float)Timer_Script.timePositionArray[5]), labelsSyle);
		if (GUI.Button(new Rect(350, 660, 100, 90), string.Empty, restartButtonSyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			int index = 0;
			GameObject[] array = destroyObjects;
			// The tagged objects are destroyed before the loading scene is requested.
			for (int count = array.Length; index < count; ++index)
			{
				UnityEngine.Object.Destroy(array[index]);
			}
			Application.LoadLevel("loadingScene");
		}
		if (GUI.Button(new Rect(550, 660, 100, 90), string.Empty, mainMenuButtonSyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			MainMenuController_Script.isFromGamePlay = false;
			Application.LoadLevel("mainMenuScene");
		}
		// These read LevelNUnlocked, which levelUnlockingManagment sets. Those keys are separate
		// from the UnlockedLevelN keys that the finish line writes.
		if (PlayerPrefs.GetInt("displayLevel2UnlockedTag") == 1 && PlayerPrefs.GetInt("Level2Unlocked") == 1)
		{
			GUI.Label(new Rect(120, 670, 400, 400), "Level 2 Unlocked", labelsSyle);
		}
		if (PlayerPrefs.GetInt("displayLevel3UnlockedTag") == 1 && PlayerPrefs.GetInt("Level3Unlocked") == 1)
		{
			GUI.Label(new Rect(120, 670, 400, 400), "Level 3 Unlocked", labelsSyle);
		}
		if (PlayerPrefs.GetInt("displayLevel4UnlockedTag") == 1 && PlayerPrefs.GetInt("Level4Unlocked") == 1)
		{
			GUI.Label(new Rect(120, 670, 400, 400), "Level 4 Unlocked", labelsSyle);
		}
		GUI.matrix = matrix;
	}

	/// <summary>
	/// Each level needs a better finish to unlock the next: below 4 on level 1, below 3 on level 2,
	/// below 2 on level 3. A position of 3 on level 1 unlocks level 2.
	/// </summary>
	public virtual void levelUnlockingManagment()
	{
		if (PlayerPrefs.GetInt("LevelNumer") == 1 && PlayerPrefs.GetInt("PlayerPosition") < 4)
		{
			PlayerPrefs.SetInt("Level2Unlocked", 1);
		}
		if (PlayerPrefs.GetInt("LevelNumer") == 2 && PlayerPrefs.GetInt("PlayerPosition") < 3)
		{
			PlayerPrefs.SetInt("Level3Unlocked", 1);
		}
		if (PlayerPrefs.GetInt("LevelNumer") == 3 && PlayerPrefs.GetInt("PlayerPosition") < 2)
		{
			PlayerPrefs.SetInt("Level4Unlocked", 1);
		}
	}

	public virtual void OnDestroy()
	{
		// A flag is cleared only once its level is unlocked, so a notice that has not been earned
		// is still shown when that level is later unlocked.
		if (PlayerPrefs.GetInt("displayLevel2UnlockedTag") == 1 && PlayerPrefs.GetInt("Level2Unlocked") == 1)
		{
			PlayerPrefs.SetInt("displayLevel2UnlockedTag", 0);
		}
		if (PlayerPrefs.GetInt("displayLevel3UnlockedTag") == 1 && PlayerPrefs.GetInt("Level3Unlocked") == 1)
		{
			PlayerPrefs.SetInt("displayLevel3UnlockedTag", 0);
		}
		if (PlayerPrefs.GetInt("displayLevel4UnlockedTag") == 1 && PlayerPrefs.GetInt("Level4Unlocked") == 1)
		{
			PlayerPrefs.SetInt("displayLevel4UnlockedTag", 0);
		}
	}
}
