/*
 * Plays level 1 through Play.Race or Play.Load and checks the race from the outside. The checks
 * cover the countdown and timer, the player car's controls, reset and cameras, the AI's waypoint
 * steering and lane change, the HUD's lap and position labels, the finish, the pause menu, and the
 * wheel meshes. Contacts are fed in with Play.Touch or Engine.Touch, and input with clicks, holds
 * and axes. Results are read from script fields and statics and from the drawn and printed lines.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RaceTests
{
	static GameObject Find(string name) { return GameObject.Find(name); }

	[Fact]
	public void J7_CountdownThenRaceTimer()
	{
		Play.Load(1);
		List<string> countdown = new List<string>();
		// Collects each distinct text drawn in the countdown rectangle over 200 frames. Entries
		// containing 04 are dropped before the order is checked.
		for (int i = 0; i < 200; i++)
		{
			string shown = Engine.Drawn.Find(d => d.EndsWith("[480,200,150,300]"));
			if (shown != null && !countdown.Contains(shown))
				countdown.Add(shown);
			Engine.Frame();
		}
		Assert.Equal(new[] { "03", "02", "01", "GO" }, countdown.FindAll(s => !s.Contains("04")).ConvertAll(s => s.Split('"')[1]));
		// After about a minute the timer label starts with 01:0 and GO is gone.
		Engine.Run(61.5f);
		Assert.True(Play.Drew("Label \"01:0"));
		Assert.False(Play.Drew("Label \"GO\""));
	}

	[Fact]
	public void J8_PlayerCarDrivesSteersResetsAndCyclesCameras()
	{
		Play.Race();
		PlayerCar_Script car = Find("PlayerCar1").GetComponent<PlayerCar_Script>();
		// Holding at x 900 drives forward, at x 260 drives in reverse, and at x 100 brakes with a
		// drag of 4.
		Engine.Hold(900, 700);
		Engine.Frame();
		Assert.True(car.FrontLeftWheel.motorTorque > 0 && car.FrontRightWheel.motorTorque > 0);
		Engine.Hold(260, 700);
		Engine.Frame();
		Assert.True(car.FrontLeftWheel.motorTorque < 0 && car.FrontRightWheel.motorTorque < 0);
		Engine.Hold(100, 700);
		Assert.Equal(4f, car.rigidbody.drag);
		Engine.Release();
		Engine.Axis("Horizontal", -1);
		Assert.Equal(-10f, car.FrontLeftWheel.steerAngle);
		// The speedometer shows 30 for a forward velocity of 25.
		car.rigidbody.velocity = new Vector3(0, 0, 25);
		Engine.Frame();
		Assert.True(Play.Drew("Label \"30\" [890,145"));

		Play.Touch("7", "PlayerCar1");
		// After the car passes checkpoint 7, the reset button puts it at that checkpoint's
		// position and heading.
		Engine.Click(760, 700);
		Assert.Equal(Find("7").transform.position, car.transform.position);
		Assert.Equal(Find("7").transform.eulerAngles.y, car.transform.eulerAngles.y, 3);

		// The camera button cycles through three views. The far chase view is at distance 30 and
		// height 8, then comes the front camera, then the main camera again at distance 16 and
		// height 6.
		Engine.Click(970, 390);
		Assert.Equal(30f, CameraSmoothFollow_Script.distance);
		Assert.Equal(8f, CameraSmoothFollow_Script.height);
		Engine.Frame();
		// Expected chase spot: 30 behind along the car's forward axis and 8 up.
		Vector3 behind = car.transform.position - car.transform.forward * 30 + new Vector3(0, 8, 0);
		Assert.True(Vector3.Distance(behind, Find("Main Camera").transform.position) < 0.01f);
		Engine.Click(970, 390);
		Assert.True(Find("frontCamera").camera.enabled && !Find("Main Camera").camera.enabled);
		Engine.Click(970, 390);
		Assert.True(Find("Main Camera").camera.enabled && !Find("frontCamera").camera.enabled);
		Assert.Equal(16f, CameraSmoothFollow_Script.distance);
		Assert.Equal(6f, CameraSmoothFollow_Script.height);
	}

	[Fact]
	public void J9_AICarFollowsWaypointsBrakesSwitchesLaneAndShovesThePlayer()
	{
		Play.Race();
		GameObject enemy = Find("Enemy_AICar01");
		AI_Script3 ai = enemy.GetComponent<AI_Script3>();
		enemy.transform.position = new Vector3(0, 0, -300);
		enemy.transform.rotation = Quaternion.identity;
		enemy.rigidbody.velocity = new Vector3(0, 0, 20);
		Find("WayPoint_1").transform.position = new Vector3(10, 0, -290);
		GameObject road = new GameObject("Road");
		road.AddComponent<Collider>();
		// Right after this contact, with no frame run, the front wheel already points toward
		// WayPoint_1, which lies 10 to the right and 10 ahead.
		Engine.Touch(ai.frontLeftWheel.gameObject, road);
		// 45 degrees to the right is clamped to 25; steering over 18 at speed 20 brakes.
		Assert.Equal(25f, ai.frontLeftWheel.localEulerAngles.y, 3);
		Assert.Equal(4f, enemy.rigidbody.drag);

		Play.Touch("Enemy_AICar01", "WayPoint_1");
		Find("WayPoint_2").transform.position = new Vector3(-1, 0, -290);
		Engine.Frame();
		// Once the car reaches WayPoint_1, it targets WayPoint_2, 1 to the left and 10 ahead.
		// atan(1/10) is about 5.71 degrees to the left, which reads as 354.29 in local Euler
		// angles.
		Assert.Equal(360 - 5.71f, ai.frontLeftWheel.localEulerAngles.y, 1);

		// A body ahead switches to the second lane, whose chain advanced with the first.
		Find("Lane2WayPoint_2").transform.position = new Vector3(0, 0, -280);
		GameObject body = new GameObject("Body");
		body.layer = 8;
		body.AddComponent<Collider>();
		// The raycast treats each collider as a sphere of radius 1 around its object. A body 0.6
		// up and 15 ahead on layer 8 is therefore hit, and the new lane's waypoint straight ahead
		// gives a 0 angle.
		body.transform.position = new Vector3(-1, 0.6f, -285);
		Engine.Run(0.04f);
		Assert.Equal(0f, ai.frontLeftWheel.localEulerAngles.y, 3);

		Find("PlayerCar1").transform.position = new Vector3(5, 0, -300);
		Play.Touch("Enemy_AICar01", "FL_Collider");
		// With the player 5 to the right, the enemy's contact with FL_Collider sets the player's
		// velocity to exactly (8,0,5).
		Assert.Equal(new Vector3(8, 0, 5), Find("PlayerCar1").rigidbody.velocity);
	}

	[Fact]
	public void J10_HudShowsLapsPositionsAndWrongWay()
	{
		Play.Race();
		// Positions follow checkpoint numbers. At checkpoint 3 against 2 the player is first, the
		// enemy at 4 pushes the player to second, and a car over the finish line pushes the player
		// to third.
		Play.Touch("2", "Enemy_AICar01");
		Play.Touch("3", "PlayerCar1");
		Assert.True(Play.Drew("Label \"1/6\""));
		Play.Touch("4", "Enemy_AICar01");
		Assert.True(Play.Drew("Label \"2/6\""));
		Play.Touch("FinishLine", "Enemy_AICar02");
		Assert.True(Play.Drew("Label \"3/6\""));
		// The player's own finish-line crossing shows 1/2 and ranks the player first again.
		Play.Touch("FinishLine", "PlayerCar1");
		Assert.True(Play.Drew("Label \"1/2\""));
		Assert.True(Play.Drew("Label \"1/6\""));

		Transform car = Find("PlayerCar1").transform;
		// Facing along checkpoint 2 draws an empty warning label. Turning 180 degrees away draws
		// Wrong Way.
		car.rotation = Find("2").transform.rotation;
		Engine.Frame();
		Assert.True(Play.Drew("Label \"\" [380,185"));
		car.rotation = Find("2").transform.rotation * Quaternion.Euler(0, 180, 0);
		Engine.Frame();
		Assert.True(Play.Drew("Label \"Wrong Way\""));
	}

	[Fact]
	public void J11_ThirdCrossingEndsTheRaceAndUnlocksTheNextLevel()
	{
		Play.Race();
		for (int n = 1; n <= 5; n++)
			Play.Touch(n.ToString(), "Enemy_AICar0" + n);
		// Two crossings keep the race going. On the third, the player's time is taken from the
		// timer at that moment, and only the next level is unlocked.
		Play.Touch("FinishLine", "PlayerCar1");
		Play.Touch("FinishLine", "PlayerCar1");
		Assert.Equal("gamePlayScene 1", Engine.Scene);
		Engine.Run(1);
		float timer = Timer_Script.timer;
		Play.Touch("FinishLine", "PlayerCar1");
		Assert.Equal(timer, Timer_Script.player_Timer);
		Assert.Equal("gameOverScene", Engine.Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel2"));
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockedLevel3"));
	}

	[Fact]
	public void J12_PauseMutesStopsTimeAndResumesOrLeaves()
	{
		Play.Race();
		AudioSource engineSound = Find("PlayerCar1").GetComponent<AudioSource>();
		// Pause mutes the engine and level sound, sets timeScale to 0 and shows an ad. The timer
		// then stays still through a second of frames, and the race buttons are not drawn.
		Engine.Click(970, 280);
		Engine.Frame();
		Assert.Equal(0f, engineSound.volume);
		Assert.Equal(0f, SoundController_Script.LVolume);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Play.Printed("ad: interstitial shown"));
		float timer = Timer_Script.timer;
		Engine.Run(1);
		Assert.Equal(timer, Timer_Script.timer);
		Assert.False(Play.Drew("RepeatButton raceButtonStyle"));

		// Resume, at x 240, restores timeScale 1, the race buttons and an engine volume of 0.5.
		Engine.Click(240, 440);
		Engine.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Play.Drew("RepeatButton raceButtonStyle"));
		Assert.Equal(0.5f, engineSound.volume);

		Engine.Click(970, 280);
		// Restart, at x 490, goes through loading with paused cleared. Menu, at x 760, returns
		// with the menu music and timeScale 1.
		Engine.Click(490, 440);
		Assert.Equal("loadingScene", Engine.Scene);
		Assert.False(PauseController_Script.paused);
		Engine.Run(4);
		Engine.Click(970, 280);
		Engine.Click(760, 440);
		Engine.Frame();
		Assert.Equal("mainMenuScene", Engine.Scene);
		Assert.True(Play.Printed("sound: play menuMusic"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void J15_WheelsHangOrRestAndSpinWithRpm()
	{
		Play.Race();
		Transform wheel = Find("FrontLeftWheelMesh").transform;
		WheelCollider collider = Find("PlayerCar1").GetComponent<PlayerCar_Script>().FrontLeftWheel;
		// With no ground, the mesh hangs down by the wheel's 0.3 suspension distance. Once a Road
		// collider is placed 1.5 below, it rests at 0.
		Assert.Equal(-0.3f, wheel.position.y, 3);
		GameObject ground = new GameObject("Road");
		ground.AddComponent<Collider>();
		ground.transform.position = collider.transform.position + new Vector3(0, -1.5f, 0);
		collider.rpm = 100;
		Engine.Frame();
		Assert.Equal(0f, wheel.position.y, 3);
		float spin = wheel.localEulerAngles.x;
		Engine.Frame();
		// 100 rpm is 600 degrees a second, and the check expects 12 degrees of spin from one frame
		// to the next.
		Assert.Equal(spin + 12, wheel.localEulerAngles.x, 2);
	}
}
