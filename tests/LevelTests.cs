/*
 * Plays whole levels through typed commands and checks what each of L1 to L6 sets up, and how
 * stops, the flag, the timer, the enemy, pause and the end buttons change the scene. Every test
 * starts from the fresh menu that Play builds, and "wait 4" then "startok" is the usual way past
 * the start window, after which the car is free. Scores and level completion are read back from
 * PlayerPrefs, which Play empties first.
 */
using System;
using MadLevelManager;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// Each row gives the level, its starting timer text, the one active flag, stop and kids, the
	/// start spot index (-1 for the origin) and the car's turn in degrees.
	/// </summary>
	[Theory]
	[InlineData("L1", "150", "flag0", "stop0", "kid0", -1, 0)]
	[InlineData("L2", "180", "flag1", "stop1", "kid1 kid2", 0, 180)]
	[InlineData("L3", "250", "flag2", "stop2", "kid3", 1, 180)]
	[InlineData("L4", "250", "flag3", "stop4", "kid6", 2, 90)]
	[InlineData("L5", "300", "flag4", "stop6", "kid9", 3, 270)]
	[InlineData("L6", "300", "flag5", "stop9", "kid14", 4, 60)]
	public void LevelSetUp(string level, string time, string flag, string stop, string kids, int location, double turn)
	{
		Run("level " + level);
		Assert.Equal(time, Game.park.timetext.text);
		Assert.Equal(flag, Active("flag"));
		Assert.Equal(stop, Active("stop"));
		Assert.Equal(kids, Active("kid"));
		Transform car = Game.park.Playercar[gameplay.count].transform;
		Assert.Equal(location < 0 ? new Vector3() : Game.park.locations[location].position, car.position);
		// A turn of t degrees gives forward (sin t, 0, cos t), so 90 gives (1, 0, 0) and 180 gives
		// (0, 0, -1); both are checked to three decimals.
		Assert.Equal(Math.Sin(turn * Math.PI / 180), car.forward.x, 3);
		Assert.Equal(Math.Cos(turn * Math.PI / 180), car.forward.z, 3);
		Assert.Equal(RigidbodyConstraints.FreezeAll, Car);
	}

	[Fact]
	public void LevelOutsideL1ToL6FailsAtOnce()
	{
		// No startok is needed here: 2.1 s after L7 is loaded, the failed canvas is already shown.
		Run("level L7", "wait 2.1");
		Assert.True(Shown("failed"));
	}

	[Fact]
	public void StartWindowThenStartok()
	{
		Run("level L1");
		ShownAfterTwoSeconds("start");
		Assert.Equal(1, Time.timeScale);
		Run("wait 1");
		// The start window stops time only after it has been up a while, and it has done so by 3.1
		// s after loading.
		Assert.Equal(0, Time.timeScale);
		Run("startok");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("start"));
		Assert.True(Shown("score"));
		Assert.Equal(RigidbodyConstraints.None, Car);
		Assert.Equal("cam10", Active("cam"));
	}

	[Fact]
	public void StopTakesTheKidAboardAndShowsTheNextStop()
	{
		Run("level L3", "wait 4", "startok");
		Said();
		Run("enter stop2");
		Assert.Equal("Sound: nice", Said());
		Assert.Equal("stop3", Active("stop"));
		Assert.Equal("kid3 kid4 kid5", Active("kid"));
		Assert.True(Game.Find("kid3").transform.position.z > 0);
		Assert.Equal("stop3", Game.ArrowTarget().name);
		Assert.Equal(RigidbodyConstraints.FreezeAll, Car);
		ShownAfterTwoSeconds("parking");
		Assert.Equal("kid4 kid5", Active("kid"));
		Run("parkingok");
		Assert.False(Shown("parking"));
		Assert.Equal(RigidbodyConstraints.None, Car);
	}

	[Fact]
	public void ArrowPointsAtEachStopInTurn()
	{
		Run("level L4", "wait 4", "startok");
		Assert.Equal("stop4", Game.ArrowTarget().name);
		Run("enter stop4", "wait 2.1");
		Assert.Equal("stop5", Game.ArrowTarget().name);
		Run("enter stop5", "wait 2.1");
		// After stop5 the arrow skips to stop12, not to stop6.
		Assert.Equal("stop12", Game.ArrowTarget().name);
	}

	[Fact]
	public void FlagAddsTheRewardToTheSavedTotalAndCompletesTheLevel()
	{
		Run("level L1", "wait 4", "startok", "enter flag0");
		Assert.Equal("500", Game.park.TotalTextScore.text);
		Assert.Equal(500, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("level_L1_completed"));
		ShownAfterTwoSeconds("success");
		Assert.Equal(1, Time.timeScale);
		Run("wait 2");
		Assert.Equal(0, Time.timeScale);

		// The total carries over from PlayerPrefs into L2, whose flag adds 700.
		Run("level L2");
		Assert.Equal("500", Game.park.TotalTextScore.text);
		Run("enter flag1");
		Assert.Equal("1200", Game.park.TotalTextScore.text);
		Assert.Equal(1200, PlayerPrefs.GetInt("TotalScore"));
	}

	[Fact]
	public void LostOnTimeOrOnTheEnemy()
	{
		// The level has not failed 146 s after startok but has failed 4 s later, against L1's 150
		// s timer.
		Run("level L1", "wait 4", "startok", "wait 146");
		Assert.False(Shown("failed"));
		Run("wait 4");
		Assert.True(Shown("failed"));

		Run("level L1", "wait 4", "startok");
		Said();
		Run("hit Enemy");
		Assert.Equal("Sound: ohno", Said());
		Run("wait 2.1");
		Assert.True(Shown("failed"));
	}

	[Fact]
	public void PauseAndResume()
	{
		Run("level L1", "wait 4", "startok", "paused");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("pause"));
		Assert.Equal("cam20", Active("cam"));
		Run("resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("pause"));
		Run("wait 2.1");
		Assert.Equal("cam10", Active("cam"));
		Run("key Escape");
		Assert.True(Shown("pause"));
	}

	[Fact]
	public void RestartAndLeave()
	{
		// Resrat restarts the level, so the timer, the first stop and s are back to L3's start.
		Run("level L3", "wait 4", "startok", "enter stop2", "wait 5", "Resrat");
		Assert.Equal("250", Game.park.timetext.text);
		Assert.Equal("stop2", Active("stop"));
		Assert.Equal(0, Game.park.s);
		Assert.Equal("L3", MadLevel.arguments);
		Said();
		Run("nextLevel");
		// nextLevel only asks for a scene by name, which the start does not build.
		Assert.Contains("LoadLevel: MadLevel", Said());
		Run("MainMenu");
		Assert.Null(Game.park);
		Assert.NotNull(Game.Find("menu"));
	}
}
