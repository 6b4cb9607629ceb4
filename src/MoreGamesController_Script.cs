/*
 * Draws one Back button that returns to the main menu scene, laid out in 1024x768 coordinates and
 * scaled to the real screen.
 */
using UnityEngine;

[System.Serializable]
public class MoreGamesController_Script : MonoBehaviour {

	public GUISkin skin;
	private float originalWidth = 1024.0f;
	private float originalHeight = 768.0f;
	private Vector3 scale;

	public virtual void Start() {
	}
	
	public virtual void Update() {
	}
	
	public virtual void OnGUI() {
		// Screen.width is an int but originalWidth is a float, so this divides as floats; a
		// 2048x1536 screen gives scale 2 on both axes.
		scale.x = UnityEngine.Screen.width / originalWidth;
		scale.y = UnityEngine.Screen.height / originalHeight;
		scale.z = 1;
		var svMat = UnityEngine.GUI.matrix;
		UnityEngine.GUI.skin = skin;
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS (Vector3.zero,Quaternion.identity,scale);
		UnityEngine.GUI.skin.label.fontSize = 30;
		// Placed 120 units above the layout's bottom edge, so at scale 2 it draws at (200, 1296).
		if ((UnityEngine.GUI.Button(new Rect(100, (originalHeight - 120), 100, 100), "Back"))) {
			Application.LoadLevel("mainMenuScene");
		}
		// Restores the matrix so GUI drawn by other scripts is not scaled twice.
		UnityEngine.GUI.matrix = svMat;
	}
	
	public virtual void Main() {
	}
	
}
