/*
 * Drives the menu scenes through clicks, keys and saved preferences. The tests cover start-up, the
 * main menu's buttons, the sound bars, the car garage and the level choice. Each test starts from
 * a fresh install at the main menu through Play.Menu, and reads results from the scene name,
 * PlayerPrefs, drawn items and printed lines.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void J1_StartUpPlaysAtSavedVolumesAndOpensMainMenuAfterFiveSeconds()
	{
		Play.Menu();
		// Volumes saved before the first scene begins are the ones the start-up sounds take on
		// their first frame.
		PlayerPrefs.SetFloat("soundVolume", 0.1f);
		PlayerPrefs.SetFloat("FXVolume", 0.2f);
		Engine.Begin(Scenes.First);
		Engine.Frame();
		Assert.Equal(0.1f, ((StartUpSoundController_Script)Object.FindObjectOfType(typeof(StartUpSoundController_Script))).bgMusic.volume);
		Assert.Equal(0.2f, StartUpSoundController_Script.buttonSound.volume);
		// At 4.9 s the start-up scene is still showing, and at 5.1 s it has moved on. The
		// StartUpController object is still found after the load.
		Engine.Run(4.9f);
		Assert.Equal(Scenes.First, Engine.Scene);
		Engine.Run(0.2f);
		Assert.Equal("mainMenuScene", Engine.Scene);
		Assert.True(GameObject.Find("StartUpController"));
	}

	[Fact]
	public void J2_MainMenuButtonsEscapeAndMusicAfterGamePlay()
	{
		Play.Menu();
		// The bottom row is read left to right by x: 100 opens the garage, 300 opens the settings,
		// 600 opens the store page and 850 opens the developer page.
		Engine.Click(100, 700);
		Assert.Equal("carGarageScene", Engine.Scene);
		Play.Go("mainMenuScene");
		Engine.Click(300, 700);
		Assert.Equal("settingsSoundMenu", Engine.Scene);
		// Coming back from a race plays the menu music once and clears the flag.
		MainMenuController_Script.isFromGamePlay = true;
		Play.Go("mainMenuScene");
		Assert.True(Play.Printed("sound: play menuMusic"));
		Assert.False(MainMenuController_Script.isFromGamePlay);
		Engine.Click(600, 700);
		Assert.True(Play.Printed("open URL https://play.google.com/store/apps/details?id="));
		Engine.Click(850, 700);
		Assert.True(Play.Printed("open URL https://play.google.com/store/apps/developer?id="));
		Engine.Key(KeyCode.Escape);
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void J3_SettingsBarsStepAndSave()
	{
		Play.Menu();
		Play.Go("settingsSoundMenu");
		// A press at the left of the sound bar sets its width to 270 and the volume to 0. Two
		// presses at the right then take the width to 300.
		Engine.Click(380, 330);
		Engine.Frame();
		Assert.True(Play.Drew("Texture progressBar [420,315,270,34]"));
		Assert.Equal(270, PlayerPrefs.GetInt("progressBarWidth_Sound"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("soundVolume"));
		Engine.Click(760, 330);
		Engine.Click(760, 330);
		Assert.Equal(300, PlayerPrefs.GetInt("progressBarWidth_Sound"));
		// The back button at the bottom left returns to the main menu.
		Engine.Click(60, 710);
		Assert.Equal("mainMenuScene", Engine.Scene);
	}

	[Fact]
	public void J4_GaragePagesOnlyOnceTheCarHasStopped()
	{
		Play.Menu();
		Play.Go("carGarageScene");
		Engine.Run(0.1f);
		// The first car drives itself under motor torque. The next-page button does nothing until
		// the car reaches GarageTarget1, where it is frozen.
		Assert.True(GameObject.Find("GarageCar1").GetComponent<GarageCar_Script>().FrontLeftWheel.motorTorque > 0);
		Engine.Click(950, 370);
		Assert.False(GameObject.Find("GarageCar2"));
		Play.Touch("GarageCar1", "GarageTarget1");
		Assert.Equal(RigidbodyConstraints.FreezeAll, GameObject.Find("GarageCar1").rigidbody.constraints);
		Engine.Click(950, 370);
		Assert.True(GameObject.Find("GarageCar2"));
		// After paging, the first target becomes a trigger. When car 1 reaches GarageTarget2 it is
		// removed and car 2 becomes the selected car.
		Assert.True(GameObject.Find("GarageTarget1").collider.isTrigger);
		Play.Touch("GarageCar1", "GarageTarget2");
		Assert.False(GameObject.Find("GarageCar1"));
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedPlayerCar"));
		for (int car = 2; car < 6; car++)
		{
			Play.Touch("GarageCar" + car, "GarageTarget1");
			Engine.Click(950, 370);
			Play.Touch("GarageCar" + car, "GarageTarget2");
		}
		Engine.Click(890, 700);
		Assert.Equal("levelScene", Engine.Scene);
		// Coming back to the garage shows the last car selected, car 6. No exception may have been
		// printed along the way.
		Play.Go("carGarageScene");
		Assert.True(GameObject.Find("GarageCar6"));
		Assert.False(Play.Printed("Exception"));
	}

	[Fact]
	public void J5_LockedLevelShowsItsPopupAndOpenLevelsLoad()
	{
		Play.Menu();
		PlayerPrefs.SetInt("UnlockedLevel3", 1);
		Play.Go("levelScene");
		// With level 3 opened by its key, only the level-2 slot draws a lock.
		Assert.True(Play.Drew("Texture lockLevel [533,210,327,227]"));
		Assert.False(Play.Drew("Texture lockLevel [155,475,327,227]"));
		Engine.Click(700, 320);
		Engine.Frame();
		Assert.Equal("levelScene", Engine.Scene);
		Assert.True(Play.Drew("Label \"To Unlock:\nCross Finish Line atleast 3rd in Level 1\""));
		// A press on the popup closes it. Level 3 then loads with its number saved, and level 1
		// loads after an interstitial ad.
		Engine.Click(830, 300);
		Engine.Frame();
		Assert.False(Play.Drew("Label \"To Unlock"));
		Engine.Click(300, 580);
		Assert.Equal("loadingScene", Engine.Scene);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelNumer"));
		Play.Menu();
		Play.Go("levelScene");
		Engine.Click(300, 320);
		Assert.Equal("loadingScene", Engine.Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNumer"));
		Assert.True(Play.Printed("ad: interstitial shown"));
	}

	[Fact]
	public void J6_LoadingOpensTheRaceOfTheLevelNumber()
	{
		Play.Load(3);
		Assert.Equal("gamePlayScene 3", Engine.Scene);
	}
}
