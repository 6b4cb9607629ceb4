/*
 * Drives a level-1 race to its end twice and checks the game-over board: the player's finishing
 * place is saved, level 2 unlocks once, and the board, read back from what was drawn, lists all
 * six drivers fastest first with their times.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameOverTests
{
	/// <summary>
	/// Three finish-line crossings complete one car's race.
	/// </summary>
	static void Finish(string car)
	{
		for (int lap = 0; lap < 3; lap++)
			Play.Touch("FinishLine", car);
	}

	/// <summary>
	/// Returns the texts of drawn items whose rectangle starts at x, in draw order: from Label
	/// "SMITH" [450,…], splitting on quotes gives SMITH.
	/// </summary>
	static List<string> Column(string x) { return Engine.Drawn.FindAll(d => d.Contains("\" [" + x + ",")).ConvertAll(d => d.Split('"')[1]); }

	[Fact]
	public void J13_BoardShowsEachRaceInTimeOrderAndUnlocksByPosition()
	{
		Play.Race();
		Play.Touch("6", "Enemy_AICar01");
		Finish("Enemy_AICar01");
		Engine.Run(1);
		Play.Touch("5", "Enemy_AICar02");
		Finish("Enemy_AICar02");
		for (int n = 3; n <= 5; n++)
			Play.Touch((n - 2).ToString(), "Enemy_AICar0" + n);
		Play.Touch("4", "PlayerCar1");
		Engine.Run(1);
		Finish("PlayerCar1");
		Engine.Frame();
		Assert.Equal("gameOverScene", Engine.Scene);
		// Two AI cars had finished before the player, so the player is third.
		Assert.Equal(3, PlayerPrefs.GetInt("PlayerPosition"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level2Unlocked"));
		Assert.True(Play.Drew("Label \"Level 2 Unlocked\""));
		Assert.Equal(new[] { "SMITH", "ROCK", "YOU", "STOKES", "JHONSON", "PETER" }, Column("450"));
		List<string> times = Column("780");
		Assert.Equal(Timer_Script.setTimeFormatforDisplay(Timer_Script.enemy1_Timer), times[0]);
		Assert.Equal(Timer_Script.setTimeFormatforDisplay(Timer_Script.player_Timer), times[2]);
		// The sixth row belongs to a car that never finished, and shows the player's time plus
		// 1063 seconds.
		Assert.Equal(Timer_Script.setTimeFormatforDisplay(Timer_Script.player_Timer + 1063), times[5]);

		// The replay goes through the loading scene. In the second race the player finishes first,
		// so YOU tops the board and no unlock label is drawn.
		Engine.Click(400, 700);
		Assert.Equal("loadingScene", Engine.Scene);
		Engine.Frame();
		Engine.Run(4);
		for (int n = 1; n <= 5; n++)
			Play.Touch(n.ToString(), "Enemy_AICar0" + n);
		Play.Touch("6", "PlayerCar1");
		Engine.Run(3);
		Finish("PlayerCar1");
		Engine.Frame();
		Assert.Equal(new[] { "YOU", "STOKES", "JHONSON", "PETER", "ROCK", "SMITH" }, Column("450"));
		Assert.False(Play.Drew("Label \"Level 2 Unlocked\""));

		Engine.Click(600, 700);
		Assert.Equal("mainMenuScene", Engine.Scene);
	}
}
