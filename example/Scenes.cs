// The scenes, as the engine's scene files hold them: the objects the scripts look up or are linked to in the
// inspector, with their inspector values. Blank named textures and clips stand in for the art.
using System;
using UnityEngine;

public static class Scenes
{
	public const string First = "startUpScene";
	/// <summary>
	/// With 12 waypoints and 8 checkpoints spread over 360 degrees, waypoints sit 30 degrees apart
	/// and checkpoints 45 degrees apart.
	/// </summary>
	const int WayPoints = 12, CheckPoints = 8;
	/// <summary>
	/// One array shared by reference: every garage and player car gets this same instance as
	/// GearRatio, so a write through one script's field is seen by all.
	/// </summary>
	static readonly float[] gears = { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };

	/// <summary>
	/// Engine.Load looks a scene name up in Engine.Scenes and runs its builder, and it logs an
	/// error for any name missing here. "gamePlayScene 1" to "gamePlayScene 4" all build the same
	/// Race.
	/// </summary>
	public static void Register()
	{
		Engine.Scenes[First] = StartUp;
		Engine.Scenes["mainMenuScene"] = () => Add<MainMenuController_Script>("MainMenuController");
		Engine.Scenes["settingsSoundMenu"] = Settings;
		Engine.Scenes["carGarageScene"] = Garage;
		Engine.Scenes["levelScene"] = Levels;
		Engine.Scenes["loadingScene"] = () => Add<LoadingScript>("Loading");
		Engine.Scenes["gameOverScene"] = GameOver;
		for (int n = 1; n <= 4; n++)
			Engine.Scenes["gamePlayScene " + n] = Race;
	}

	/// <summary>
	/// Makes a new root object named as given and returns its one added component; the Transform is
	/// already on it.
	/// </summary>
	static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

	/// <summary>A child object at an offset in its parent's frame.</summary>
	static GameObject Part(GameObject parent, string name, Vector3 offset)
	{
		GameObject part = new GameObject(name);
		// The parent is set before localPosition so that the offset is read in the parent's frame,
		// and the part moves with the car.
		part.transform.parent = parent.transform;
		part.transform.localPosition = offset;
		return part;
	}

	static void StartUp()
	{
		StartUpSoundController_Script sound = Add<StartUpSoundController_Script>("StartUpController");
		sound.bgMusic_MenuClip = new AudioClip("menuMusic");
		sound.bgMusic_GamePlayClip = new AudioClip("gamePlayMusic");
		sound.buttonSound_Clip = new AudioClip("buttonSound");
		Add<InterstitialAd>("Admob");
	}

	static void Settings()
	{
		settingSoundVolumeController_Script settings = Add<settingSoundVolumeController_Script>("SettingsController");
		settings.settingsTexture = new Texture("settings");
		settings.progressBarBGTexture = new Texture("progressBarBG");
		settings.progressBarTexture = new Texture("progressBar");
	}

	static void Levels()
	{
		LevelController_Script levels = Add<LevelController_Script>("LevelController");
		levels.lockLevelTexture = new Texture("lockLevel");
		levels.popUpBGTexture = new Texture("popUpBG");
	}

	static void GameOver()
	{
		GameOverController_Script gameOver = Add<GameOverController_Script>("GameOverController");
		gameOver.gameOverTexture = new Texture("gameOver");
		gameOver.resultboardTexture = new Texture("resultboard");
	}

