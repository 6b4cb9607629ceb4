using UnityEngine;

/// <summary>
/// On the main camera: keeps it distance behind its target and height above it, looking at it.
/// PlayerCar_Script sets both statics (16/6 near chase, 30/8 far chase).
/// </summary>
[System.Serializable]
public class CameraSmoothFollow_Script : MonoBehaviour {
	public Transform target;
	[System.NonSerialized]
	public static float distance;
	[System.NonSerialized]
	public static float height;

	public virtual void LateUpdate() {
		transform.position = target.position - target.forward * distance + new Vector3(0, height, 0);
		transform.LookAt(target);
	}

}
