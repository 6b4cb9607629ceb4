/*
 * Runs a settings screen where music and effects volume appear as bars and change with plus and
 * minus buttons. Each bar width is loaded from PlayerPrefs in Start, drawn in OnGUI, moved 30
 * pixels per press within 0 to 300, and saved right after the change. Each press is also sent by
 * SendMessage to the StartUpSoundController_Script found in the scene, which also plays the click
 * sound. The back button loads mainMenuScene.
 */
using UnityEngine;

[System.Serializable]
public class settingSoundVolumeController_Script : MonoBehaviour
{
	
	       private float originalWidth = 1024f;
	       private float originalHeight = 768f;
	       private Vector3 scale;
	       public GUISkin skin;
	
	public StartUpSoundController_Script startUpSoundController;
	public Texture progressBarTexture;
	public Texture settingsTexture;
	public Texture progressBarBGTexture;
	/// <summary>
	/// These are widths in the 1024x768 layout, and 300 fills the background bar. The same number
	/// is what gets saved to PlayerPrefs.
	/// </summary>
	public int progressBarWidth_Sound = 300;
	public int progressBarWidth_FX = 300;
	
	public GUIStyle bgLayerStyle;
	public GUIStyle plusButtonStyle;
	public GUIStyle minusButtonStyle;
	public GUIStyle backButtonStyle;
	public GUIStyle musicLabelStyle;
	public GUIStyle fxLabelStyle;





	public virtual void  Start ()
	{
		
		
		// With no saved value, the bar starts full at 300.
		if(PlayerPrefs.HasKey("progressBarWidth_Sound"))
		{
			progressBarWidth_Sound = PlayerPrefs.GetInt("progressBarWidth_Sound");
		}
		else
		{
			progressBarWidth_Sound = 300;
		}

		
		
		
		
		if(PlayerPrefs.HasKey("progressBarWidth_FX"))
		{
			progressBarWidth_FX = PlayerPrefs.GetInt("progressBarWidth_FX");
		}
		else
		{
			progressBarWidth_FX = 300;
		}




		// Found by type at runtime, replacing any Inspector value. Every button handler sends
		// messages through it, so the scene must contain one.
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
	}



	public virtual void  OnGUI ()
	{
		
		

	          scale.x = Screen.width/originalWidth;// calculate hor scale
	          scale.y = Screen.height/originalHeight;// calculate vert scale
	          scale.z = 1;
	          var tempMatrix = GUI.matrix; // save current matrix

		GUI.skin = skin;
	          // substitute matrix - only scale is altered from standard
	          GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,scale);
		
		GUI.skin.label.fontSize = 30;
		
		GUI.Box(new Rect(0,0,1024,768),string.Empty,bgLayerStyle);

		GUI.DrawTexture(new Rect(650,90,272,30), settingsTexture);
		
		if(GUI.Button(new Rect(20,680, 90, 70),string.Empty,backButtonStyle))
		{
				startUpSoundController.SendMessage("playButtonSound");
				Application.LoadLevel("mainMenuScene");
			
		}
		
		
		GUI.DrawTexture(new Rect(420,315,300,34), progressBarBGTexture);
		// The filled bar is drawn over the 300-wide background at the same origin, so a width of
		// 150 shows half full.
		GUI.DrawTexture(new Rect(420,315, progressBarWidth_Sound,34), progressBarTexture);
		
		if(GUI.Button(new Rect(735,303, 52, 60),string.Empty,plusButtonStyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			// The width changes before it is saved, so PlayerPrefs holds the new step.
			soundProgressInc();
			PlayerPrefs.SetInt("progressBarWidth_Sound",progressBarWidth_Sound);
			startUpSoundController.SendMessage("soundVolumeInc");
			
		}
		
		if(GUI.Button(new Rect(360,303, 52, 60),string.Empty,minusButtonStyle))
		{	
			startUpSoundController.SendMessage("playButtonSound");
			soundProgressDec();
			PlayerPrefs.SetInt("progressBarWidth_Sound",progressBarWidth_Sound);
			startUpSoundController.SendMessage("soundVolumeDec");
			
		}
		
		
		
		
		GUI.DrawTexture(new Rect(420,435,300,34), progressBarBGTexture);
		GUI.DrawTexture(new Rect(420,435,progressBarWidth_FX,34), progressBarTexture);
		
		// The effects bar repeats the music controls 120 pixels lower, with its own
		// progressBarWidth_FX key and the FXVolumeInc and FXVolumeDec messages.
		if(GUI.Button(new Rect(735,420, 52, 60),string.Empty,plusButtonStyle))
		{
				startUpSoundController.SendMessage("playButtonSound");
				FXProgressInc();
				PlayerPrefs.SetInt("progressBarWidth_FX",progressBarWidth_FX);
				startUpSoundController.SendMessage("FXVolumeInc");
			
		}
		
		if(GUI.Button(new Rect(360,420, 52, 60),string.Empty,minusButtonStyle))
		{
				startUpSoundController.SendMessage("playButtonSound");
				FXProgressDec();
				PlayerPrefs.SetInt("progressBarWidth_FX",progressBarWidth_FX);
				startUpSoundController.SendMessage("FXVolumeDec");
			
		}
		
		
		
		
		GUI.Label(new Rect(500,278,200,200),"MUSIC",musicLabelStyle);
		GUI.Label(new Rect(500,400,200,200),"SOUND",musicLabelStyle);
		
		
		 GUI.matrix =  tempMatrix; // restore matrix before returning
		
		
	}//gui


	/// <summary>
	/// Raises only while below 300, so from a multiple of 30 it stops exactly at 300; for example
	/// 270 becomes 300, and the next press changes nothing.
	/// </summary>
	public virtual void  soundProgressInc ()
	{
		if(progressBarWidth_Sound < 300)
		{
			progressBarWidth_Sound += 30;
		}
	}//inc prog
	/// <summary>
	/// Lowers only while above 0; from 30 it reaches 0 and stops.
	/// </summary>
	public virtual void  soundProgressDec ()
	{
		if(progressBarWidth_Sound > 0)
		{
			progressBarWidth_Sound -= 30;
		}
	}//dec prog
	/// <summary>
	/// The FX methods apply the same 0 to 300 bounds to progressBarWidth_FX.
	/// </summary>
	public virtual void  FXProgressInc ()
	{
		if(progressBarWidth_FX < 300)
		{
			progressBarWidth_FX += 30;
		}
	}//inc prog
	public virtual void  FXProgressDec ()
	{
		if(progressBarWidth_FX > 0)
		{
			progressBarWidth_FX -= 30;
		}
	}//dec prog


}