	static void Garage()
	{
		GarageController_Script garage = Add<GarageController_Script>("GarageController");
		// Six garage cars are built and left inactive, so the engine sends them no Awake or Start
		// until one is activated.
		garage.grageCarsArray = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			GameObject car = new GameObject("GarageCar" + (i + 1));
			car.AddComponent<Rigidbody>();
			car.AddComponent<Collider>();
			GarageCar_Script script = car.AddComponent<GarageCar_Script>();
			script.GearRatio = gears;
			script.FrontLeftWheel = Part(car, "FrontLeftWheel", new Vector3(-1, 0, 1.5f)).AddComponent<WheelCollider>();
			script.FrontRightWheel = Part(car, "FrontRightWheel", new Vector3(1, 0, 1.5f)).AddComponent<WheelCollider>();
			car.SetActive(false);
			garage.grageCarsArray[i] = car;
		}
		// The two targets get plain colliders, not triggers, so Engine.Touch sends them collision
		// messages rather than OnTriggerEnter.
		GameObject stopper = Add<GarageTarget1Controller_Script>("GarageTarget1").gameObject;
		stopper.AddComponent<Collider>();
		GameObject second = Add<GarageTarget2Controller_Script1>("GarageTarget2").gameObject;
		second.AddComponent<Collider>();
		garage.targetArray = new[] { stopper, second };
	}

	/// <summary>The track is a ring around the origin, driven with the angle rising; the finish line is at 0 degrees.</summary>
	static GameObject Place(string name, float radius, float degrees)
	{
		GameObject placed = new GameObject(name);
		// The position is (r·sin a, 0, r·cos a). For radius 100 at 90 degrees, this gives (100, 0,
		// 0), facing yaw 180.
		double a = degrees * Math.PI / 180;
		placed.transform.position = new Vector3(radius * (float)Math.Sin(a), 0, radius * (float)Math.Cos(a));
		// A yaw of degrees + 90 makes forward equal (cos a, 0, −sin a), the tangent in the
		// direction of rising angle. At 0 degrees it faces +x, so each placed object points along
		// the driving direction.
		placed.transform.rotation = Quaternion.Euler(0, degrees + 90, 0);
		return placed;
	}

	static GameObject Trigger(GameObject placed)
	{
		// Marking the collider as a trigger makes Engine.Touch send OnTriggerEnter to both sides
		// for any contact with this object.
		placed.AddComponent<Collider>().isTrigger = true;
		return placed;
	}

	static void Race()
	{
		WayPoint2[] lane1 = new WayPoint2[WayPoints];
		WayPoint[] lane2 = new WayPoint[WayPoints];
		for (int i = 0; i < WayPoints; i++)
		{
			// Both lanes have waypoints at 15, 45, …, 345 degrees: lane 1 on radius 100 with
			// WayPoint2, and lane 2 on radius 92 with WayPoint.
			lane1[i] = Trigger(Place("WayPoint_" + (i + 1), 100, 30 * i + 15)).AddComponent<WayPoint2>();
			lane2[i] = Trigger(Place("Lane2WayPoint_" + (i + 1), 92, 30 * i + 15)).AddComponent<WayPoint>();
		}
		for (int i = 0; i < WayPoints; i++)
		{
			// The modulo closes each lane into a ring: waypoint 12 (i = 11) links back to waypoint
			// 1.
			lane1[i].next = lane1[(i + 1) % WayPoints];
			lane2[i].next = lane2[(i + 1) % WayPoints];
		}
		lane1[0].isStart = lane2[0].isStart = true;
		Transform[] checkpoints = new Transform[CheckPoints];
		for (int i = 0; i < CheckPoints; i++)
		{
			// Checkpoints are named "0" to "7" because CheckPointController_Script parses its
			// object's name as the checkpoint number. They sit at 20, 65, …, 335 degrees on radius
			// 96, between the two lanes.
			GameObject point = Trigger(Place(i.ToString(), 96, 45 * i + 20));
			point.tag = "checkPoints";
			point.AddComponent<CheckPointController_Script>();
			checkpoints[i] = point.transform;
		}
		Trigger(Place("FinishLine", 96, 0)).AddComponent<FinishLineController_Script>();

		// The cars controller, timer and pause controller share one object, so they are activated
		// and destroyed together.
		GameObject controller = new GameObject("RaceController");
		carsController_Script cars = controller.AddComponent<carsController_Script>();
		Timer_Script timer = controller.AddComponent<Timer_Script>();
		timer.timerTexture = new Texture("timer");
		timer.posTexture = new Texture("pos");
		timer.lapTexture = new Texture("lap");
		controller.AddComponent<PauseController_Script>().pauseTexture = new Texture("pause");
		cars.playerCarArray = new GameObject[6];
		for (int i = 0; i < 6; i++)
			cars.playerCarArray[i] = PlayerCar(i + 1, checkpoints);
		cars.enemyCarArray = new GameObject[5];
		for (int i = 0; i < 5; i++)
			cars.enemyCarArray[i] = EnemyCar(i + 1);

		GameObject mainCamera = new GameObject("Main Camera");
		mainCamera.AddComponent<Camera>();
		// The camera follows the stored car choice, clamped to at least 1 and then made
		// zero-based. An unset value (0) picks index 0, PlayerCar1; a stored 3 picks index 2,
		// PlayerCar3.
		mainCamera.AddComponent<CameraSmoothFollow_Script>().target = cars.playerCarArray[Math.Max(PlayerPrefs.GetInt("SelectedPlayerCar"), 1) - 1].transform;
		new GameObject("frontCamera").AddComponent<Camera>();
	}

	/// <summary>What another car's rays look for ahead: an object named "Body" on layer 8.</summary>
	static void Body(GameObject car)
	{
		// Body has no rigidbody of its own, so Engine.Touch walks up to the car's rigidbody and
		// delivers contacts on Body to the car's scripts.
		GameObject body = Part(car, "Body", Vector3.zero);
		body.layer = 8;
		body.AddComponent<Collider>();
	}

	static GameObject PlayerCar(int number, Transform[] checkpoints)
	{
		// At −3 degrees on radius 96, the player starts just before the finish line at 0 degrees.
		// The "playerCar" tag is the one the checkpoint script tests.
		GameObject car = Place("PlayerCar" + number, 96, -3);
		car.tag = "playerCar";
		car.AddComponent<Rigidbody>();
		car.AddComponent<Collider>();
		PlayerCar_Script script = car.AddComponent<PlayerCar_Script>();
		script.GearRatio = gears;
		script.checkpointsArray = checkpoints;
		script.speedTexture = new Texture("speed");
		script.FrontLeftWheel = Wheel(car, "FrontLeftWheel", -1);
		script.FrontRightWheel = Wheel(car, "FrontRightWheel", 1);
		SoundController_Script sound = car.AddComponent<SoundController_Script>();
		sound.engineSound_Clip = new AudioClip("engineSound");
		sound.secondSound_Clip = new AudioClip("secondSound");
		Part(car, "FL_Collider", new Vector3(0, 0, 2)).AddComponent<Collider>();
		Body(car);
		car.SetActive(false);
		return car;
	}

	/// <summary>A wheel collider and the wheel that WheelAlignment_Script keeps on it.</summary>
	static WheelCollider Wheel(GameObject car, string name, float side)
	{
		WheelCollider collider = Part(car, name, new Vector3(side, 0, 1.5f)).AddComponent<WheelCollider>();
		// The mesh part sits at the same offset as the collider but is a separate child; its
		// WheelAlignment_Script reads that collider.
		Part(car, name + "Mesh", new Vector3(side, 0, 1.5f)).AddComponent<WheelAlignment_Script>().CorrespondingCollider = collider;
		return collider;
	}

	static GameObject EnemyCar(int number)
	{
		// Odd-numbered enemies use radius 100 and even-numbered ones use 92, matching the two
		// lanes. Each starts 4 degrees further back: car 1 at −7, car 2 at −11, and so on to car 5
		// at −23, all behind the player at −3. The tags enemyCar1 to enemyCar5 match the
		// checkpoint script's tests.
		GameObject car = Place("Enemy_AICar0" + number, number % 2 == 0 ? 92 : 100, -3 - 4 * number);
		car.tag = "enemyCar" + number;
		car.AddComponent<Rigidbody>().mass = 1000;
		car.AddComponent<Collider>();
		AI_Script3 ai = car.AddComponent<AI_Script3>();
		ai.frontLeftWheel = AIWheel(car, "FrontLeftWheel", -1, 1.5f);
		ai.frontRightWheel = AIWheel(car, "FrontRightWheel", 1, 1.5f);
		ai.backLeftWheel = AIWheel(car, "BackLeftWheel", -1, -1.5f);
		ai.backRightWheel = AIWheel(car, "BackRightWheel", 1, -1.5f);
		Body(car);
		return car;
	}

	static Transform AIWheel(GameObject car, string name, float x, float z)
	{
		// AI wheels are plain children with a collider, returned as Transforms, unlike the
		// player's WheelColliders.
		GameObject wheel = Part(car, name, new Vector3(x, 0, z));
		wheel.AddComponent<Collider>();
		return wheel.transform;
	}
}
