using UnityEngine;
using Xunit;

// The scripts and the engine keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
	[Fact]
	public void RaceTimeIsMinutesSecondsHundredths()
	{
		Assert.Equal("01:15:50", Timer_Script.setTimeFormatforDisplay(75.5f));
	}

	[Fact]
	public void CheckpointsSortByNumberNotByText()
	{
		GameObject[] points = { new GameObject("10"), new GameObject("9"), new GameObject("1") };
		GameObject[] sorted = SortingGO_Script.SortArray(points);
		Assert.Equal(new[] { "1", "9", "10" }, System.Array.ConvertAll(sorted, g => g.name));
	}

	[Fact]
	public void PlayerCarShiftsUpAndDownFromWheelRpm()
	{
		GameObject car = new GameObject("car");
		car.AddComponent<Rigidbody>();
		PlayerCar_Script script = car.AddComponent<PlayerCar_Script>();
		script.FrontLeftWheel = new GameObject("FL").AddComponent<WheelCollider>();
		script.FrontRightWheel = new GameObject("FR").AddComponent<WheelCollider>();
		script.GearRatio = new[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
		script.carFollowSoundGO = new GameObject("sound");
		script.FrontLeftWheel.rpm = script.FrontRightWheel.rpm = 1000;
		script.Update();
		// 1000 rpm in first gives 4310, over 3000: the lowest gear under 3000 is the second (2710).
		Assert.Equal(1, script.CurrentGear);
		script.FrontLeftWheel.rpm = script.FrontRightWheel.rpm = 300;
		script.Update();
		// 813 is under 1000: the highest gear over 1000 is the first (1293).
		Assert.Equal(0, script.CurrentGear);
		script.FrontLeftWheel.rpm = script.FrontRightWheel.rpm = 100;
		script.Update();
		// No gear lifts 100 rpm over 1000: the gear stays.
		Assert.Equal(0, script.CurrentGear);
	}

	[Fact]
	public void WayPointTargetSwitchesToNextWithinSixUnits()
	{
		WayPoint point = new GameObject("a").AddComponent<WayPoint>();
		point.next = new GameObject("b").AddComponent<WayPoint>();
		point.next.transform.position = new Vector3(0, 0, 20);
		Assert.Equal(0f, point.CalculateTargetPosition(new Vector3(0, 0, 6)).z);
		Assert.Equal(20f, point.CalculateTargetPosition(new Vector3(0, 0, 5.9f)).z);
	}
}
