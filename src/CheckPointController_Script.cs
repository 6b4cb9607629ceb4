using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CheckPointController_Script : MonoBehaviour
{

	public virtual void OnTriggerEnter(Collider other)
	{
		// Checkpoints are named by their number. A car entering one records it as its last
		// checkpoint, which positions, wrong way, reset and the finish-time estimate read.
		int checkPoint = UnityBuiltins.parseInt(gameObject.name);
		if (other.CompareTag("playerCar"))
		{
			carsController_Script.player_checkPoint = checkPoint;
		}
		if (other.CompareTag("enemyCar1"))
		{
			carsController_Script.enemy1_checkPoint = checkPoint;
		}
		if (other.CompareTag("enemyCar2"))
		{
			carsController_Script.enemy2_checkPoint = checkPoint;
		}
		if (other.CompareTag("enemyCar3"))
		{
			carsController_Script.enemy3_checkPoint = checkPoint;
		}
		if (other.CompareTag("enemyCar4"))
		{
			carsController_Script.enemy4_checkPoint = checkPoint;
		}
		if (other.CompareTag("enemyCar5"))
		{
			carsController_Script.enemy5_checkPoint = checkPoint;
		}
	}
}
