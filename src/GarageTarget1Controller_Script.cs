/*
 * Any collision with this object freezes the garage car and sets a garage controller flag.
 */
using UnityEngine;

[System.Serializable]
public class GarageTarget1Controller_Script : MonoBehaviour {
	
	public virtual void OnCollisionEnter( Collision other ) {
		GarageCar_Script.freezeCar = true;
		GarageController_Script.isNotDisableFunction = true;
	}
	
	public virtual void Main() {
	}
	
}
