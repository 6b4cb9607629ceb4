/*
 * Any collision with this object sets the static setTriggerOFF flag, which nothing here clears.
 */
using UnityEngine;

[System.Serializable]
public class GarageTarget2Controller_Script1 : MonoBehaviour {
	[System.NonSerialized]
	public static bool setTriggerOFF;
	
	public virtual void OnCollisionEnter( Collision other ) {
		setTriggerOFF = true;
	}
	
	public virtual void Main() {
	}
	
}
