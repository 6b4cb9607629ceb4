/*
 * Counts laps at the finish-line trigger. Each car is told apart by its tag and has its own static
 * counter. On a car's third crossing, the shared race timer is copied into that car's finish time.
 * Once the player's count is 3, gameOver ranks the cars, switches the music, loads the results
 * scene and unlocks the next level in PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable]
public class FinishLineController_Script : MonoBehaviour
{
	
	public StartUpSoundController_Script startUpSoundController;

	public virtual void Start()
	{
		startUpSoundController = (StartUpSoundController_Script)UnityEngine.Object.FindObjectOfType(typeof(StartUpSoundController_Script));
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("playerCar"))
		{
			carsController_Script.player_lapCount++;
			// The time is recorded only when the count equals 3 exactly, so later crossings do not
			// overwrite it.
			if (carsController_Script.player_lapCount == 3)
			{
				Timer_Script.player_Timer = Timer_Script.timer;
			}
			Debug.Log("player_Timer " + Timer_Script.player_Timer);
		}
		if (other.CompareTag("enemyCar1"))
		{
			carsController_Script.enemy1_lapCount++;
			if (carsController_Script.enemy1_lapCount == 3)
			{
				Timer_Script.enemy1_Timer = Timer_Script.timer;
			}
		}
		if (other.CompareTag("enemyCar2"))
		{
			carsController_Script.enemy2_lapCount++;
			if (carsController_Script.enemy2_lapCount == 3)
			{
				Timer_Script.enemy2_Timer = Timer_Script.timer;
			}
		}
		if (other.CompareTag("enemyCar3"))
		{
			carsController_Script.enemy3_lapCount++;
			if (carsController_Script.enemy3_lapCount == 3)
			{
				Timer_Script.enemy3_Timer = Timer_Script.timer;
			}
		}
		if (other.CompareTag("enemyCar4"))
		{
			carsController_Script.enemy4_lapCount++;
			if (carsController_Script.enemy4_lapCount == 3)
			{
				Timer_Script.enemy4_Timer = Timer_Script.timer;
			}
		}
		if (other.CompareTag("enemyCar5"))
		{
			carsController_Script.enemy5_lapCount++;
			if (carsController_Script.enemy5_lapCount == 3)
			{
				Timer_Script.enemy5_Timer = Timer_Script.timer;
			}
		}
		// This is checked after every trigger entry, so it runs when the player's own crossing
		// brings the count to 3.
		if (carsController_Script.player_lapCount == 3)
		{
			gameOver();
		}
	}
	
	/// <summary>
	/// Ranking must run after every finish time is assigned, because the results scene reads its
	/// order.
	/// </summary>
	public virtual void gameOver()
	{
		Timer_Script.assignTimersToEachCar();
		Timer_Script.setPositionsAccordingToTime();
		startUpSoundController.SendMessage("setMenuBGMusic");
		Application.LoadLevel("gameOverScene");
		// Each call unlocks one level past the highest already unlocked. With UnlockedLevel2 set
		// and UnlockedLevel3 unset, only UnlockedLevel3 is set. These writes still run after
		// LoadLevel, because the method goes on to its end.
		if (PlayerPrefs.GetInt("UnlockedLevel3") == 1)
		{
			PlayerPrefs.SetInt("UnlockedLevel4", 1);
			return;
		}
		if (PlayerPrefs.GetInt("UnlockedLevel2") == 1)
		{
			PlayerPrefs.SetInt("UnlockedLevel3", 1);
			return;
		}
		PlayerPrefs.SetInt("UnlockedLevel2", 1);
	}
}
